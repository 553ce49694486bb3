/*
 * Drives the menu scenes through host commands and checks where each tap leads, which PlayerPrefs
 * keys it writes, and which texts and option marks it shows. Championship state keys are written
 * before the main menu opens, so they are in place when it loads. Option marks are compared as
 * sorted name lists, and a dimmed button is told apart by its text alpha. Scenes drawn with GUI
 * calls are checked through GUI.dibujado, the lines recorded for the labels and sliders they drew.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenusTests : Juego
{
    // The main menu with a saved championship state, one tap, and the scene that follows.
    private static string TocarEnMenu(string boton, int estado = 0, int continuar = 0)
    {
        // Both keys are set before Abrir, so the menu opens with that saved championship.
        PlayerPrefs.SetInt("Estado_Mundial", estado);
        PlayerPrefs.SetInt("BotonContinuarMundialActivado", continuar);
        Abrir("MENU_PRINCIPAL");
        Orden("tap " + boton);
        return Escena;
    }

    // The option marks ("simbolo_activo_*") that are lit, by name.
    private static string[] Marcas()
    {
        // Only enabled GUITextures whose names start with simbolo_activo_ count. They are sorted
        // so the asserts do not depend on object order.
        return Object.FindObjectsOfType(typeof(GUITexture)).Cast<GUITexture>()
            .Where(t => t.enabled && t.name.StartsWith("simbolo_activo_")).Select(t => t.name).OrderBy(n => n).ToArray();
    }

    /// <summary>
    /// Reads the alpha of a text; 0.3 is what the dimmed championship buttons show.
    /// </summary>
    private static float Alfa(string objeto) { return Anfitrion.Objeto(objeto).guiText.color.a; }

    [Fact]
    public void NombreDelPilotoSeMuestraYSeGuardaAlSalirPorLaBarra()
    {
        Abrir("ESCENA_INTRODUCIR_NOMBRE_SESION");
        // The 11 typed characters show as their first 10 in both name texts. Leaving by the back
        // button saves the name under NombrePiloto.
        Orden("type Montserrat1");
        Assert.Equal("Montserrat", Texto("nombre_piloto"));
        Assert.Equal("Montserrat", Texto("nombre_piloto_grande"));
        Orden("tap boton_atras");
        Assert.Equal("MENU_PRINCIPAL", Escena);
        Assert.Equal("Montserrat", PlayerPrefs.GetString("NombrePiloto"));
        // When the screen is reopened from the main menu, leaving by the menu button saves too,
        // and the menu then shows the new name.
        Orden("tap boton_establecer_nombre");
        Orden("type Eva");
        Orden("tap boton_menu_principal");
        Assert.Equal("MENU_PRINCIPAL", Escena);
        Assert.Equal("Eva", PlayerPrefs.GetString("NombrePiloto"));
        Assert.Equal("Eva", Texto("nombre_piloto"));
    }

    [Fact]
    public void MenuPrincipalAbreCadaPantallaYSale()
    {
        // The crono and drift buttons set modo_juego before car selection, and the other buttons
        // open their own screens. Only the exit button raises SalidaPedida.
        Assert.Equal("ESCENA_SELECCION_COCHE", TocarEnMenu("boton_prueba_crono"));
        Assert.Equal("RALLY_CRONO", VariablesGlobales.modo_juego);
        Assert.Equal("ESCENA_SELECCION_COCHE", TocarEnMenu("boton_prueba_drift"));
        Assert.Equal("RALLY_DRIFT", VariablesGlobales.modo_juego);
        Assert.Equal("ESCENA_SELECCION_RANKING_PRUEBA_CRONOMETRADA", TocarEnMenu("boton_ranking_prueba_crono"));
        Assert.Equal("ESCENA_SELECCION_RANKING_PRUEBA_DRIFTING", TocarEnMenu("boton_ranking_prueba_drift"));
        Assert.Equal("ESCENA_CONFIGURACION_PARRILLA", TocarEnMenu("boton_configuracion_parrilla"));
        Assert.Equal("ESCENA_REGLAJES_CAJA_CAMBIOS", TocarEnMenu("boton_reglajes_caja_cambios"));
        Assert.False(MotorJuego.SalidaPedida);
        TocarEnMenu("boton_salir");
        Assert.True(MotorJuego.SalidaPedida);
    }

    [Fact]
    public void ContinuarYClasificacionSoloCuandoElMundialGuardadoLoPermite()
    {
        // Nothing saved: both dimmed and inert.
        Assert.Equal("MENU_PRINCIPAL", TocarEnMenu("boton_continuar_mundial"));
        // An alpha of 0.3, compared to three decimals, marks a dimmed button.
        Assert.Equal(0.3f, Alfa("guitext_boton_continuar_mundial"), 3);
        Assert.Equal(0.3f, Alfa("guitext_boton_clasificacion_mundial"), 3);
        Assert.Equal("MENU_PRINCIPAL", TocarEnMenu("boton_clasificacion_mundial"));
        // Started, between stages: both open.
        Assert.Equal("ESCENA_SELECCION_COCHE", TocarEnMenu("boton_continuar_mundial", 1, 1));
        // Continuing a championship also switches the mode to RALLY_WC.
        Assert.Equal("RALLY_WC", VariablesGlobales.modo_juego);
        Assert.Equal("ESCENA_LISTADO_CLASIFICACION", TocarEnMenu("boton_clasificacion_mundial", 1, 1));
        // Started but not to be continued: neither.
        Assert.Equal("MENU_PRINCIPAL", TocarEnMenu("boton_continuar_mundial", 1, 0));
        Assert.Equal("MENU_PRINCIPAL", TocarEnMenu("boton_clasificacion_mundial", 1, 0));
        // Finished: standings only.
        Assert.Equal("MENU_PRINCIPAL", TocarEnMenu("boton_continuar_mundial", 2, 0));
        Assert.Equal(0.3f, Alfa("guitext_boton_continuar_mundial"), 3);
        Assert.Equal("ESCENA_LISTADO_CLASIFICACION", TocarEnMenu("boton_clasificacion_mundial", 2, 0));
    }

    [Fact]
    public void NuevoMundialAvisaSiHayUnoGuardadoYSiNoReiniciaYEligeCoche()
    {
        PlayerPrefs.SetInt("MejorasEngine", 2);
        PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_23", 25);
        // With a finished championship saved, a new one first opens the erase alert and changes
        // nothing: both the state and MejorasEngine keep 2.
        Assert.Equal("ESCENA_ALERTA_BORRAR_DATOS", TocarEnMenu("boton_nuevo_mundial", 2, 0));
        Assert.Equal(2, PlayerPrefs.GetInt("Estado_Mundial"));
        Assert.Equal(2, PlayerPrefs.GetInt("MejorasEngine"));
        // With nothing saved, a new championship starts at once: the mode is RALLY_WC, and
        // upgrades and stage scores, here circuit 23's, are reset to 0.
        Assert.Equal("ESCENA_SELECCION_COCHE", TocarEnMenu("boton_nuevo_mundial", 0, 0));
        Assert.Equal("RALLY_WC", VariablesGlobales.modo_juego);
        Assert.Equal(0, PlayerPrefs.GetInt("MejorasEngine"));
        Assert.Equal(0, PlayerPrefs.GetInt("PUNTUACION_PLAYER_0_CIRCUITO_23"));
    }

    [Fact]
    public void BarraDeMenuLlevaASusPantallasYAtrasALaQueCadaUnaNombra()
    {
        Abrir("MENU_PRINCIPAL");
        Orden("tap boton_logros");
        Assert.Equal("ESCENA_LOGROS_Y_ESTADISTICAS", Escena);
        Orden("tap boton_options");
        Assert.Equal("MENU_OPTIONS", Escena);
        Orden("tap boton_establecer_nombre");
        Assert.Equal("ESCENA_INTRODUCIR_NOMBRE_SESION", Escena);
        // Back goes to the screen each scene names, not to the previous one. Racing options opened
        // directly still go back to options and then to the main menu, and stage selection goes
        // back to car selection.
        Abrir("MENU_OPTIONS_RACING");
        Orden("tap boton_atras");
        Assert.Equal("MENU_OPTIONS", Escena);
        Orden("tap boton_atras");
        Assert.Equal("MENU_PRINCIPAL", Escena);
        Abrir("ESCENA_SELECCION_PRUEBA_CRONOMETRADA");
        Orden("tap boton_atras");
        Assert.Equal("ESCENA_SELECCION_COCHE", Escena);
        Orden("tap boton_menu_principal");
        Assert.Equal("MENU_PRINCIPAL", Escena);
    }

    [Fact]
    public void OpcionesAbrenAjustesDeControlYOpcionesDeCarrera()
    {
        Abrir("MENU_OPTIONS");
        // The title is in English because the base constructor sets the system language to
        // English.
        Assert.Equal("Options", Texto("titulo"));
        Orden("tap boton_control_settings");
        Assert.Equal("MENU_OPTIONS_CONTROL_SETTINGS", Escena);
        Abrir("MENU_OPTIONS");
        Orden("tap boton_options_racing");
        Assert.Equal("MENU_OPTIONS_RACING", Escena);
    }

    [Fact]
    public void AjustesDeControlGuardanDescribenYMarcanCadaEsquema()
    {
        Abrir("MENU_OPTIONS_CONTROL_SETTINGS");
        var esquemas = new[]
        {
            ("boton_control_acelerometro", "Acelerometro", "Accelerometer", "simbolo_activo_accelerometer"),
            ("boton_control_volante_joystick", "Volante", "Steering Wheel", "simbolo_activo_joystick"),
            ("boton_control_botones_1", "Botones_1", "Buttons mode 2 - Accelerator Auto", "simbolo_activo_buttons_1"),
            ("boton_control_botones_0", "Botones_0", "Buttons mode 1 - Accelerator Manual", "simbolo_activo_buttons_0"),
        };
        // The schemes are tapped in turn. Each stores its key under Control, shows its description
        // and leaves only its own mark lit.
        foreach (var (boton, clave, descripcion, marca) in esquemas)
        {
            Orden("tap " + boton);
            Assert.Equal(clave, PlayerPrefs.GetString("Control"));
            Assert.Equal(descripcion, Texto("info_control"));
            Assert.Equal(new[] { marca }, Marcas());
        }
    }

    [Fact]
    public void AjustesDeControlAbrenConElEsquemaGuardado()
    {
        Abrir("MENU_OPTIONS_CONTROL_SETTINGS");
        // With nothing saved, the screen opens as Botones_0, and a saved Volante opens as the
        // steering wheel. A key that names no known scheme, Teclado, is shown unchanged.
        Assert.Equal("Buttons mode 1 - Accelerator Manual", Texto("info_control"));
        Assert.Equal(new[] { "simbolo_activo_buttons_0" }, Marcas());
        PlayerPrefs.SetString("Control", "Volante");
        Abrir("MENU_OPTIONS_CONTROL_SETTINGS");
        Assert.Equal("Steering Wheel", Texto("info_control"));
        Assert.Equal(new[] { "simbolo_activo_joystick" }, Marcas());
        PlayerPrefs.SetString("Control", "Teclado");
        Abrir("MENU_OPTIONS_CONTROL_SETTINGS");
        Assert.Equal("Teclado", Texto("info_control"));
    }

    [Fact]
    public void OpcionesDeCarreraGuardanYMarcanVueltasYDificultad()
    {
        Abrir("MENU_OPTIONS_RACING");
        // Each lap count is saved and marked beside the default easy mark. The list ends on 3, so
        // the difficulty loop expects the 3-lap mark.
        foreach (int vueltas in new[] { 10, 5, 1, 3 })
        {
            Orden("tap boton_" + vueltas + "_vuelta");
            Assert.Equal(vueltas, PlayerPrefs.GetInt("NumeroVueltasCarreras"));
            Assert.Equal(new[] { "simbolo_activo_" + vueltas + "_vuelta", "simbolo_activo_easy" }, Marcas());
        }
        foreach (string dificultad in new[] { "Hard", "Medium", "Easy" })
        {
            // Button names are lower case, but the saved Dificultad keeps its capital: Hard,
            // Medium or Easy.
            Orden("tap boton_dificultad_" + dificultad.ToLower());
            Assert.Equal(dificultad, PlayerPrefs.GetString("Dificultad"));
            Assert.Equal(new[] { "simbolo_activo_3_vuelta", "simbolo_activo_" + dificultad.ToLower() }, Marcas());
        }
    }

    [Fact]
    public void OpcionesDeCarreraAbrenMarcandoLoGuardadoOTresVueltasFacil()
    {
        Abrir("MENU_OPTIONS_RACING");
        // With nothing saved, 3 laps and easy are marked; a saved 5 and Medium are marked on the
        // next opening.
        Assert.Equal(new[] { "simbolo_activo_3_vuelta", "simbolo_activo_easy" }, Marcas());
        PlayerPrefs.SetInt("NumeroVueltasCarreras", 5);
        PlayerPrefs.SetString("Dificultad", "Medium");
        Abrir("MENU_OPTIONS_RACING");
        Assert.Equal(new[] { "simbolo_activo_5_vuelta", "simbolo_activo_medium" }, Marcas());
    }

    [Fact]
    public void ParrillaGuardaLosNombresRellenosATresCaracteresYSalenEnLaClasificacion()
    {
        Abrir("ESCENA_CONFIGURACION_PARRILLA");
        // Field index n saves NombrePilotoIA_(n+1), and short names are padded with '-' to three
        // characters. So 'Zo' gives 'Zo-', 'A' gives 'A--', and untouched field 1 gives '---',
        // while the 12 characters of field 10 are stored as their first 10.
        Orden("field 0 Zo");
        Orden("field 3 A");
        Orden("field 10 Montserrat12");
        Orden("tap boton_guardar_configuracion");
        Assert.Equal("MENU_PRINCIPAL", Escena);
        Assert.Equal("Zo-", PlayerPrefs.GetString("NombrePilotoIA_1"));
        Assert.Equal("---", PlayerPrefs.GetString("NombrePilotoIA_2"));
        Assert.Equal("A--", PlayerPrefs.GetString("NombrePilotoIA_4"));
        Assert.Equal("Montserrat", PlayerPrefs.GetString("NombrePilotoIA_11"));
        Abrir("ESCENA_LISTADO_CLASIFICACION");
        // The standings list draws the saved grid names as labels.
        Assert.Contains("label: Zo-", GUI.dibujado);
        Assert.Contains("label: Montserrat", GUI.dibujado);
    }

    [Fact]
    public void CajaDeCambiosGuardaSeisMarchasDentroDeSusLimites()
    {
        Abrir("ESCENA_REGLAJES_CAJA_CAMBIOS");
        // On first opening, the six sliders show the rally defaults, each with its own range. The
        // ranges meet without overlap: 65 is followed by 66, and so on.
        Assert.Equal(new[] { "slider 0: 50 (30..65)", "slider 1: 80 (66..95)", "slider 2: 110 (96..125)",
            "slider 3: 140 (126..155)", "slider 4: 170 (156..185)", "slider 5: 200 (186..220)" },
            GUI.dibujado.Where(d => d.StartsWith("slider")));
        // Out-of-range input is clamped: 10 becomes slider 0's minimum of 30, and 300 becomes
        // slider 5's maximum of 220. 112.5 lies inside 96..125 and is kept as it is.
        Orden("slider 0 10");
        Orden("slider 2 112.5");
        Orden("slider 5 300");
        Orden("tap boton_guardar_configuracion");
        Assert.Equal("MENU_PRINCIPAL", Escena);
        Assert.Equal(new[] { 30f, 80f, 112.5f, 140f, 170f, 220f }, Enumerable.Range(1, 6).Select(m => PlayerPrefs.GetFloat("Marcha_" + m)));
    }

    [Fact]
    public void CajaDeCambiosAbreLoGuardadoYRestauraLosValoresDeRallyAlGuardar()
    {
        // The saved values 30 + 30 * m run from 60 to 210, so slider 5 opens at 210.
        for (int m = 1; m <= 6; m++) PlayerPrefs.SetFloat("Marcha_" + m, 30f + 30 * m);
        Abrir("ESCENA_REGLAJES_CAJA_CAMBIOS");
        Assert.Contains("slider 5: 210 (186..220)", GUI.dibujado);
        // Restoring only moves the sliders back to the rally values, slider 5 to 200. Marcha_1
        // still holds the saved 60 until the save button writes the rally array.
        Orden("tap boton_restaurar_reglajes");
        Assert.Contains("slider 5: 200 (186..220)", GUI.dibujado);
        Assert.Equal(60f, PlayerPrefs.GetFloat("Marcha_1"));
        Orden("tap boton_guardar_configuracion");
        Assert.Equal(ReglajesCoche.array_velocidad_maxima_marchas_rally, Enumerable.Range(1, 6).Select(m => PlayerPrefs.GetFloat("Marcha_" + m)));
    }
}
