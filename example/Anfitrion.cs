// The host: runs the game at 60 frames a second of game time and does what the engine would do for
// each command (touches, keys, the keyboard's text, the car's speed and contacts, triggers), and
// shows the screen's texts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Anfitrion
{
    public const float PASO = 1f / 60;

    public static void Esperar(float segundos)
    {
        for (int i = 0; i < Mathf.RoundToInt(segundos / PASO) && !MotorJuego.SalidaPedida; i++) MotorJuego.Fotograma(PASO);
    }

    private static void Fotograma(params Touch[] toques)
    {
        Input.touches = toques;
        MotorJuego.Fotograma(PASO);
        Input.touches = new Touch[0];
    }

    /// <summary>The active GUI object of that name; a button before a label.</summary>
    public static GameObject Objeto(string nombre)
    {
        GameObject[] todos = UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject).Where(g => g.name == nombre).ToArray();
        GameObject g = todos.FirstOrDefault(x => x.guiTexture != null) ?? todos.FirstOrDefault();
        if (g == null) throw new ArgumentException("no object named " + nombre + " in " + Application.loadedLevelName);
        return g;
    }

    private static Touch Toque(string nombre, TouchPhase fase)
    {
        GameObject g = Objeto(nombre);
        GUIElement e = (GUIElement)g.guiTexture ?? g.guiText;
        Vector2 centro = e != null ? e.GetScreenRect().center : Vector2.zero;
        return new Touch { position = centro, phase = fase, tapCount = 1 };
    }

    /// <summary>A finger lands on the object and lifts; the game runs on for 1 s.</summary>
    public static void Tocar(string nombre)
    {
        Fotograma(Toque(nombre, TouchPhase.Began));
        Fotograma(Toque(nombre, TouchPhase.Ended));
        Esperar(1);
    }

    /// <summary>A finger stays on each object (names joined by '+') for that long.</summary>
    public static void Mantener(string nombres, float segundos)
    {
        string[] n = nombres.Split('+');
        Fotograma(n.Select(x => Toque(x, TouchPhase.Began)).ToArray());
        for (int i = 1; i < Mathf.RoundToInt(segundos / PASO) && !MotorJuego.SalidaPedida; i++) Fotograma(n.Select(x => Toque(x, TouchPhase.Stationary)).ToArray());
        Fotograma(n.Select(x => Toque(x, TouchPhase.Ended)).ToArray());
    }

    public static void Tecla(KeyCode tecla)
    {
        Input.teclas.Add(tecla);
        MotorJuego.Fotograma(PASO);
        Input.teclas.Remove(tecla);
        MotorJuego.Fotograma(PASO);
    }

    private static GameObject Coche() { return GameObject.FindGameObjectWithTag("Player"); }

    public static void Velocidad(float kmh) { Coche().rigidbody.velocity = Coche().transform.forward * (kmh / 3.6f); }

    public static void Deslizamiento(float valor)
    {
        foreach (WheelCollider w in Coche().GetComponentsInChildren(typeof(WheelCollider))) w.contacto.sidewaysSlip = valor;
    }

    public static void Entrar(string nombre)
    {
        MotorJuego.EntrarEnTrigger(Objeto(nombre), Coche());
        MotorJuego.Fotograma(PASO);
    }

    /// <summary>The scene, its active texts, what OnGUI drew and the buttons that can be tapped.</summary>
    public static string Pantalla()
    {
        List<string> l = new List<string> { "scene: " + Application.loadedLevelName };
        GameObject[] activos = UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject).ToArray();
        foreach (GameObject g in activos)
            if (g.guiText != null && g.guiText.enabled && g.guiText.text != "") l.Add("  " + g.name + ": " + g.guiText.text.Replace("\n", " | "));
        l.AddRange(GUI.dibujado.Select(d => "  gui " + d));
        l.Add("buttons: " + string.Join(" ", activos.Where(g => g.guiTexture != null && g.guiTexture.enabled).Select(g => g.name)));
        return string.Join(Environment.NewLine, l);
    }

    /// <summary>One command line; what it prints goes to salida.</summary>
    public static void Ejecutar(string linea, TextWriter salida)
    {
        string[] p = linea.Trim().Split(new[] { ' ' }, 2);
        string resto = p.Length > 1 ? p[1] : "";
        string[] a = resto.Split(' ');
        switch (p[0])
        {
            case "": case "#": break;
            case "tap": Tocar(resto); break;
            case "hold": Mantener(a[0], Numero(a[1])); break;
            case "type": TouchScreenKeyboard.ultimo.text = resto; MotorJuego.Fotograma(PASO); break;
            case "field": GUI.textos[int.Parse(a[0])] = resto.Substring(a[0].Length).Trim(); MotorJuego.Fotograma(PASO); break;
            case "slider": GUI.deslizadores[int.Parse(a[0])] = Numero(a[1]); MotorJuego.Fotograma(PASO); break;
            case "wait": Esperar(Numero(resto)); break;
            case "key": Tecla((KeyCode)Enum.Parse(typeof(KeyCode), resto, true)); break;
            case "speed": Velocidad(Numero(resto)); break;
            case "slip": Deslizamiento(Numero(resto)); break;
            case "enter": Entrar(resto); break;
            case "show": salida.WriteLine(Pantalla()); break;
            default: if (!p[0].StartsWith("#")) salida.WriteLine("unknown command: " + p[0]); break;
        }
    }

    private static float Numero(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
