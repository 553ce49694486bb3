// The host's scene table: what the engine's scenes would hold. Each scene name that the scripts load
// maps to the scripts that make it; the public engine fields left empty get new objects named after
// the field. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Construir builds each scene by name, and Rellenar and Crear then give the new scripts' empty
/// fields objects that are either found by name or created; casilla is shared by every Boton call
/// in a scene.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Construir adds MusicaFondo and BotonesHard only when building this scene.
    /// </summary>
    public const string PRIMERA = "ESCENA_PRESENTACION";

    /// <summary>
    /// Principal adds the one script for each name here; a name missing from this table is built
    /// only if EsEtapa matches it, and otherwise it can get nothing but a barra_menu.
    /// </summary>
    private static readonly Dictionary<string, Type> tabla = new Dictionary<string, Type>
    {
        { PRIMERA, typeof(EscenaPresentacion) },
        { "ESCENA_INTRODUCIR_NOMBRE_SESION", typeof(EscenaIntroducirNombre) },
        { "MENU_PRINCIPAL", typeof(EscenaMenuInicio) },
        { "MENU_OPTIONS", typeof(EscenaOpciones) },
        { "MENU_OPTIONS_CONTROL_SETTINGS", typeof(EscenaOpcionesControlSetting) },
        { "MENU_OPTIONS_RACING", typeof(EscenaOpcionesCarrera) },
        { "ESCENA_CONFIGURACION_PARRILLA", typeof(EscenaConfiguracionParrilla) },
        { "ESCENA_REGLAJES_CAJA_CAMBIOS", typeof(EscenaReglajesCajaCambios) },
        { "ESCENA_SELECCION_COCHE", typeof(EscenaSeleccionCoche) },
        { "ESCENA_SELECCION_PRUEBA_CRONOMETRADA", typeof(EscenaSeleccionPruebaCronometrada) },
        { "ESCENA_SELECCION_PRUEBA_DRIFTING", typeof(EscenaSeleccionPruebaDrifting) },
        { "ESCENA_PRECARGA", typeof(EscenaPrecarga) },
        { "ESCENA_RESULTADO_PRUEBA_CRONOMETRADA", typeof(EscenaResultadoPruebaCronometrada) },
        { "ESCENA_RESULTADO_PRUEBA_DRIFTING", typeof(EscenaResultadoPruebaDrifting) },
        { "ESCENA_RESULTADO_ETAPA_RALLY", typeof(EscenaResultadoEtapaMundialRally) },
        { "ESCENA_LISTADO_CLASIFICACION", typeof(EscenaListadoClasificacionMundialRally) },
        { "ESCENA_SELECCION_RANKING_PRUEBA_CRONOMETRADA", typeof(EscenaSeleccionRankingPruebaCronometrada) },
        { "ESCENA_SELECCION_RANKING_PRUEBA_DRIFTING", typeof(EscenaSeleccionRankingPruebaDrifting) },
        { "ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA", typeof(EscenaListadoTiemposPruebaCronometrada) },
        { "ESCENA_LISTADO_PUNTOS_PRUEBA_DRIFTING", typeof(EscenaListadoPuntosPruebaDrifting) },
        { "ESCENA_LOGROS_Y_ESTADISTICAS", typeof(EscenaLogrosYEstadisticas) },
        { "ESCENA_ALERTA_BORRAR_DATOS", typeof(EscenaAlertaBorrarDatos) },
    };

    // The scenes whose back button BarraMenu names, and the main menu.
    private static readonly HashSet<string> con_barra = new HashSet<string>
    {
        "MENU_PRINCIPAL", "ESCENA_INTRODUCIR_NOMBRE_SESION", "ESCENA_ALERTA_BORRAR_DATOS", "ESCENA_SELECCION_COCHE",
        "ESCENA_RESULTADO_PRUEBA_CRONOMETRADA", "ESCENA_LISTADO_CLASIFICACION", "ESCENA_RESULTADO_ETAPA_RALLY", "MENU_OPTIONS",
        "ESCENA_SELECCION_RANKING_PRUEBA_CRONOMETRADA", "ESCENA_LOGROS_Y_ESTADISTICAS", "ESCENA_CONFIGURACION_PARRILLA",
        "ESCENA_REGLAJES_CAJA_CAMBIOS", "ESCENA_SELECCION_PRUEBA_CRONOMETRADA", "ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA",
        "MENU_OPTIONS_RACING", "MENU_OPTIONS_CONTROL_SETTINGS",
    };

    // The lengths that the scripts index.
    private static readonly Dictionary<string, int> largos = new Dictionary<string, int>
    {
        { "array_modelos_coches", 6 }, { "array_barras_caracteristicas_coches", 6 }, { "array_imagenes_circuitos", 30 },
        { "array_posicionadores", 9 }, { "array_materiales", 8 },
    };

    /// <summary>
    /// Holds the next free button cell; Construir resets it to 0, so each scene's buttons start
    /// again at the top-left cell.
    /// </summary>
    private static int casilla;

    /// <summary>Engine start: the prefabs, then the first scene.</summary>
    public static void Arrancar()
    {
        MotorJuego.Reiniciar();
        // Construir becomes the scene builder before the first scene is loaded.
        MotorJuego.ConstructorEscena = Construir;
        // Makes eight prefabs, Coches_Player/Coche_Rally_0 to Coche_Rally_7, and each one comes
        // from the same CrearCoche.
        for (int i = 0; i < 8; i++) Resources.prefabs["Coches_Player/Coche_Rally_" + i] = MotorJuego.CrearPrefab(CrearCoche);
        MotorJuego.CargarEscena(PRIMERA);
    }

    /// <summary>
    /// Stage scenes have no entry in tabla and are known by prefix instead: a name starting with
    /// "CIRCUITO_DRIFT_" builds a drift stage, and one starting with "RALLY_" builds a stage with a
    /// finish.
    /// </summary>
    private static bool EsEtapa(string nombre) { return nombre.StartsWith("RALLY_") || nombre.StartsWith("CIRCUITO_DRIFT_"); }

    public static void Construir(string nombre)
    {
        // Resets the cell counter so that this scene's buttons start at the top-left cell.
        casilla = 0;
        if (nombre == PRIMERA)
        {
            new GameObject("MusicaFondo") { tag = "ObjetoMusicaFondo" }.AddComponent<MusicaFondo>();
            new GameObject("BotonesHard") { tag = "BotonesHard" }.AddComponent<BotonesHard>();
        }
        // The bar is filled before the scene's own script, so any buttons it needs take the first
        // cells.
        if (con_barra.Contains(nombre)) Principal("barra_menu", typeof(BarraMenu));
        // escena is read again below for the gearbox scene; that name is in tabla, so escena is
        // always set when that line runs.
        if (tabla.TryGetValue(nombre, out Type escena)) Principal(escena.Name, escena);
        else if (EsEtapa(nombre)) Etapa(nombre.StartsWith("CIRCUITO_DRIFT_"));
        // The gearbox screen of a rally game edits the rally settings.
        if (nombre == "ESCENA_REGLAJES_CAJA_CAMBIOS") GameObject.Find(escena.Name).GetComponent<EscenaReglajesCajaCambios>().tipo_reglajes = TipoReglajes.Rally;
        // The stage result's disqualification labels start hidden: no script shows them.
        if (nombre == "ESCENA_RESULTADO_ETAPA_RALLY") foreach (string n in new[] { "guitext_descalificado", "guitext_descalificado_2" }) GameObject.Find(n).SetActive(false);
    }

    // The scene's main object: its script and an AudioSource with a short clip.
    private static void Principal(string nombre, params Type[] scripts)
    {
        GameObject g = new GameObject(nombre);
        g.AddComponent<AudioSource>().clip = new AudioClip { name = "clip_" + nombre };
        // Adds the scripts one at a time and fills each before the next is added, so a later
        // script's field can be found by name on an object that an earlier script's filling
        // created.
        foreach (Type t in scripts) Rellenar(g.AddComponent(t));
    }

    /// <summary>
    /// Builds a stage with drift true for nine checkpoints, or false for one finish trigger.
    /// </summary>
    private static void Etapa(bool drift)
    {
        // The stage's own music, which fades in after a delay; GameLogic's field names it.
        GameObject musica = new GameObject("musica_escena_drift");
        AudioSource fuente = musica.AddComponent<AudioSource>();
        fuente.clip = new AudioClip { name = "clip_musica_escena" };
        fuente.loop = true;
        MusicaEscena musica_escena = musica.AddComponent<MusicaEscena>();
        musica_escena.retardo_desde_inicio_escena = 2;
        musica_escena.volumen_inicio = 0.1f;
        musica_escena.volumen_final = 0.6f;
        Principal("GameLogic", typeof(ConfiguradorPartida), typeof(GameLogic), typeof(GUICarrera), typeof(GUIModoDrifting), typeof(CronometroCarrera),
            typeof(GestionarSalida), typeof(PuntuacionesMundial), typeof(CambioCamara));
        new GameObject("PuntoInstanciarPlayer");
        new GameObject("Sonido_Motor").AddComponent<AudioSource>();
        GameObject camara = new GameObject("CamaraExterior");
        camara.AddComponent<Camera>();
        camara.AddComponent<CamaraCarSmooth>().smooth_rotacion = 0.05f;
        GameObject luz = new GameObject("Luz_1");
        luz.AddComponent<Light>();
        Rellenar(luz.AddComponent<ConfiguracionRenderSetting>());
        // Created before Controles is filled so that the pair below binds boton_freno_mano to it;
        // the name does not start with "boton_", so Boton never runs on it and it takes no grid
        // cell.
        new GameObject("ControlFRENO_MANO").AddComponent<GUITexture>();
        GameObject controles = new GameObject("Controles");
        Rellenar(controles.AddComponent<Controles>(), "boton_freno_mano", "ControlFRENO_MANO");
        HUDAnalogico hud = new GameObject("HUDAnalogico").AddComponent<HUDAnalogico>();
        // Set before Rellenar, which never overwrites a value-type field.
        hud.porcentaje_size = 0.25f;
        Rellenar(hud);
        if (drift)
        {
            GestionPosicionadores gestion = new GameObject("GestionPosicionadoresDrifting").AddComponent<GestionPosicionadores>();
            // Only Posicionador_0 starts active, and nothing here enables the other eight.
            gestion.array_posicionadores = Enumerable.Range(0, 9).Select(i => Posicionador("Posicionador_" + i, i == 0)).ToArray();
        }
        else Posicionador("Meta", true);
        Trigger("Limite").AddComponent<TriggerLimitador>();
    }

    /// <summary>
    /// Adds a BoxCollider marked as a trigger, so it registers overlaps without blocking the car;
    /// Anfitrion.Entrar fires such objects by name.
    /// </summary>
    private static GameObject Trigger(string nombre)
    {
        GameObject g = new GameObject(nombre);
        g.AddComponent<BoxCollider>().isTrigger = true;
        return g;
    }

    // A checkpoint (or the finish) for the player's car.
    private static GameObject Posicionador(string nombre, bool activo)
    {
        GameObject g = Trigger(nombre);
        // Matches the tag given to the car prefab in CrearCoche.
        g.AddComponent<Posicionador>().tag_coche = "Player";
        g.SetActive(activo);
        return g;
    }

    // The car prefab: tag "Player", its scripts and effect objects, and four wheels on the ground.
    private static GameObject CrearCoche()
    {
        // Anfitrion finds the car through the "Player" tag, and Crear uses the same tag to parent
        // new objects to the car instead of searching the scene.
        GameObject coche = new GameObject("Coche_Rally") { tag = "Player" };
        coche.AddComponent<Rigidbody>();
        coche.AddComponent<BoxCollider>();
        // Every wheel's contact points to this collider, and its tag "Asfalto" is one of the
        // surfaces that EstablecerParametrosWheelColliders accepts.
        GameObject suelo = new GameObject("Suelo") { tag = "Asfalto" };
        Collider collider_suelo = suelo.AddComponent<BoxCollider>();
        suelo.transform.parent = coche.transform;
        ParametrosCoche parametros = coche.AddComponent<ParametrosCoche>();
        // The order is front right, front left, rear right, rear left, which matches indices 0 to
        // 3 below.
        WheelCollider[] ruedas = new[] { "FrontRight", "FrontLeft", "RearRight", "RearLeft" }.Select(n =>
        {
            GameObject r = new GameObject(n + "WheelColliderPlayer");
            r.transform.parent = coche.transform;
            WheelCollider w = r.AddComponent<WheelCollider>();
            // The wheels start grounded with a contact, and Anfitrion.Deslizamiento later writes
            // its slip into that contact.
            w.en_suelo = true;
            w.contacto = new WheelHit { collider = collider_suelo };
            return w;
        }).ToArray();
        parametros.wheel_collider_delantero_derecho = ruedas[0];
        parametros.wheel_collider_delantero_izquierdo = ruedas[1];
        parametros.wheel_collider_trasero_derecho = ruedas[2];
        parametros.wheel_collider_trasero_izquierdo = ruedas[3];
        // The wheels are assigned before this is added, since its Awake reads them from
        // ParametrosCoche.
        coche.AddComponent<ControlCochePlayer>();
        // Its root is the car, so each object made for its fields is new and a child of the car.
        Rellenar(coche.AddComponent<EfectosCoche>());
        coche.AddComponent<RPM>();
        coche.AddComponent<StatusCoche>();
        coche.AddComponent<ControlSentidoVehiculo>();
        return coche;
    }

    /// <summary>Fills the script's empty public engine fields; an object already named after the field
    /// (or named in pares: field, object) is used instead of a new one.</summary>
    public static void Rellenar(Component script, params string[] pares)
    {
        GameObject raiz = script.transform.root.gameObject;
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Skips fields declared by engine types and every field that already has a value,
            // including all value-type fields, whose boxed value is never null.
            if (f.DeclaringType.Namespace == "UnityEngine" || f.GetValue(script) != null) continue;
            int i = Array.IndexOf(pares, f.Name);
            // pares is read as field and object pairs, so only a match at an even index counts:
            // for {"boton_freno_mano", "ControlFRENO_MANO"} the field is at 0 and the object name
            // comes from index 1.
            string nombre = i >= 0 && i % 2 == 0 ? pares[i + 1] : f.Name;
            if (f.FieldType.IsArray)
            {
                Type e = f.FieldType.GetElementType();
                // The length comes from largos and defaults to 1, so array_posicionadores, for
                // example, gets elements named array_posicionadores_0 to array_posicionadores_8.
                int n = largos.TryGetValue(f.Name, out int l) ? l : 1;
                System.Array a = System.Array.CreateInstance(e, n);
                for (int k = 0; k < n; k++) a.SetValue(Crear(e, nombre + "_" + k, raiz), k);
                f.SetValue(script, a);
            }
            else f.SetValue(script, Crear(f.FieldType, nombre, raiz));
        }
    }

    private static object Crear(Type tipo, string nombre, GameObject raiz)
    {
        // Returns null for script types and for types that are not engine objects, which leaves
        // those fields or array slots null.
        if (typeof(MonoBehaviour).IsAssignableFrom(tipo) || !typeof(UnityEngine.Object).IsAssignableFrom(tipo)) return null;
        if (!typeof(Component).IsAssignableFrom(tipo) && tipo != typeof(GameObject))
        {
            // Any other engine object that is not a component or a GameObject is created directly
            // and only given its name.
            UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(tipo);
            o.name = nombre;
            return o;
        }
        // Objects for the car are never searched for in the scene, so prefab parts can't bind to
        // scene objects that share a name.
        GameObject g = raiz.tag == "Player" ? null : GameObject.Find(nombre);
        if (g == null)
        {
            g = new GameObject(nombre);
            if (raiz.tag == "Player") g.transform.parent = raiz.transform;
        }
        if (tipo == typeof(GameObject))
        {
            // A GameObject field named "boton_*" becomes a tappable button with its own cell, and
            // one named "objeto_estela*" gets a particle system.
            if (nombre.StartsWith("boton_")) Boton(g);
            if (nombre.StartsWith("objeto_estela")) g.AddComponent<ParticleSystem>();
            return g;
        }
        if (tipo == typeof(GUITexture)) return Boton(g);
        // Reuses a component of that type when the object already has one.
        Component c = g.GetComponent(tipo) ?? g.AddComponent(tipo);
        // The extra check stops a second IluminacionPeriodicaGUIText when two fields share one
        // object.
        if (c is GUIText texto && nombre.StartsWith("guitext_boton_") && g.GetComponent<IluminacionPeriodicaGUIText>() == null)
        {
            IluminacionPeriodicaGUIText luz = g.AddComponent<IluminacionPeriodicaGUIText>();
            luz.velocidad = 3.14f;
            luz.rango = 0.2f;
        }
        return c;
    }

    // A GUITexture with its own 40 x 40 cell on the screen, from the top left.
    private static GUITexture Boton(GameObject g)
    {
        GUITexture t = g.GetComponent<GUITexture>();
        // An object that already has a texture keeps it and takes no new cell.
        if (t != null) return t;
        t = g.AddComponent<GUITexture>();
        // With scale zero, pixelInset alone sets the texture's rectangle on the screen.
        g.transform.localScale = Vector3.zero;
        int columnas = Screen.width / 50;
        // Screen y counts from the bottom, so row 0 is at the top; on an 800-pixel-wide screen
        // there are 16 columns, and cell 17 lands at x 55 and y Screen.height minus 95.
        t.pixelInset = new Rect(5 + casilla % columnas * 50, Screen.height - 45 - casilla / columnas * 50, 40, 40);
        casilla++;
        return t;
    }
}
