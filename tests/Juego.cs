// Test helpers: each test starts the game from a reset engine and empty PlayerPrefs, through the
// host's own scene table, and runs one at a time (the engine is one static world). A test fails
// when a script logged an error during its run.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Juego : IDisposable
{
    // The game's own statics as a new process starts them: they outlive scenes, as in the engine.
    private static readonly Dictionary<FieldInfo, object> estaticos = typeof(VariablesGlobales).Assembly.GetTypes()
        .Where(t => t.Namespace == null).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => Copia(f.GetValue(null)));

    private static object Copia(object v) { return v is System.Array a ? a.Clone() : v; }

    protected Juego()
    {
        foreach (var e in estaticos) e.Key.SetValue(null, Copia(e.Value));
        Application.systemLanguage = SystemLanguage.English;
        Escenas.Arrancar();
        UnityEngine.Random.seed = 7;
    }

    public virtual void Dispose()
    {
        Assert.Empty(MotorJuego.Errores);
    }

    /// <summary>Loads a scene as the game would, then runs its first frame.</summary>
    protected static void Abrir(string escena)
    {
        MotorJuego.CargarEscena(escena);
        MotorJuego.Fotograma(Anfitrion.PASO);
    }

    /// <summary>Runs one host command line, as the start reads them.</summary>
    protected static string Orden(string linea)
    {
        StringWriter salida = new StringWriter();
        Anfitrion.Ejecutar(linea, salida);
        return salida.ToString();
    }

    protected static string Texto(string objeto) { return Anfitrion.Objeto(objeto).guiText.text; }

    /// <summary>The checkout's top folder.</summary>
    public static string Raiz()
    {
        string raiz = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(raiz, "stubs"))) raiz = Path.GetDirectoryName(raiz);
        return raiz;
    }

    protected static string Escena { get { return Application.loadedLevelName; } }

    protected static T Script<T>(string objeto) where T : Component { return Anfitrion.Objeto(objeto).GetComponent<T>(); }
}

/// <summary>The ranking server stand-in on a free port of this machine, reached through the proxy setting.</summary>
public sealed class ServidorRanking : IDisposable
{
    private readonly Process proceso;

    public ServidorRanking()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        proceso = Process.Start(new ProcessStartInfo("python3", Path.Combine(Juego.Raiz(), "stubs", "ranking_server.py") + " " + puerto) { UseShellExecute = false });
        for (int i = 0; i < 100; i++)
        {
            try { using (new TcpClient("127.0.0.1", puerto)) break; }
            catch (SocketException) { System.Threading.Thread.Sleep(50); }
        }
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + puerto);
    }

    public void Dispose()
    {
        proceso.Kill();
        proceso.WaitForExit();
    }
}
