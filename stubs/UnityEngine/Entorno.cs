// Stand-in for the game engine's services (UnityEngine): time, touches and keys given by the host for
// each frame, the screen size, scene loading and quitting, PlayerPrefs (kept in the file the host
// names, else while the process runs), the console log, the prefabs that Resources hands out and the
// on-screen keyboard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public enum KeyCode { None, Escape, Home, Menu, Space, Return }

    public static class Input
    {
        /// <summary>This frame's touches, keys held and tilt, set by the host.</summary>
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();
        public static Vector3 acceleration;

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int i) { return touches[i]; }
        public static bool GetKey(KeyCode tecla) { return teclas.Contains(tecla); }
        /// <summary>The keys held in the frame before, for GetKeyDown.</summary>
        internal static HashSet<KeyCode> teclas_anteriores = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode tecla) { return teclas.Contains(tecla) && !teclas_anteriores.Contains(tecla); }

        internal static void Reiniciar()
        {
            touches = new Touch[0];
            teclas.Clear();
            teclas_anteriores.Clear();
            acceleration = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum SystemLanguage { English, Spanish, French, German, Italian, Portuguese, Unknown }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static SystemLanguage systemLanguage = SystemLanguage.English;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string nombre) { MotorJuego.escena_pendiente = nombre; }
        public static void Quit() { MotorJuego.SalidaPedida = true; }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        private static T Leer<T>(string clave, T defecto) { return valores.TryGetValue(clave, out object v) && v is T t ? t : defecto; }
        public static int GetInt(string clave) { return GetInt(clave, 0); }
        public static int GetInt(string clave, int defecto) { return Leer(clave, defecto); }
        public static float GetFloat(string clave) { return GetFloat(clave, 0); }
        public static float GetFloat(string clave, float defecto) { return Leer(clave, defecto); }
        public static string GetString(string clave) { return GetString(clave, ""); }
        public static string GetString(string clave, string defecto) { return Leer(clave, defecto); }
        public static void SetInt(string clave, int v) { valores[clave] = v; }
        public static void SetFloat(string clave, float v) { valores[clave] = v; }
        public static void SetString(string clave, string v) { valores[clave] = v; }
        public static void DeleteAll() { valores.Clear(); }

        /// <summary>The file that keeps them between runs, named by the host's start; none in the tests.</summary>
        public static string archivo;

        /// <summary>Engine start: the values saved in the file, one a line as type, key and value.</summary>
        internal static void Cargar()
        {
            DeleteAll();
            if (archivo == null || !File.Exists(archivo)) return;
            foreach (string linea in File.ReadAllLines(archivo))
            {
                string[] p = linea.Split('\t', 3);
                if (p[0] == "int") SetInt(p[1], int.Parse(p[2], CultureInfo.InvariantCulture));
                else if (p[0] == "float") SetFloat(p[1], float.Parse(p[2], CultureInfo.InvariantCulture));
                else SetString(p[1], p[2]);
            }
        }

        public static void Save()
        {
            if (archivo == null) return;
            File.WriteAllLines(archivo, valores.Select(v => (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + v.Key + "\t"
                + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Debug
    {
        public static readonly List<string> mensajes = new List<string>();
        public static void Log(object mensaje) { mensajes.Add(Convert.ToString(mensaje)); }
        public static void Log(object mensaje, Object contexto) { Log(mensaje); }
    }

    public static class Resources
    {
        /// <summary>The prefabs, by path; handed in by the host.</summary>
        public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string ruta) { return prefabs.TryGetValue(ruta, out Object o) ? o : null; }
        public static Object Load(string ruta, Type tipo)
        {
            Object o = Load(ruta);
            return o != null && tipo.IsInstanceOfType(o) ? o : null;
        }
    }

    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    public class TouchScreenKeyboard
    {
        /// <summary>The last keyboard opened: the host types into it.</summary>
        public static TouchScreenKeyboard ultimo;
        public string text = "";
        public bool active = true;

        public static TouchScreenKeyboard Open(string texto, TouchScreenKeyboardType tipo, bool autocorreccion, bool multilinea, bool seguro, bool alerta)
        {
            return ultimo = new TouchScreenKeyboard { text = texto };
        }
        public static TouchScreenKeyboard Open(string texto) { return Open(texto, TouchScreenKeyboardType.Default, true, false, false, false); }
    }
}
