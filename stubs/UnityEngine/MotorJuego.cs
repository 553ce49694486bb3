// Stand-in for the game engine's player loop (UnityEngine): one static world of objects, the script
// callbacks found by name, coroutines, delayed destruction and scene loading at the end of a frame.
// The host program (example/) builds the scenes and drives the frames; nothing is drawn or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class MotorJuego
    {
        private class Corrutina
        {
            public MonoBehaviour dueno;
            public Stack<IEnumerator> pila = new Stack<IEnumerator>();
            public Coroutine control = new Coroutine();
            public float hasta;
            public WWW www;
            public Coroutine espera;
            public int fotograma;
        }

        private static readonly List<GameObject> objetos = new List<GameObject>();
        private static readonly List<Corrutina> corrutinas = new List<Corrutina>();
        private static readonly List<KeyValuePair<Object, float>> por_destruir = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> metodos = new Dictionary<string, MethodInfo>();
        private static List<Component> por_despertar;
        private static float acumulado_fisica;
        internal static bool construyendo_prefab;
        internal static string escena_pendiente;

        /// <summary>Errors logged by script callbacks, as the engine's console shows them.</summary>
        public static readonly List<string> Errores = new List<string>();
        /// <summary>Builds the named scene's objects; set by the host.</summary>
        public static Action<string> ConstructorEscena;
        public static bool SalidaPedida;
        public static int Fotogramas;

        public static void Reiniciar()
        {
            objetos.Clear();
            corrutinas.Clear();
            por_destruir.Clear();
            Errores.Clear();
            Debug.mensajes.Clear();
            por_despertar = null;
            acumulado_fisica = 0;
            construyendo_prefab = false;
            escena_pendiente = null;
            SalidaPedida = false;
            Fotogramas = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.Reiniciar();
            GUI.Reiniciar();
            PlayerPrefs.Cargar();
            Resources.prefabs.Clear();
            Application.loadedLevelName = "";
            Screen.width = 1280;
            Screen.height = 720;
            AudioListener.volume = 1;
            TouchScreenKeyboard.ultimo = null;
        }

        /// <summary>Builds a prefab: objects made inside are not in the scene and their scripts do not run.</summary>
        public static GameObject CrearPrefab(Func<GameObject> crear)
        {
            construyendo_prefab = true;
            try { return crear(); }
            finally { construyendo_prefab = false; }
        }

        /// <summary>Loads a scene at once, as at the end of a frame: all but the kept objects go, then the
        /// host builds the scene and every new script wakes, in the order its object was made.</summary>
        public static void CargarEscena(string nombre)
        {
            escena_pendiente = null;
            foreach (GameObject g in objetos.ToList())
                if (!g.transform.root.gameObject.conservar) Quitar(g);
            Application.loadedLevelName = nombre;
            GUI.Reiniciar();
            por_despertar = new List<Component>();
            try { ConstructorEscena?.Invoke(nombre); }
            finally
            {
                List<Component> lista = por_despertar;
                por_despertar = null;
                foreach (Component c in lista) Despertar(c);
            }
        }

        /// <summary>One frame of dt seconds: Start, FixedUpdate steps, Update, coroutines, LateUpdate, OnGUI,
        /// then destruction and a pending scene load.</summary>
        public static void Fotograma(float dt)
        {
            Fotogramas++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Iniciar();
            acumulado_fisica += Time.deltaTime;
            float delta = Time.deltaTime;
            // Inside these steps Time.deltaTime becomes Time.fixedDeltaTime, but Time.time keeps
            // the frame's time. Unity instead returns Time.fixedTime from Time.time during
            // FixedUpdate.
            while (acumulado_fisica >= Time.fixedDeltaTime - 1e-5f)
            {
                acumulado_fisica -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                LlamarTodos("FixedUpdate");
            }
            Time.deltaTime = delta;
            Iniciar();
            LlamarTodos("Update");
            ReanudarCorrutinas();
            LlamarTodos("LateUpdate");
            GUI.Reiniciar();
            // OnGUI runs once per frame in this stub. Unity calls OnGUI several times per frame,
            // once for each GUI event such as layout and repaint.
            LlamarTodos("OnGUI");
            Input.teclas_anteriores = new HashSet<KeyCode>(Input.teclas);
            foreach (var par in por_destruir.ToList())
                if (par.Value <= Time.time)
                {
                    por_destruir.Remove(par);
                    DestruirAhora(par.Key);
                }
            if (escena_pendiente != null) CargarEscena(escena_pendiente);
        }

        /// <summary>A collider entered the trigger: OnTriggerEnter on both objects' scripts.</summary>
        public static void EntrarEnTrigger(GameObject trigger, GameObject otro)
        {
            foreach (MonoBehaviour m in trigger.componentes.OfType<MonoBehaviour>().ToList())
                if (m.enabled) Llamar(m, "OnTriggerEnter", otro.collider);
            foreach (MonoBehaviour m in otro.componentes.OfType<MonoBehaviour>().ToList())
                if (m.enabled) Llamar(m, "OnTriggerEnter", trigger.collider);
        }

        internal static void Registrar(GameObject g) { if (!g.prefab) objetos.Add(g); }

        internal static IEnumerable<GameObject> ObjetosActivos()
        {
            return objetos.Where(g => !g.destruido && g.activeInHierarchy).ToList();
        }

        internal static void Agregado(Component c)
        {
            if (c.go.prefab || c.go.destruido) return;
            if (por_despertar != null) por_despertar.Add(c);
            else if (c.go.activeInHierarchy) Despertar(c);
        }

        private static void Despertar(Component c)
        {
            if (c.destruido || !c.go.activeInHierarchy) return;
            c.go.despierto = true;
            if (c is MonoBehaviour m && !m.despierto)
            {
                m.despierto = true;
                Llamar(m, "Awake");
                if (m.enabled) Llamar(m, "OnEnable");
            }
        }

        internal static void Activado(GameObject g)
        {
            foreach (GameObject h in g.transform.Arbol().Where(x => x.activeInHierarchy).ToList())
                foreach (Component c in h.componentes.ToList())
                {
                    if (c is MonoBehaviour m && m.despierto) { if (m.enabled) Llamar(m, "OnEnable"); }
                    else if (por_despertar != null) por_despertar.Add(c);
                    else Despertar(c);
                }
        }

        internal static void Desactivado(GameObject g)
        {
            foreach (GameObject h in g.transform.Arbol().ToList())
            {
                corrutinas.RemoveAll(r => r.dueno.go == h);
                foreach (MonoBehaviour m in h.componentes.OfType<MonoBehaviour>().ToList())
                    if (m.enabled && m.despierto) Llamar(m, "OnDisable");
            }
        }

        internal static void DestruirEn(Object o, float t) { por_destruir.Add(new KeyValuePair<Object, float>(o, t)); }

        private static void DestruirAhora(Object o)
        {
            if (o is GameObject g) Quitar(g);
            else if (o is Component c && !(c is Transform))
            {
                c.destruido = true;
                c.go.componentes.Remove(c);
                corrutinas.RemoveAll(r => r.dueno == c);
            }
            else o.destruido = true;
        }

        /// <summary>
        /// Every object in the tree is marked destroyed and dropped without calling OnDisable or
        /// OnDestroy, and this includes objects cleared by a scene load. Unity calls OnDisable and
        /// then OnDestroy on the scripts of destroyed objects.
        /// </summary>
        private static void Quitar(GameObject g)
        {
            foreach (GameObject h in g.transform.Arbol().ToList())
            {
                h.destruido = true;
                foreach (Component c in h.componentes) c.destruido = true;
                objetos.Remove(h);
                corrutinas.RemoveAll(r => r.dueno.go == h);
            }
            g.transform.padre?.hijos.Remove(g.transform);
        }

        private static void Iniciar()
        {
            foreach (MonoBehaviour m in Scripts().Where(s => !s.iniciado).ToList())
            {
                m.iniciado = true;
                object r = Llamar(m, "Start");
                if (r is IEnumerator e) IniciarCorrutina(m, e);
            }
        }

        private static IEnumerable<MonoBehaviour> Scripts()
        {
            return ObjetosActivos().SelectMany(g => g.componentes.OfType<MonoBehaviour>())
                .Where(m => m.enabled && !m.destruido && m.despierto).ToList();
        }

        private static void LlamarTodos(string metodo)
        {
            foreach (MonoBehaviour m in Scripts())
                if (m.iniciado && m.enabled && !m.destruido && m.go.activeInHierarchy) Llamar(m, metodo);
        }

        private static MethodInfo Metodo(Type t, string nombre)
        {
            string clave = t.FullName + "." + nombre;
            if (!metodos.TryGetValue(clave, out MethodInfo mi))
            {
                for (Type b = t; b != null && mi == null; b = b.BaseType)
                    mi = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == nombre && x.GetParameters().Length <= 1);
                metodos[clave] = mi;
            }
            return mi;
        }

        internal static object Llamar(MonoBehaviour m, string nombre, params object[] argumentos)
        {
            MethodInfo mi = Metodo(m.GetType(), nombre);
            if (mi == null) return null;
            try { return mi.Invoke(m, mi.GetParameters().Length == 0 ? null : argumentos); }
            catch (TargetInvocationException ex) { Registrar(ex.InnerException ?? ex, m); return null; }
        }

        private static void Registrar(Exception ex, MonoBehaviour m)
        {
            string texto = ex.GetType().Name + ": " + ex.Message + " (" + m.GetType().Name + " on " + m.go.name + ")\n"
                + (ex.StackTrace ?? "").Split('\n')[0].Trim();
            Errores.Add(texto);
            Console.Error.WriteLine(texto);
        }

        internal static Coroutine IniciarCorrutina(MonoBehaviour m, IEnumerator rutina)
        {
            Corrutina c = new Corrutina { dueno = m };
            c.pila.Push(rutina);
            corrutinas.Add(c);
            Avanzar(c);
            return c.control;
        }

        internal static void PararCorrutinas(MonoBehaviour m) { corrutinas.RemoveAll(r => r.dueno == m); }

        private static void ReanudarCorrutinas()
        {
            foreach (Corrutina c in corrutinas.ToList())
            {
                if (!corrutinas.Contains(c)) continue;
                if (c.fotograma == Fotogramas && c.www == null && c.espera == null) continue;
                // Esperar blocks the whole frame for up to 15 seconds until the request finishes.
                // In Unity, frames keep running while a yielded WWW downloads, and the coroutine
                // resumes only once it is done.
                if (c.www != null) c.www.Esperar();
                if (c.espera != null && !c.espera.terminada) continue;
                if (c.hasta > Time.time) continue;
                Avanzar(c);
            }
        }

        private static void Avanzar(Corrutina c)
        {
            c.www = null;
            c.espera = null;
            c.hasta = 0;
            c.fotograma = Fotogramas;
            while (true)
            {
                IEnumerator e = c.pila.Peek();
                bool sigue;
                try { sigue = e.MoveNext(); }
                catch (Exception ex) { Registrar(ex, c.dueno); sigue = false; c.pila.Clear(); }
                if (!sigue)
                {
                    if (c.pila.Count > 0) c.pila.Pop();
                    if (c.pila.Count > 0) continue;
                    c.control.terminada = true;
                    corrutinas.Remove(c);
                    return;
                }
                object y = e.Current;
                if (y is IEnumerator anidada) { c.pila.Push(anidada); continue; }
                if (y is WaitForSeconds w) c.hasta = Time.time + w.segundos;
                else if (y is WWW www) c.www = www;
                else if (y is Coroutine otra) c.espera = otra;
                return;
            }
        }

        /// <summary>A deep copy of the object's hierarchy; references into the original point at the copy.</summary>
        internal static Object Copiar(Object original, Vector3? posicion, Quaternion? rotacion)
        {
            GameObject raiz = original as GameObject ?? ((Component)original).gameObject;
            var mapa = new Dictionary<Object, Object>();
            bool externo = por_despertar == null;
            if (externo) por_despertar = new List<Component>();
            GameObject copia;
            try
            {
                copia = CopiarArbol(raiz, null, mapa);
                foreach (var par in mapa.ToList())
                    if (par.Key is Component c && !(c is Transform)) CopiarCampos(c, (Component)par.Value, mapa);
                if (posicion.HasValue) copia.transform.position = posicion.Value;
                if (rotacion.HasValue) copia.transform.rotation = rotacion.Value;
            }
            finally
            {
                if (externo)
                {
                    List<Component> lista = por_despertar;
                    por_despertar = null;
                    foreach (Component c in lista) Despertar(c);
                }
            }
            return original is GameObject ? copia : mapa[original];
        }

        private static GameObject CopiarArbol(GameObject g, Transform padre, Dictionary<Object, Object> mapa)
        {
            bool prefab = construyendo_prefab;
            construyendo_prefab = false;
            // "(Clone)" is added only to the root of a copy made from a prefab, so copying a scene
            // object keeps its name. Unity appends "(Clone)" to the root of every instantiated
            // copy, scene objects included.
            GameObject n = new GameObject(padre == null && g.prefab ? g.name + "(Clone)" : g.name) { tag = g.tag, activo = g.activo };
            construyendo_prefab = prefab;
            mapa[g] = n;
            mapa[g.transform] = n.transform;
            n.transform.padre = padre;
            padre?.hijos.Add(n.transform);
            n.transform.localPosition = g.transform.localPosition;
            n.transform.localRotation = g.transform.localRotation;
            n.transform.localScale = g.transform.localScale;
            foreach (Component c in g.componentes.Skip(1))
            {
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.go = n;
                n.componentes.Add(nc);
                mapa[c] = nc;
            }
            foreach (Transform h in g.transform.hijos) CopiarArbol(h.gameObject, n.transform, mapa);
            return n;
        }

        private static void CopiarCampos(Component origen, Component destino, Dictionary<Object, Object> mapa)
        {
            // Every instance field is copied, private ones included, from each type up to
            // Component. Unity's Instantiate copies only serialized fields.
            for (Type t = origen.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(destino, Reasignar(f.GetValue(origen), mapa));
            if (destino is MonoBehaviour m) m.iniciado = m.despierto = false;
            Agregado(destino);
        }

        private static object Reasignar(object v, Dictionary<Object, Object> mapa)
        {
            if (v is Object o) return mapa.TryGetValue(o, out Object n) ? n : o;
            if (v is System.Array a && a.GetType().GetElementType() is Type te && !te.IsValueType && te != typeof(string))
            {
                System.Array b = System.Array.CreateInstance(te, a.Length);
                for (int i = 0; i < a.Length; i++) b.SetValue(Reasignar(a.GetValue(i), mapa), i);
                return b;
            }
            return v;
        }
    }
}
