// The stage tables in VariablesGlobales: championship index to key, key to text and picture, text
// (or index) to scene.
using UnityEngine;
using Xunit;

public class TablaEtapasTests : Juego
{
    /// <summary>
    /// Runs one engine frame, so a scene load requested by the code under test has happened before
    /// Escena is read.
    /// </summary>
    private static void Fotograma() { MotorJuego.Fotograma(Anfitrion.PASO); }

    [Fact]
    public void EtapaDelMundialDelIndiceALaClaveElTextoYLaEscena()
    {
        PlayerPrefs.SetInt("CircuitoActualMundial", 23);
        VariablesGlobales.SetCircuitoTextoEscenaMundial();
        Assert.Equal("circuito_mundial_23", VariablesGlobales.GetCircuitoTextoBBDD());
        Assert.Equal("Rally Marruecos - Etapa 2", VariablesGlobales.GetCircuitoTextoEscenas());
        // On championship stages the picture index equals the stage index.
        Assert.Equal(23, VariablesGlobales.imagen_circuito);
        VariablesGlobales.CargarEscenaCircuito();
        Fotograma();
        Assert.Equal("RALLY_11_ETAPA_2_MARRUECOS", Escena);
        Abrir("MENU_OPTIONS");
        // From an unrelated scene, loading the next championship stage uses the stored index 23
        // again.
        VariablesGlobales.GestionarCargaSiguienteCircuitoMundial();
        Fotograma();
        Assert.Equal("RALLY_11_ETAPA_2_MARRUECOS", Escena);
    }

    [Fact]
    public void CircuitoDriftDeLaClaveAlTextoYSuEscena()
    {
        VariablesGlobales.SetCircuito("circuito_drift_2");
        Assert.Equal("Prueba Drift 3 - Suecia", VariablesGlobales.GetCircuitoTextoEscenas());
        // Drift pictures come after the 24 championship ones, so drift 2 is picture 26.
        Assert.Equal(26, VariablesGlobales.imagen_circuito);
        VariablesGlobales.CargarEscenaCircuito();
        Fotograma();
        Assert.Equal("CIRCUITO_DRIFT_1_2", Escena);
    }

    [Fact]
    public void ClaveDesconocidaSoloCambiaLaClaveYLaEscenaSigueAlTexto()
    {
        VariablesGlobales.SetCircuito("circuito_drift_0");
        // An unknown key changes only the stored key, so the text, the picture and the scene stay
        // those of circuito_drift_0.
        VariablesGlobales.SetCircuito("circuito_drift_9");
        Assert.Equal("circuito_drift_9", VariablesGlobales.GetCircuitoTextoBBDD());
        Assert.Equal("Prueba Drift 1 - New York", VariablesGlobales.GetCircuitoTextoEscenas());
        Assert.Equal(24, VariablesGlobales.imagen_circuito);
        VariablesGlobales.CargarEscenaCircuito();
        Fotograma();
        // The scene is chosen from the text, which still names drift circuit 1, so the scene is
        // that circuit's own.
        Assert.Equal("CIRCUITO_DRIFT_0", Escena);
    }
}
