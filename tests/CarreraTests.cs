// From car selection to the end of a stage, run as the host runs them.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test sets VariablesGlobales.modo_juego, and the circuit where needed, before Abrir, so the
/// value is in place when the scene's first frame runs. It then follows the game through host
/// commands and timed waits.
/// </summary>
public class CarreraTests : Juego
{
    /// <summary>
    /// Reads one driver's saved stage score: Puntos(0, 3) reads key PUNTUACION_PLAYER_0_CIRCUITO_3,
    /// and a key never written reads 0, GetInt's default.
    /// </summary>
    private static int Puntos(int jugador, int circuito) { return PlayerPrefs.GetInt("PUNTUACION_PLAYER_" + jugador + "_CIRCUITO_" + circuito); }

    [Fact]
    public void SeleccionCocheFlechasBloqueoYSalidaSegunModo()
    {
        VariablesGlobales.modo_juego = "RALLY_CRONO";
        Abrir("ESCENA_SELECCION_COCHE");
        EscenaSeleccionCoche s = Script<EscenaSeleccionCoche>("EscenaSeleccionCoche");
        // One right arrow from the first model lands on model 1: its name shows, its model object
        // is active, and it is still locked, so the unlock cost is displayed.
        Orden("tap boton_flecha_derecha");
        Assert.Equal("270 S", Texto("nombre_modelo_coche"));
        Assert.True(s.array_modelos_coches[1].activeSelf);
        Assert.Equal("5000 EXP UNLOCK", Texto("texto_desbloqueo"));
        // Starting the race on a locked model must leave the game on the car selection scene.
        Orden("tap boton_iniciar_carrera");
        Assert.Equal("ESCENA_SELECCION_COCHE", Escena);
        // Two left taps from model 1 pass model 0 and wrap to the last model, 550 INJECTION; one
        // right tap from there wraps back to model 0, Lancer 250.
        Orden("tap boton_flecha_izquierda");
        Orden("tap boton_flecha_izquierda");
        Assert.Equal("550 INJECTION", Texto("nombre_modelo_coche"));
        Orden("tap boton_flecha_derecha");
        Assert.Equal("Lancer 250", Texto("nombre_modelo_coche"));
        // For each mode the start button opens that mode's next scene. coche_seleccionado is set
        // to 4 beforehand and reads 0 afterwards, so the stale 4 does not survive opening the
        // scene and starting.
        foreach (var (modo, escena) in new[] { ("RALLY_CRONO", "ESCENA_SELECCION_PRUEBA_CRONOMETRADA"),
            ("RALLY_DRIFT", "ESCENA_SELECCION_PRUEBA_DRIFTING"), ("RALLY_WC", "ESCENA_PRECARGA") })
        {
            VariablesGlobales.modo_juego = modo;
            VariablesGlobales.coche_seleccionado = 4;
            Abrir("ESCENA_SELECCION_COCHE");
            Orden("tap boton_iniciar_carrera");
            Assert.Equal(escena, Escena);
            Assert.Equal(0, VariablesGlobales.coche_seleccionado);
        }
    }

    [Fact]
    public void SeleccionEtapaYCircuitoDriftFijanLaPruebaYAbrenLaPrecarga()
    {
        // The circuit indices in these tests fit rally * 2 + stage. boton_rally_4_b_corcega is
        // rally 4, second stage, which gives 4 * 2 + 1 = circuito_mundial_9 and 'Etapa 2', just as
        // circuito_mundial_2 below is Finland, rally 1, stage 1.
        VariablesGlobales.modo_juego = "RALLY_CRONO";
        Abrir("ESCENA_SELECCION_PRUEBA_CRONOMETRADA");
        Orden("tap boton_rally_4_b_corcega");
        Assert.Equal("ESCENA_PRECARGA", Escena);
        Assert.Equal("circuito_mundial_9", VariablesGlobales.GetCircuitoTextoBBDD());
        Assert.Equal("Rally Corcega - Etapa 2", VariablesGlobales.GetCircuitoTextoEscenas());
        VariablesGlobales.modo_juego = "RALLY_DRIFT";
        Abrir("ESCENA_SELECCION_PRUEBA_DRIFTING");
        // Drift buttons keep their index in the circuit key, but the displayed test number is one
        // higher: boton_prueba_drift_2 gives circuito_drift_2 and 'Prueba Drift 3'.
        Orden("tap boton_prueba_drift_2");
        Assert.Equal("ESCENA_PRECARGA", Escena);
        Assert.Equal("circuito_drift_2", VariablesGlobales.GetCircuitoTextoBBDD());
        Assert.Equal("Prueba Drift 3 - Suecia", VariablesGlobales.GetCircuitoTextoEscenas());
    }

    [Fact]
    public void PrecargaMuestraLaPruebaYCargaSolaOTrasContinuar()
    {
        VariablesGlobales.modo_juego = "RALLY_CRONO";
        // In time-trial mode the preload scene takes its stage from SetCircuito:
        // circuito_mundial_2 shows Finland stage 1 and picture 2. About a second later it loads
        // that stage's scene without any input.
        VariablesGlobales.SetCircuito("circuito_mundial_2");
        Abrir("ESCENA_PRECARGA");
        EscenaPrecarga p = Script<EscenaPrecarga>("EscenaPrecarga");
        Assert.Equal("Rally Finlandia - Etapa 1", Texto("guitext_nombre_circuito"));
        Assert.Same(p.array_imagenes_circuitos[2], p.gui_circuito.texture);
        Anfitrion.Esperar(1.1f);
        Assert.Equal("RALLY_1_ETAPA_1_FINLANDIA", Escena);

        // In championship mode the stage comes from the saved CircuitoActualMundial instead of
        // SetCircuito; 5 gives Mexico stage 2 and its scene.
        VariablesGlobales.modo_juego = "RALLY_WC";
        PlayerPrefs.SetInt("CircuitoActualMundial", 5);
        Abrir("ESCENA_PRECARGA");
        Assert.Equal("Rally Mexico - Etapa 2", Texto("guitext_nombre_circuito"));
        Anfitrion.Esperar(1.1f);
        Assert.Equal("RALLY_2_ETAPA_2_MEXICO", Escena);

        // In drift mode the preload does not move on by itself: after 3 s the drift tutorial is
        // still showing. Only holding the continue button brings up the circuit name and picture,
        // and about 1.1 s after the hold the circuit scene loads.
        VariablesGlobales.modo_juego = "RALLY_DRIFT";
        VariablesGlobales.SetCircuito("circuito_drift_5");
        Abrir("ESCENA_PRECARGA");
        p = Script<EscenaPrecarga>("EscenaPrecarga");
        Anfitrion.Esperar(3);
        Assert.Equal("HOW TO DRIFT", Texto("titulo"));
        Orden("hold boton_continuar 0.1");
        Anfitrion.Esperar(0.5f);
        Assert.Equal("Prueba Drift 6 - Circuito Carreras", Texto("guitext_nombre_circuito"));
        Assert.Same(p.array_imagenes_circuitos[29], p.gui_circuito.texture);
        Anfitrion.Esperar(0.6f);
        Assert.Equal("CIRCUITO_DRIFT_3", Escena);
    }

    [Fact]
    public void PruebaCronometradaSemaforoCronoHudCamaraYMeta()
    {
        VariablesGlobales.modo_juego = "RALLY_CRONO";
        VariablesGlobales.SetCircuito("circuito_mundial_0");
        Abrir("RALLY_0_ETAPA_1_GRAN_BRETANA");
        GestionarSalida salida = Script<GestionarSalida>("GameLogic");
        CronometroCarrera crono = Script<CronometroCarrera>("GameLogic");
        // The handbrake control is hidden in a time trial.
        Assert.False(Anfitrion.Objeto("ControlFRENO_MANO").guiTexture.enabled);
        // At 4.5 s the start lights are still counting, with light 3 lit and light 4 not yet lit,
        // and the clock reads zero. By 7.5 s light 5 is no longer shown and the stage is running.
        Anfitrion.Esperar(4.5f);
        Assert.True(salida.semaforo_3.gameObject.activeSelf);
        Assert.False(salida.semaforo_4.gameObject.activeSelf);
        Assert.Equal("Tiempo : 00:00", Texto("hud_crono_y_lap"));
        Anfitrion.Esperar(3);
        Assert.False(salida.semaforo_5.gameObject.activeSelf);
        // 90 km/h lies between the 80 and 110 rally limits of second and third gear, so the HUD
        // shows 3 Gear. The 2 s hold after the start puts the clock at 00:02.
        Orden("speed 90");
        Orden("hold boton_acelerador 2");
        Assert.Equal("90 Km/h", Texto("hud_velocimetro"));
        Assert.Equal("3 Gear", Texto("hud_marchas"));
        Assert.Equal("Tiempo : 00:02", Texto("hud_crono_y_lap"));
        // Switching camera moves the view to the exterior camera, at height 1.2 and follow
        // distance 5.
        Orden("tap boton_cambio_camara");
        Assert.Equal(1.2f, Anfitrion.Objeto("CamaraExterior").transform.position.y, 3);
        Assert.Equal(5f, Script<CamaraCarSmooth>("CamaraExterior").distancia);
        // Crossing the Meta trigger stops the clock. The message, the numeric time kept in
        // tiempo_rally and, 5.1 s later, the result scene all show the same value, a little over
        // the 00:02 read earlier.
        Orden("enter Meta");
        Assert.Equal("Final Crono: " + crono.TiempoCronoTextoExacto(), Texto("guitext_mensaje"));
        string tiempo = crono.TiempoCronoTextoExacto();
        Assert.StartsWith("00:03:", tiempo);
        Assert.Equal(crono.TiempoCronoNumerico(), VariablesGlobales.tiempo_rally);
        Anfitrion.Esperar(5.1f);
        Assert.Equal("ESCENA_RESULTADO_PRUEBA_CRONOMETRADA", Escena);
        Assert.Equal(tiempo, Texto("guitext_valor_tiempo_crono"));
    }

    [Fact]
    public void PruebaDriftPuntuaConFrenoDeManoYTerminaTrasTresVueltas()
    {
        // At 60 km/h with 0.8 slip, 0.5 s of throttle plus handbrake and then 4 s of throttle
        // alone leave exactly 1000 drift points.
        VariablesGlobales.modo_juego = "RALLY_DRIFT";
        VariablesGlobales.SetCircuito("circuito_drift_0");
        Abrir("CIRCUITO_DRIFT_0");
        Anfitrion.Esperar(7.5f);
        Orden("speed 60");
        Orden("slip 0.8");
        Orden("hold boton_acelerador+ControlFRENO_MANO 0.5");
        Orden("hold boton_acelerador 4");
        Assert.Equal(1000, VariablesGlobales.puntuacion_drifting);
        Assert.Equal("Puntuacion Drift: 1000", Texto("guitext_puntuacion_drifting"));
        GameLogic logica = Script<GameLogic>("GameLogic");
        // Nine waypoint triggers make three laps of three. For i = 0..8 the lap shown is 1 + i / 3
        // with integer division: 1 for 0-2, 2 for 3-5 and 3 for 6-8. The race counts as finished
        // only after Posicionador_8.
        for (int i = 0; i < 9; i++)
        {
            Assert.EndsWith("Lap: " + (1 + i / 3) + "/3", Texto("hud_crono_y_lap"));
            Assert.False(logica.GetFinalCarrera());
            Orden("enter Posicionador_" + i);
        }
        Assert.True(logica.GetFinalCarrera());
        // The end message carries the score, and the drift result scene shows the same score 5.1 s
        // later.
        Assert.EndsWith("Points Drift: 1000", Texto("guitext_mensaje"));
        Anfitrion.Esperar(5.1f);
        Assert.Equal("ESCENA_RESULTADO_PRUEBA_DRIFTING", Escena);
        Assert.Equal("1000", Texto("guitext_valor_puntuacion_drift"));
    }

    [Fact]
    public void EtapaMundialColocaPuntuaYAvanzaElCampeonato()
    {
        VariablesGlobales.modo_juego = "RALLY_WC";
        // The championship stage comes from CircuitoActualMundial 3, which is Finland stage 2. Its
        // scene texts are set before the stage is opened.
        PlayerPrefs.SetInt("CircuitoActualMundial", 3);
        VariablesGlobales.SetCircuitoTextoEscenaMundial();
        Abrir("RALLY_1_ETAPA_2_FINLANDIA");
        Anfitrion.Esperar(8);
        // Reaching Meta after 8 s with no opponents ahead places the player first. That gives 25
        // points for circuit 3 and in the global total, while AI drivers 1 to 11 share 64 points
        // for the same circuit.
        Orden("enter Meta");
        Assert.Equal(1, VariablesGlobales.posicion_player_ultima_carrera);
        Assert.Equal(25, Puntos(0, 3));
        Assert.Equal(64, Enumerable.Range(1, 11).Sum(j => Puntos(j, 3)));
        Assert.Equal(25, PlayerPrefs.GetInt("PuntosTotalesGlobales"));
        // Once on the result scene the championship has moved on: the current circuit is 4, and
        // the championship is marked started and continuable. The shown text contains no
        // disqualification line.
        Anfitrion.Esperar(5.1f);
        Assert.Equal("ESCENA_RESULTADO_ETAPA_RALLY", Escena);
        Assert.Equal(4, PlayerPrefs.GetInt("CircuitoActualMundial"));
        Assert.Equal(1, PlayerPrefs.GetInt("Estado_Mundial"));
        Assert.Equal(1, PlayerPrefs.GetInt("BotonContinuarMundialActivado"));
        Assert.Equal("1", Texto("guitext_valor_posicion"));
        Assert.DoesNotContain(TextoJuego.descalificado_1, Orden("show"));
    }

    [Fact]
    public void LaMusicaDeLaEtapaEntraTrasSuRetardoYSubeHastaSuVolumenFinal()
    {
        VariablesGlobales.modo_juego = "RALLY_CRONO";
        VariablesGlobales.SetCircuito("circuito_mundial_0");
        Abrir("RALLY_0_ETAPA_1_GRAN_BRETANA");
        // In a time-trial stage, the music object is the same one GameLogic holds as
        // musica_escena_drift.
        MusicaEscena musica = Script<MusicaEscena>("musica_escena_drift");
        Assert.Same(musica.gameObject, Script<GameLogic>("GameLogic").musica_escena_drift);
        // The music stays silent until its delay has passed, checked 0.1 s either side. It then
        // starts within 0.2 of volumen_inicio, and one second later it reaches volumen_final,
        // compared to one decimal.
        Anfitrion.Esperar(musica.retardo_desde_inicio_escena - 0.1f);
        Assert.False(musica.audio.isPlaying);
        Anfitrion.Esperar(0.2f);
        Assert.True(musica.audio.isPlaying);
        Assert.InRange(musica.audio.volume, musica.volumen_inicio, musica.volumen_inicio + 0.2f);
        Anfitrion.Esperar(1);
        Assert.Equal(musica.volumen_final, musica.audio.volume, 1);
    }

    [Fact]
    public void SalirseDelLimiteDescalificaYVuelveAlMenu()
    {
        VariablesGlobales.modo_juego = "RALLY_CRONO";
        VariablesGlobales.SetCircuito("circuito_mundial_0");
        Abrir("RALLY_0_ETAPA_1_GRAN_BRETANA");
        Anfitrion.Esperar(8);
        // Entering the Limite trigger disqualifies the player: the message shows and tiempo_rally
        // holds 1000. The stage is still loaded at 3.8 s, and the main menu is loaded by 4.1 s.
        Orden("enter Limite");
        Assert.Equal(TextoJuego.descalificado_1, Texto("guitext_mensaje"));
        Anfitrion.Esperar(3.8f);
        Assert.Equal("RALLY_0_ETAPA_1_GRAN_BRETANA", Escena);
        Anfitrion.Esperar(0.3f);
        Assert.Equal("MENU_PRINCIPAL", Escena);
        Assert.Equal(1000f, VariablesGlobales.tiempo_rally);
    }
}
