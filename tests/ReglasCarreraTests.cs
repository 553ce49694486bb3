// The rules the race jobs rest on: championship placing, drift scoring, the timer's text, car
// unlocking, the championship reset, the points shuffle and the chase camera.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ReglasCarreraTests : Juego
{
    /// <summary>
    /// Player 0 is the user and players 1 to 11 are the rivals, as the tests below use them; a key
    /// never written reads as 0.
    /// </summary>
    private static int Puntos(int jugador, int circuito) { return PlayerPrefs.GetInt("PUNTUACION_PLAYER_" + jugador + "_CIRCUITO_" + circuito); }

    // A stage's finish as GameLogic scores it: the stage's own PuntuacionesMundial, the time recorded.
    private static void Puntuar(int circuito, float tiempo)
    {
        PlayerPrefs.SetInt("CircuitoActualMundial", circuito);
        VariablesGlobales.tiempo_rally = tiempo;
        // Scoring reads the stage from PlayerPrefs and the time from VariablesGlobales, so both
        // must be set before this line.
        new GameObject("GameLogic").AddComponent<PuntuacionesMundial>().EstablecerPuntuaciones();
    }

    /// <summary>
    /// Looked up by tag on every use, so it always finds the car of whichever scene is open at that
    /// moment.
    /// </summary>
    private static GameObject Coche { get { return GameObject.FindGameObjectWithTag("Player"); } }

    // Drift stage with the accelerator always on (scheme "Botones_1"), so a drift lasts with no finger down.
    private static GameLogic Drift()
    {
        PlayerPrefs.SetString("Control", "Botones_1");
        VariablesGlobales.modo_juego = "RALLY_DRIFT";
        // The circuit key is chosen before the scene opens.
        VariablesGlobales.SetCircuito("circuito_drift_0");
        Abrir("CIRCUITO_DRIFT_0");
        // The car is set moving first; Derrapar only adds the slip and the handbrake tap.
        Orden("speed 60");
        return Script<GameLogic>("GameLogic");
    }

    private static void Derrapar()
    {
        // A slip of 0.8 keeps the car sliding, and the 0.1 s handbrake tap starts the drift; a
        // slip of 0 later ends it.
        Orden("slip 0.8");
        Orden("hold ControlFRENO_MANO 0.1");
    }

    /// <summary>
    /// Gives the shortest angular gap in degrees. For a=358 and b=4: 354 % 360 = 354, plus 540 =
    /// 894, % 360 = 174, minus 180 = -6, so the gap is 6. For a=4 and b=358, C# % keeps the sign,
    /// giving -354 + 540 = 186, % 360 = 186, minus 180 = 6. The +540 keeps the value positive
    /// before the second %.
    /// </summary>
    private static float Desvio(float a, float b) { return Mathf.Abs(((a - b) % 360 + 540) % 360 - 180); }

    [Fact]
    public void PuestoYPuntosSegunLaFranjaDelTiempoDelLider()
    {
        // Stage 4: leader 105 s. Each band's upper edge belongs to it; the win threshold lies in 103..106.9.
        float[] tiempos = { 103, 107, 108, 109, 110, 111, 112, 113, 114, 114.5f };
        // There is one time per band, so positions run from 1 to 10. For example, 107 is the
        // leader plus 2, the top edge of second's band, and earns 18; 114.5 is past the 1-point
        // edge at plus 9 and earns 0.
        int[] puntos = { 25, 18, 15, 10, 8, 6, 4, 2, 1, 0 };
        for (int i = 0; i < tiempos.Length; i++)
        {
            Puntuar(4, tiempos[i]);
            Assert.Equal(i + 1, VariablesGlobales.posicion_player_ultima_carrera);
            Assert.Equal(puntos[i], Puntos(0, 4));
        }
    }

    [Fact]
    public void RivalesSeRepartenLosPuntosRestantesConTiemposDeSuFranjaYElTotalSeAcumula()
    {
        // On stage 0 the leader's time is 118, so 120.5 is the leader plus 2.5, inside the third
        // band (up to plus 3): third place and 15 points.
        Puntuar(0, 120.5f);
        Assert.Equal(3, VariablesGlobales.posicion_player_ultima_carrera);
        // The player took the 15, so the 11 rivals share the other nine scale values, and 0
        // appears three times.
        int[] rivales = Enumerable.Range(1, 11).Select(j => Puntos(j, 0)).OrderBy(p => p).ToArray();
        Assert.Equal(new[] { 0, 0, 0, 1, 2, 4, 6, 8, 10, 18, 25 }, rivales);
        Assert.Equal(120.5f, VariablesGlobales.array_tiempos_players[0]);
        // Each rival's time lies in the band where the player's earns the same points: the winner's
        // at or under the win threshold (leader-2..+1.9), the zero-point rivals' in leader+10..+11.
        int[] escala = { 25, 18, 15, 10, 8, 6, 4, 2, 1, 0 };
        float[] desde = { -2, -2, 2, 3, 4, 5, 6, 7, 8, 10 };
        float[] hasta = { 1.9f, 2, 3, 4, 5, 6, 7, 8, 9, 11 };
        for (int j = 1; j < 12; j++)
        {
            // k is the rival's slot in the scale. For example, a rival on 10 points has k=3 and
            // must have a time between 121 and 122.
            int k = System.Array.IndexOf(escala, Puntos(j, 0));
            Assert.InRange(VariablesGlobales.array_tiempos_players[j] - 118, desde[k], hasta[k]);
        }
        // The global total starts from this stage's 15 points. The win on stage 1 at 116 then adds
        // 25, making 40.
        Assert.Equal(15, PlayerPrefs.GetInt("PuntosTotalesGlobales"));
        Puntuar(1, 116);
        Assert.Equal(40, PlayerPrefs.GetInt("PuntosTotalesGlobales"));

        // Wherever the player places, a rival with more points has a faster time and one with fewer a slower one.
        for (float tiempo = 119.5f; tiempo < 127; tiempo++)
        {
            // The times run from 119.5 to 126.5, one second apart, so each lands half a second
            // from the band edges at plus 2, plus 3 and so on.
            Puntuar(0, tiempo);
            for (int j = 1; j < 12; j++)
                Assert.Equal(Puntos(j, 0) > Puntos(0, 0), VariablesGlobales.array_tiempos_players[j] < tiempo);
        }
    }

    [Fact]
    public void ElBarajadoPuedeMoverLaPrimeraEntrada()
    {
        // The player is second, so entry 0 holds the 25: unmoved, rival 1 would always win.
        HashSet<int> rival_1 = new HashSet<int>();
        for (int semilla = 1; semilla <= 12; semilla++)
        {
            // Each seed fixes Random's draws. A time of 119.95 is the leader plus 1.95, past any
            // win threshold but within second's band, so the 25 goes to a rival; over twelve
            // seeds, rival 1 must get more than one distinct points value.
            Random.seed = semilla;
            Puntuar(0, 119.95f);
            rival_1.Add(Puntos(1, 0));
        }
        Assert.True(rival_1.Count > 1);
    }

    [Fact]
    public void LaUltimaEtapaCierraElCampeonato()
    {
        VariablesGlobales.modo_juego = "RALLY_WC";
        PlayerPrefs.SetInt("CircuitoActualMundial", 23);
        PlayerPrefs.SetInt("Estado_Mundial", 1);
        PlayerPrefs.SetInt("BotonContinuarMundialActivado", 1);
        VariablesGlobales.SetCircuitoTextoEscenaMundial();
        Abrir("RALLY_11_ETAPA_2_MARRUECOS");
        // The finish is crossed straight after the scene opens, and the 25 points show that the
        // time wins the stage.
        Orden("enter Meta");
        Anfitrion.Esperar(5.1f);
        Assert.Equal("ESCENA_RESULTADO_ETAPA_RALLY", Escena);
        Assert.Equal(25, Puntos(0, 23));
        // Finishing stage 23 closes the championship: the state goes from 1 to 2, the stage index
        // returns to 0 and the continue button is switched off.
        Assert.Equal(2, PlayerPrefs.GetInt("Estado_Mundial"));
        Assert.Equal(0, PlayerPrefs.GetInt("CircuitoActualMundial"));
        Assert.Equal(0, PlayerPrefs.GetInt("BotonContinuarMundialActivado"));
    }

    [Fact]
    public void DriftCombosA500_1000Y1500YUnDerrapeRotoLosReinicia()
    {
        GameLogic logica = Drift();
        Derrapar();
        // On every step, the banked score must equal the highest milestone the running score has
        // reached: 0 below 500, then 500, 1000 and 1500.
        while (logica.GetPuntuacionProvisionalDrifting() < 1500)
        {
            Anfitrion.Esperar(Anfitrion.PASO);
            float p = logica.GetPuntuacionProvisionalDrifting();
            Assert.Equal(p >= 1500 ? 1500 : p >= 1000 ? 1000 : p >= 500 ? 500 : 0, VariablesGlobales.puntuacion_drifting);
        }
        Assert.Equal("DRIFT level 3(x2)", Texto("guitext_combo"));
        // A further second of drifting adds beyond 1500, so scoring goes on past the last combo.
        Anfitrion.Esperar(1);
        Assert.True(VariablesGlobales.puntuacion_drifting > 1500);

        // With the slip removed, the drift ends within 0.1 s: the running score returns to 0 and
        // all three combo flags clear, while the banked total stays.
        Orden("slip 0");
        Anfitrion.Esperar(0.1f);
        Assert.False(logica.GetVehiculoDriftando());
        Assert.Equal(0, logica.GetPuntuacionProvisionalDrifting());
        Assert.False(logica.GetCombo1Sumado() || logica.GetCombo2Sumado() || logica.GetCombo3Sumado());
        int antes = VariablesGlobales.puntuacion_drifting;
        Derrapar();
        while (logica.GetPuntuacionProvisionalDrifting() < 500) Anfitrion.Esperar(Anfitrion.PASO);
        // The new drift banks its first 500 again, so the total rises by exactly 500 over what was
        // kept.
        Assert.Equal(antes + 500, VariablesGlobales.puntuacion_drifting);
    }

    [Fact]
    public void DriftSinPuntosEnSentidoContrario()
    {
        GameLogic logica = Drift();
        // The two waypoints lie 50 apart on the z axis, each naming the other as next.
        ConexionPuntoMuro a = new GameObject("punto_a").AddComponent<ConexionPuntoMuro>();
        ConexionPuntoMuro b = new GameObject("punto_b").AddComponent<ConexionPuntoMuro>();
        b.transform.position = new Vector3(0, 0, 50);
        a.next = b;
        b.next = a;
        // The car is turned to face -z. The later turn to yaw 0 faces it +z, and only that heading
        // earns points.
        Coche.transform.rotation = Quaternion.Euler(0, 180, 0);
        Orden("speed 60");
        Derrapar();
        Anfitrion.Esperar(3);
        // The car's effects report a drift, yet GameLogic counts none, so neither the running
        // score nor the banked score moves.
        Assert.True(Coche.GetComponent<EfectosCoche>().GetDriftando());
        Assert.False(logica.GetVehiculoDriftando());
        Assert.Equal(0, logica.GetPuntuacionProvisionalDrifting());
        Assert.Equal(0, VariablesGlobales.puntuacion_drifting);
        Coche.transform.rotation = Quaternion.identity;
        // Speed is set again after the turn, and three seconds of drift now reach at least the 500
        // combo.
        Orden("speed 60");
        Anfitrion.Esperar(3);
        Assert.True(VariablesGlobales.puntuacion_drifting >= 500);
    }

    [Fact]
    public void TextoDelCronometroYDeLasPantallasDeResultado()
    {
        CronometroCarrera crono = new GameObject("GameLogic").AddComponent<CronometroCarrera>();
        // Time.time is set by hand, so the elapsed time is exact: the timer starts at 10 and is
        // read at 85.25, giving 75.25 s. That shows as 01:15, or as 01:15:25 with hundredths.
        Time.time = 10;
        crono.IniciarCronometro();
        Time.time = 85.25f;
        crono.Cronometro();
        Assert.Equal("01:15", crono.TiempoCronoTexto());
        Assert.Equal("01:15:25", crono.TiempoCronoTextoExacto());
        // 605.5 s elapsed is 10 min 5.5 s, so the hundredths field reads 50.
        Time.time = 615.5f;
        crono.Cronometro();
        Assert.Equal("10:05", crono.TiempoCronoTexto());
        Assert.Equal("10:05:50", crono.TiempoCronoTextoExacto());

        // The three result scenes format tiempo_rally the same way, so 75.25 s reads 01:15:25 in
        // each.
        VariablesGlobales.tiempo_rally = 75.25f;
        VariablesGlobales.array_tiempos_players[1] = 605.5f;
        Abrir("ESCENA_RESULTADO_PRUEBA_CRONOMETRADA");
        Assert.Equal("01:15:25", Texto("guitext_valor_tiempo_crono"));
        Abrir("ESCENA_RESULTADO_PRUEBA_DRIFTING");
        Assert.Equal("01:15:25", Texto("guitext_valor_tiempo_drift"));
        Abrir("ESCENA_RESULTADO_ETAPA_RALLY");
        Assert.Equal("01:15:25", Texto("guitext_valor_tiempo_etapa_mundial"));
        // The stage result also draws rival 1's 605.5 s from array_tiempos_players as a GUI label.
        Assert.Contains("label: 10:05:50", GUI.dibujado);
    }

    [Fact]
    public void CocheSeDesbloqueaConSuExperienciaEnLaVersionCompleta()
    {
        PlayerPrefs.SetInt("EXP", 10000);
        VariablesGlobales.modo_juego = "RALLY_CRONO";
        Abrir("ESCENA_SELECCION_COCHE");
        // From the first car, two steps right show no unlock text, so those cars open with 10000
        // EXP; the third step shows a car needing 20000.
        Orden("tap boton_flecha_derecha");
        Assert.Equal("", Texto("texto_desbloqueo"));
        Orden("tap boton_flecha_derecha");
        Assert.Equal("", Texto("texto_desbloqueo"));
        Orden("tap boton_flecha_derecha");
        Assert.Equal("20000 EXP UNLOCK", Texto("texto_desbloqueo"));
        // Starting with a locked car leaves the selection scene open.
        Orden("tap boton_iniciar_carrera");
        Assert.Equal("ESCENA_SELECCION_COCHE", Escena);
        Orden("tap boton_flecha_izquierda");
        // One step back lands on car 2, which starts. In RALLY_CRONO mode, starting leads to the
        // timed-stage selection.
        Orden("tap boton_iniciar_carrera");
        Assert.Equal("ESCENA_SELECCION_PRUEBA_CRONOMETRADA", Escena);
        Assert.Equal(2, VariablesGlobales.coche_seleccionado);

        // The lite version locks them whatever the experience (Juego restores the version for the next test).
        VariablesGlobales.version = "Version_LITE";
        PlayerPrefs.SetInt("EXP", 60000);
        Abrir("ESCENA_SELECCION_COCHE");
        // In the lite version, one step left shows a car marked 60000 EXP, and 60000 EXP still
        // does not let it start.
        Orden("tap boton_flecha_izquierda");
        Assert.Equal("60000 EXP UNLOCK", Texto("texto_desbloqueo"));
        Orden("tap boton_iniciar_carrera");
        Assert.Equal("ESCENA_SELECCION_COCHE", Escena);
    }

    [Fact]
    public void CamaraGiraHaciaElCocheAAmbosLadosYSeQuedaQuietaSinObjetivo()
    {
        VariablesGlobales.modo_juego = "RALLY_CRONO";
        VariablesGlobales.SetCircuito("circuito_mundial_0");
        Abrir("RALLY_0_ETAPA_1_GRAN_BRETANA");
        Transform camara = Anfitrion.Objeto("CamaraExterior").transform;
        // A small turn either way, across north too, is followed smoothly: nearer after a frame, not there yet.
        foreach (float giro in new[] { 4f, -4f })
        {
            Coche.transform.rotation = Quaternion.Euler(0, giro, 0);
            // Because Desvio gives the shortest gap, a -4° target read back as 356° still measures
            // 4° from a camera at 0°.
            float antes = Desvio(camara.eulerAngles.y, giro);
            Anfitrion.Esperar(Anfitrion.PASO);
            // One frame must cut the gap by at least half a degree yet leave at least half a
            // degree, so the camera turns gradually instead of jumping.
            Assert.InRange(Desvio(camara.eulerAngles.y, giro), 0.5f, antes - 0.5f);
            Anfitrion.Esperar(1);
            Assert.True(Desvio(camara.eulerAngles.y, giro) < 0.5f);
        }
        // After the finish the camera has no target. Moving and turning the car for a second must
        // leave the camera's position and heading unchanged.
        Orden("enter Meta");
        Anfitrion.Esperar(0.6f);
        Vector3 posicion = camara.position;
        float rumbo = camara.eulerAngles.y;
        Coche.transform.position = new Vector3(20, 0, 20);
        Coche.transform.rotation = Quaternion.Euler(0, 90, 0);
        Anfitrion.Esperar(1);
        Assert.True(posicion == camara.position);
        Assert.Equal(rumbo, camara.eulerAngles.y);
    }
}
