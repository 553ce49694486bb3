// Stand-in for the game engine's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the script lifecycle that MotorJuego drives. Not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;
        private string nombre = "";

        public virtual string name { get { return nombre; } set { nombre = value; } }

        public static implicit operator bool(Object o) { return !(o == null); }

        public static bool operator ==(Object a, Object b)
        {
            bool a_nulo = ReferenceEquals(a, null) || a.destruido;
            bool b_nulo = ReferenceEquals(b, null) || b.destruido;
            if (a_nulo || b_nulo) return a_nulo && b_nulo;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && this == null); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object o) { Destroy(o, 0); }
        public static void Destroy(Object o, float t) { if (!ReferenceEquals(o, null)) MotorJuego.DestruirEn(o, Time.time + t); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.conservar = true;
        }

        public static Object Instantiate(Object original) { return MotorJuego.Copiar(original, null, null); }
        public static Object Instantiate(Object original, Vector3 posicion, Quaternion rotacion) { return MotorJuego.Copiar(original, posicion, rotacion); }

        public static Object FindObjectOfType(Type tipo) { return FindObjectsOfType(tipo).FirstOrDefault(); }
        public static Object[] FindObjectsOfType(Type tipo)
        {
            return MotorJuego.ObjetosActivos().SelectMany(g => g.componentes).Where(c => tipo.IsInstanceOfType(c) && !(c is Behaviour b && !b.enabled)).ToArray();
        }

        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true;
        internal bool despierto;
        internal bool conservar;
        internal bool prefab;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string nombre)
        {
            name = nombre;
            prefab = MotorJuego.construyendo_prefab;
            componentes.Add(new Transform { go = this });
            MotorJuego.Registrar(this);
        }
        public GameObject(string nombre, params Type[] tipos) : this(nombre) { foreach (Type t in tipos) AddComponent(t); }

        public Transform transform { get { return (Transform)componentes[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activo; } }
        public bool activeInHierarchy
        {
            get { return activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool valor)
        {
            if (activo == valor) return;
            bool antes = activeInHierarchy;
            activo = valor;
            if (!antes && activeInHierarchy) MotorJuego.Activado(this);
            else if (antes && !activeInHierarchy) MotorJuego.Desactivado(this);
        }

        public Component GetComponent(Type tipo) { return componentes.FirstOrDefault(c => tipo.IsInstanceOfType(c) && !c.destruido); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component[] GetComponentsInChildren(Type tipo)
        {
            return transform.Arbol().SelectMany(g => g.componentes).Where(c => tipo.IsInstanceOfType(c) && !c.destruido).ToArray();
        }

        public Component AddComponent(Type tipo)
        {
            Component c = (Component)Activator.CreateInstance(tipo, true);
            c.go = this;
            componentes.Add(c);
            MotorJuego.Agregado(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        /// <summary>
        /// Find matches only the whole name of an active object. Unity's GameObject.Find also
        /// accepts a path separated by '/' to search through the hierarchy.
        /// </summary>
        public static GameObject Find(string nombre) { return MotorJuego.ObjetosActivos().FirstOrDefault(g => g.name == nombre); }
        /// <summary>
        /// This stub keeps no list of defined tags, so an unknown tag gives null here and an empty
        /// array in FindGameObjectsWithTag. Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return MotorJuego.ObjetosActivos().FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return MotorJuego.ObjetosActivos().Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public Component GetComponent(Type tipo) { return go.GetComponent(tipo); }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public Component[] GetComponentsInChildren(Type tipo) { return go.GetComponentsInChildren(tipo); }

        public GUIText guiText { get { return go.guiText; } }
        public GUITexture guiTexture { get { return go.guiTexture; } }
        public Rigidbody rigidbody { get { return go.rigidbody; } }
        public AudioSource audio { get { return go.audio; } }
        public Light light { get { return go.light; } }
        public Camera camera { get { return go.camera; } }
        public Renderer renderer { get { return go.renderer; } }
        public Collider collider { get { return go.collider; } }
    }

    public class Behaviour : Component
    {
        private bool habilitado = true;

        public bool enabled
        {
            get { return habilitado; }
            set
            {
                if (habilitado == value) return;
                habilitado = value;
                if (this is MonoBehaviour m && go != null && !go.prefab && m.despierto && go.activeInHierarchy)
                    MotorJuego.Llamar(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine
    {
        internal bool terminada;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;
        internal bool despierto;

        /// <summary>
        /// The coroutine is started even when the object is inactive. Unity refuses to start a
        /// coroutine on an inactive GameObject and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator rutina) { return MotorJuego.IniciarCorrutina(this, rutina); }
        public void StopAllCoroutines() { MotorJuego.PararCorrutinas(this); }
    }

    public class Transform : Component
    {
        internal Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return padre; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                padre?.hijos.Remove(this);
                padre = value;
                padre?.hijos.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root { get { return padre == null ? this : padre.root; } }
        internal IEnumerable<Transform> Descendientes() { return hijos.SelectMany(h => new[] { h }.Concat(h.Descendientes())); }
        /// <summary>This object and every one below it.</summary>
        internal IEnumerable<GameObject> Arbol() { return new[] { gameObject }.Concat(Descendientes().Select(t => t.gameObject)); }

        public Vector3 lossyScale { get { return padre == null ? localScale : Vector3.Scale(padre.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return padre == null ? localPosition : padre.TransformPoint(localPosition); }
            set { localPosition = padre == null ? value : padre.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return padre == null ? localRotation : padre.rotation * localRotation; }
            set { localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
        }
    }
}
