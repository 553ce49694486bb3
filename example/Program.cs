// The game's start: the engine's first scene, then one command a line from standard input. The first
// argument names the file that keeps the PlayerPrefs between runs; they are written when the game
// quits or the input ends.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "es") Application.systemLanguage = SystemLanguage.Spanish;
        if (args.Length > 0) PlayerPrefs.archivo = args[0];
        Escenas.Arrancar();
        string linea;
        while (!MotorJuego.SalidaPedida && (linea = Console.ReadLine()) != null)
        {
            try { Anfitrion.Ejecutar(linea, Console.Out); }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is IndexOutOfRangeException || ex is NullReferenceException)
            {
                Console.WriteLine("error: " + ex.Message);
            }
        }
        PlayerPrefs.Save();
        if (MotorJuego.SalidaPedida) Console.WriteLine("quit");
        return 0;
    }
}
