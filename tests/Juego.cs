// Test helpers: each test starts the game from a reset engine and empty PlayerPrefs, through the
// host's own scene table, and runs one at a time (the engine is one static world).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Juego
{
    protected Juego()
    {
        // The game's own statics outlive scenes, as in the engine: a new process starts them anew.
        foreach (Type t in typeof(VariablesGlobales).Assembly.GetTypes().Where(t => t.Namespace == null && t.TypeInitializer != null))
            t.TypeInitializer.Invoke(null, null);
        Escenas.Arrancar();
        UnityEngine.Random.seed = 7;
    }

    /// <summary>Loads a scene as the game would, then runs its first frame.</summary>
    protected static void Abrir(string escena)
    {
        MotorJuego.CargarEscena(escena);
        MotorJuego.Fotograma(Anfitrion.PASO);
    }

    protected static string Texto(string objeto) { return Anfitrion.Objeto(objeto).guiText.text; }

    protected static string Escena { get { return Application.loadedLevelName; } }

    protected static T Script<T>(string objeto) where T : Component { return Anfitrion.Objeto(objeto).GetComponent<T>(); }
}
