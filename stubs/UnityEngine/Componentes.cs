// Stand-in for the game engine's physics, rendering and sound components (UnityEngine). Nothing is
// simulated, drawn or played: the values are stored and read back. The host gives each wheel its
// ground contact, and an AudioSource plays for its clip's length of game time.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider { public Vector3 size = Vector3.one; public Vector3 center; }

    public struct WheelFrictionCurve
    {
        public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
    }

    public struct WheelHit
    {
        public Collider collider;
        public float sidewaysSlip;
    }

    public class WheelCollider : Collider
    {
        public float steerAngle;
        public float motorTorque;
        public float brakeTorque;
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { extremumSlip = 1, extremumValue = 20000, asymptoteSlip = 2, asymptoteValue = 10000, stiffness = 1 };
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { extremumSlip = 1, extremumValue = 20000, asymptoteSlip = 2, asymptoteValue = 10000, stiffness = 1 };

        /// <summary>The ground contact, set by the host.</summary>
        public bool en_suelo;
        public WheelHit contacto;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = en_suelo ? contacto : new WheelHit();
            return en_suelo;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public Rect pixelRect = new Rect(0, 0, 1280, 720);
        public float orthographicSize = 5, farClipPlane = 1000, nearClipPlane = 0.3f;
        /// <summary>
        /// Returns the first Camera that FindObjectOfType finds, with no check of tag or enabled
        /// state; Unity's Camera.main gives the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
    }

    public enum LightShadows { None, Hard, Soft }
    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public Color color = Color.white;
        public LightShadows shadows;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static FogMode fogMode = FogMode.ExponentialSquared;
        public static float fogDensity, fogStartDistance, fogEndDistance = 300;
        public static Color ambientLight;
        public static Material skybox;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float startSpeed = 5;
        public bool isPlaying { get { return enableEmission; } }
        public void Play() { enableEmission = true; }
        public void Stop() { enableEmission = false; }
    }

    public class Terrain : Behaviour
    {
        public float heightmapPixelError = 5, detailObjectDistance = 80, detailObjectDensity = 1;
        public static Terrain activeTerrain { get { return (Terrain)FindObjectOfType(typeof(Terrain)); } }
    }

    public static class Gizmos
    {
        public static Color color;
        /// <summary>
        /// Draws nothing and ignores Gizmos.color, while Unity draws the line in the scene view.
        /// </summary>
        public static void DrawLine(Vector3 desde, Vector3 hasta) { }
    }

    public class AudioClip : Object
    {
        public float length = 0.2f;
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop;
        public float volume = 1, pitch = 1;
        public AudioRolloffMode rolloffMode;
        private bool sonando;
        private float inicio;

        public bool isPlaying { get { return sonando && clip != null && (loop || Time.time - inicio < clip.length); } }
        public void Play() { sonando = true; inicio = Time.time; }
        public void Stop() { sonando = false; }
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1); }
        /// <summary>
        /// The body is empty, so the clip is neither played nor counted by isPlaying, while Unity
        /// plays it once at the given volume scale.
        /// </summary>
        public void PlayOneShot(AudioClip c, float escala) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>
    /// The constructor drops min and max, while Unity's RangeAttribute keeps them in its min and
    /// max fields for the inspector slider.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        internal float segundos;
        public WaitForSeconds(float segundos) { this.segundos = segundos; }
    }
}

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
