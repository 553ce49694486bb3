/*
 * Drives the opening scene through simulated time: without a saved pilot name it shows "Presents"
 * and switches to name entry only once three seconds pass, and with a name it reaches the main
 * menu.
 */
using UnityEngine;
using Xunit;

public class PresentacionTests : Juego
{
    [Fact]
    public void SinNombreVaALaEntradaDeNombreTrasTresSegundos()
    {
        Assert.Equal("Presents", Texto("subtitulo"));
        Anfitrion.Esperar(2.9f);
        Assert.Equal(Escenas.PRIMERA, Escena);
        Anfitrion.Esperar(0.2f);
        Assert.Equal("ESCENA_INTRODUCIR_NOMBRE_SESION", Escena);
    }

    [Fact]
    public void ConNombreVaAlMenuEnEspanol()
    {
        Application.systemLanguage = SystemLanguage.Spanish;
        Escenas.Arrancar();
        Application.systemLanguage = SystemLanguage.English;
        // The name is saved after start-up and still counts, so it is read when the three seconds
        // end.
        PlayerPrefs.SetString("NombrePiloto", "Ana");
        Assert.NotEqual("Presents", Texto("subtitulo"));
        Anfitrion.Esperar(3.1f);
        Assert.Equal("MENU_PRINCIPAL", Escena);
    }
}
