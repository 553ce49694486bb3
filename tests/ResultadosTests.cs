// The result screens with their upload, the standings, the delete-data alert, the
// online rankings, the achievements and the hardware keys.
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class ResultadosTests : Juego
{
    /// <summary>The rows that a listing drew under its four-label header.</summary>
    private static string[] Filas() { return GUI.dibujado.Skip(4).ToArray(); }

    /// <summary>A row posted to the ranking server as the scripts post it.</summary>
    private static void Subir(string circuito, string nombre, string score)
    {
        using HttpClient cliente = new HttpClient();
        // Blocking on Result makes the post synchronous, and EnsureSuccessStatusCode throws on a
        // failing status, so a failed post stops the test before any screen is checked. Every row
        // is posted with the car EVO 8.
        cliente.PostAsync("http://www.rallyscores.example/Unity3D/HighScoreRally.php", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            { "action", "submit_highscore" }, { "name", nombre }, { "score", score }, { "circuito", circuito }, { "coche", "EVO 8" },
        })).Result.EnsureSuccessStatusCode();
    }

    /// <summary>With no server answering, the upload says it failed instead of that the data was received.</summary>
    private static void SubidaSinServidor(string escena)
    {
        // The server is disposed at once, so nothing answers the tap.
        new ServidorRanking().Dispose();
        Abrir(escena);
        Orden("tap boton_subir_score");
        Assert.NotEqual(TextoJuego.datos_recibidos, Texto("guitext_texto_info_server"));
        // The text must not stay on the connecting message either, so the failure has to be shown
        // within the tap itself.
        Assert.NotEqual(TextoJuego.conectando, Texto("guitext_texto_info_server"));
    }

    [Fact]
    public void ResultadoCronoMuestraElTiempoLoSubeYVeElRanking()
    {
        PlayerPrefs.SetString("NombrePiloto", "Ana");
        VariablesGlobales.SetCircuito("circuito_mundial_3");
        VariablesGlobales.coche_seleccionado = 2;
        VariablesGlobales.tiempo_rally = 83.5f;
        // The failing upload runs before any server exists, so the later success comes from the
        // server created on the next line.
        SubidaSinServidor("ESCENA_RESULTADO_PRUEBA_CRONOMETRADA");
        // With using var, the server stays up until the test returns, through both the upload and
        // the ranking.
        using var s = new ServidorRanking();
        Abrir("ESCENA_RESULTADO_PRUEBA_CRONOMETRADA");
        Assert.Equal("01:23:50", Texto("guitext_valor_tiempo_crono"));
        Assert.Equal("Rally Finlandia - Etapa 2", Texto("guitext_valor_etapa_crono"));
        Orden("tap boton_subir_score");
        Assert.Equal(TextoJuego.datos_recibidos, Texto("guitext_texto_info_server"));
        Orden("tap boton_ver_ranking");
        Assert.Equal("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA", Escena);
        // The ranking lists the row just posted: its place, the name, the time with hundredths and
        // the name of car 2.
        Assert.Equal(new[] { "label: 1", "label: Ana", "label: 01:23:50", "label: 320 TURBO" }, Filas());
    }

    [Fact]
    public void ResultadoDriftMuestraPuntosYTotalLoSubeYVeElRanking()
    {
        PlayerPrefs.SetString("NombrePiloto", "Ana");
        VariablesGlobales.SetCircuito("circuito_drift_2");
        VariablesGlobales.coche_seleccionado = 5;
        VariablesGlobales.puntuacion_drifting = 5000;
        VariablesGlobales.tiempo_rally = 10;
        SubidaSinServidor("ESCENA_RESULTADO_PRUEBA_DRIFTING");
        using var s = new ServidorRanking();
        Abrir("ESCENA_RESULTADO_PRUEBA_DRIFTING");
        Assert.Equal("5000", Texto("guitext_valor_puntuacion_drift"));
        // The total is a single figure drawn from points and time, here 2500 from 5000 points in
        // 10 s. The drift ranking lists this total, not the 5000.
        Assert.Equal("2500 (" + TextoJuego.puntuacion + " - " + TextoJuego.tiempo + ")", Texto("guitext_valor_puntuacion_total_drift"));
        Assert.Equal("00:10:00", Texto("guitext_valor_tiempo_drift"));
        Orden("tap boton_subir_score");
        Assert.Equal(TextoJuego.datos_recibidos, Texto("guitext_texto_info_server"));
        Orden("tap boton_ver_ranking");
        Assert.Equal("ESCENA_LISTADO_PUNTOS_PRUEBA_DRIFTING", Escena);
        Assert.Equal(new[] { "label: 1", "label: Ana", "label: 2500", "label: 550 INJECTION" }, Filas());
    }

    [Fact]
    public void ResultadoEtapaMundialDaPosicionExperienciaCopaYCampeonatoYSubeElTiempo()
    {
        using var s = new ServidorRanking();
        PlayerPrefs.SetString("NombrePiloto", "Ana");
        PlayerPrefs.SetInt("EXP", 200);
        PlayerPrefs.SetInt("Estado_Mundial", 2);
        PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_0", 25);
        PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_23", 18);
        PlayerPrefs.SetInt("PUNTUACION_PLAYER_1_CIRCUITO_23", 25);
        VariablesGlobales.SetCircuito("circuito_mundial_23");
        VariablesGlobales.coche_seleccionado = 4;
        VariablesGlobales.posicion_player_ultima_carrera = 2;
        // The chained assignment sets both the stage time and the player's entry in the table, and
        // the labels checked below are drawn from that table.
        VariablesGlobales.tiempo_rally = VariablesGlobales.array_tiempos_players[0] = 95.25f;
        Abrir("ESCENA_RESULTADO_ETAPA_RALLY");
        Assert.Equal("2", Texto("guitext_valor_posicion"));
        // Second place gains 50 EXP, so the total goes from 200 to 250.
        Assert.Equal("50", Texto("guitext_valor_experiencia_conseguida"));
        Assert.Equal("250", Texto("guitext_valor_experiencia_total"));
        Assert.Equal("01:35:25", Texto("guitext_valor_tiempo_etapa_mundial"));
        Assert.Equal(new[] { "label: Ana", "label: 01:35:25" }, GUI.dibujado.Skip(2).Take(2));
        Assert.Equal("copa_plata", Anfitrion.Objeto("guitexture_fondo_copa").guiTexture.texture.name);
        // The championship is over (Estado_Mundial 2), and the player's 25 + 18 = 43 beats rival
        // 1's 25, so one championship is counted.
        Assert.Equal(1, PlayerPrefs.GetInt("CampeonatosGanados"));
        Orden("tap boton_subir_score");
        Assert.Equal(TextoJuego.datos_recibidos, Texto("guitext_texto_info_server"));
        Orden("tap boton_ver_ranking");
        Assert.Equal("Online Ranking Crono: Rally Marruecos - Etapa 2", Texto("titulo"));
        // The ranking opens on stage 23 and lists the posted row with the name of car 4.
        Assert.Equal(new[] { "label: 1", "label: Ana", "label: 01:35:25", "label: EVO 10" }, Filas());
    }

    [Fact]
    public void ClasificacionMuestraLaTablaConTotalesYContinuaSoloSiSePermite()
    {
        PlayerPrefs.SetString("NombrePiloto", "Ana");
        PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_0", 25);
        PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_23", 18);
        PlayerPrefs.SetInt("PUNTUACION_PLAYER_1_CIRCUITO_0", 18);
        VariablesGlobales.modo_juego = "RALLY_CRONO";
        Abrir("ESCENA_LISTADO_CLASIFICACION");
        string[] tabla = GUI.dibujado.ToArray();   // header and twelve rows of 26 labels: pilot, 24 stages, total
        // The player's row starts at index 26: the name, then stage 0's 25 and stage 1's 0.
        Assert.Equal(new[] { "label: Ana", "label: 25", "label: 0" }, tabla.Skip(26).Take(3));
        // Index 50 is the player's stage 23 (26 + 1 + 23) and 51 is the total 43. Index 52 is
        // rival 1's name, and 53 is rival 1's stage 0.
        Assert.Equal(new[] { "label: 18", "label: 43", "label: NITRO", "label: 18" }, tabla.Skip(50).Take(4));
        // 77 = 52 + 25, which closes rival 1's row with its total of 18.
        Assert.Equal("label: 18", tabla[77]);
        // Without BotonContinuarMundialActivado, the continue button does nothing.
        Orden("tap boton_continuar_mundial");
        Assert.Equal("ESCENA_LISTADO_CLASIFICACION", Escena);
        PlayerPrefs.SetInt("BotonContinuarMundialActivado", 1);
        Abrir("ESCENA_LISTADO_CLASIFICACION");
        Orden("tap boton_continuar_mundial");
        Assert.Equal("ESCENA_SELECCION_COCHE", Escena);
        // Continuing switches the mode from RALLY_CRONO to the championship.
        Assert.Equal("RALLY_WC", VariablesGlobales.modo_juego);
    }

    [Fact]
    public void AlertaBorrarDatosNoVuelveAlMenuYSiReiniciaElCampeonato()
    {
        PlayerPrefs.SetInt("Estado_Mundial", 1);
        PlayerPrefs.SetInt("CircuitoActualMundial", 5);
        PlayerPrefs.SetInt("BotonContinuarMundialActivado", 1);
        PlayerPrefs.SetInt("PUNTUACION_PLAYER_4_CIRCUITO_23", 25);
        VariablesGlobales.modo_juego = "RALLY_DRIFT";
        Abrir("ESCENA_ALERTA_BORRAR_DATOS");
        Assert.Equal(TextoJuego.boton_si_reiniciar_campeonato_de_rally, Texto("guitext_boton_yes"));
        Assert.Equal(TextoJuego.boton_no_reiniciar_campeonato_de_rally, Texto("guitext_boton_not"));
        Orden("tap boton_not");
        // Declining returns to the menu and keeps the stage index at 5.
        Assert.Equal("MENU_PRINCIPAL", Escena);
        Assert.Equal(5, PlayerPrefs.GetInt("CircuitoActualMundial"));
        Abrir("ESCENA_ALERTA_BORRAR_DATOS");
        Orden("tap boton_yes");
        Assert.Equal("ESCENA_SELECCION_COCHE", Escena);
        Assert.Equal("RALLY_WC", VariablesGlobales.modo_juego);
        // The default of -1 tells a key written as 0 apart from an absent one. Every key must read
        // 0, so the reset writes zeros, and rival scores are cleared too.
        Assert.All(new[] { "Estado_Mundial", "CircuitoActualMundial", "BotonContinuarMundialActivado", "PUNTUACION_PLAYER_4_CIRCUITO_23" },
            clave => Assert.Equal(0, PlayerPrefs.GetInt(clave, -1)));
    }

    [Fact]
    public void RankingCronoListaLosTiemposDeLaEtapaDelMejorAlPeor()
    {
        using var s = new ServidorRanking();
        Subir("circuito_mundial_3", "Ana", "01:02:00");
        Subir("circuito_mundial_3", "Bea", "00:58:30");
        Subir("circuito_mundial_2", "Cris", "00:50:00");
        Abrir("ESCENA_SELECCION_RANKING_PRUEBA_CRONOMETRADA");
        // The Finlandia stage 2 button lists only circuito_mundial_3, fastest first, so Cris's row
        // on circuito_mundial_2 is absent.
        Orden("tap boton_rally_1_b_finlandia");
        Assert.Equal("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA", Escena);
        Assert.Equal(new[] { "label: 1", "label: Bea", "label: 00:58:30", "label: EVO 8", "label: 2", "label: Ana", "label: 01:02:00", "label: EVO 8" }, Filas());
    }

    [Fact]
    public void RankingDriftListaLosPuntosDelCircuitoDeMayorAMenor()
    {
        using var s = new ServidorRanking();
        Subir("circuito_drift_4", "Ana", "900");
        Subir("circuito_drift_4", "Bea", "1200");
        Subir("circuito_drift_4", "Cris", "4000");
        Subir("circuito_drift_3", "Dani", "50000");
        Abrir("ESCENA_SELECCION_RANKING_PRUEBA_DRIFTING");
        Assert.Equal(TextoJuego.seleccionar_ranking_prueba_drift, Texto("titulo"));
        // Dani's 50000 is on circuito_drift_3 and is not listed.
        Orden("tap boton_prueba_drift_4");
        Assert.Equal("ESCENA_LISTADO_PUNTOS_PRUEBA_DRIFTING", Escena);
        // The points are sorted as numbers; a text sort would put 900 above both 1200 and 4000.
        Assert.Equal(new[] { "label: 1", "label: Cris", "label: 4000", "label: EVO 8", "label: 2", "label: Bea", "label: 1200", "label: EVO 8",
            "label: 3", "label: Ana", "label: 900", "label: EVO 8" }, Filas());
    }

    [Fact]
    public void LogrosMuestranCampeonatosGanadosYPuntosTotales()
    {
        PlayerPrefs.SetInt("CampeonatosGanados", 3);
        PlayerPrefs.SetInt("PuntosTotalesGlobales", 412);
        Abrir("ESCENA_LOGROS_Y_ESTADISTICAS");
        // Both counters are shown exactly as stored in PlayerPrefs.
        Assert.Equal("3", Texto("guitext_datos_campeonatos_ganados"));
        Assert.Equal("412", Texto("guitext_datos_total_puntos_conseguidos"));
    }

    [Fact]
    public void TeclasEscapeVaAlMenuHomeYMenuSalenYLaMusicaSigueSinCopias()
    {
        // A tenth of a second lets the first scene create its music object before it is looked up.
        Anfitrion.Esperar(0.1f);
        GameObject musica = GameObject.FindGameObjectWithTag("ObjetoMusicaFondo");
        Abrir("MENU_OPTIONS");
        Orden("key Escape");
        Assert.Equal("MENU_PRINCIPAL", Escena);
        Abrir(Escenas.PRIMERA);   // the first scene brings its music and keys again
        Anfitrion.Esperar(0.1f);
        // Reopening the first scene must keep the original music object and create no second one.
        Assert.Same(musica, Assert.Single(GameObject.FindGameObjectsWithTag("ObjetoMusicaFondo")));
        Orden("key Home");
        Assert.True(MotorJuego.SalidaPedida);
        // The flag is cleared so that the Menu key must request the exit on its own.
        MotorJuego.SalidaPedida = false;
        Orden("key Menu");
        Assert.True(MotorJuego.SalidaPedida);
    }
}
