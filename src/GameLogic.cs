/*
 * Runs one race scene from the start lights to the results scene. It polls GestionarSalida until
 * the start is allowed, then starts the CronometroCarrera and advances it every frame until the
 * race ends. The mode string in VariablesGlobales.modo_juego picks the rules. In RALLY_DRIFT mode
 * it scores drifts into VariablesGlobales.puntuacion_drifting, derives the lap from the static
 * counter, and ends the race when that counter reaches 9; in every other mode a count of 1 ends
 * it. Ending runs FinalCarrera once, which stores the time, shows a message and loads the next
 * scene a few seconds later; in RALLY_WC it also calls PuntuacionesMundial and advances the
 * championship in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class GameLogic : MonoBehaviour
{
    private GUICarrera script_informacion_gui_carrera;

    private GUIModoDrifting script_modo_drifting;

    private CronometroCarrera script_cronometro;

    private GestionarSalida script_gestionar_salida;

    private EfectosCoche script_efectos_coche;

    private CamaraCarSmooth script_camara_exterior;

    private ControlSentidoVehiculo script_control_sentido_vehiculo;

    private ControlCochePlayer script_control_coche_player;

    private PuntuacionesMundial script_puntuaciones_mundial;

    public GameObject musica_escena_drift;

    /// <summary>
    /// Static, so its value outlives a scene load; Awake zeroes it before each race. Update reads
    /// it to pick the lap and to decide when the race ends.
    /// </summary>
    [NonSerialized]
    public static int contador_posicionadores;

    /// <summary>
    /// Set as the first step of FinalCarrera. Once true, Update stops advancing the stopwatch,
    /// stops drift scoring and never starts FinalCarrera again.
    /// </summary>
    private bool final_carrera;

    private int lap;

    private bool vehiculo_driftando_correctamente;

    /// <summary>
    /// Points of the current unbroken drift, compared against the 500, 1000 and 1500 combo
    /// thresholds and reset to 0 when the drift breaks. The global total only receives the
    /// 500-point combo bonuses and the 60-point steps paid after 1500. Each combo flag below makes
    /// its bonus pay once per drift.
    /// </summary>
    private int puntuacion_provisional_drifting;

    private float tiempo_suma;

    private bool combo_1_sumado;

    private bool combo_2_sumado;

    private bool combo_3_sumado;

    private bool crono_iniciado;

    private GameObject player;

    private float tiempo_final_rally;

    public GameLogic()
    {
    }

    public virtual bool GetVehiculoDriftando()
    {
        return this.vehiculo_driftando_correctamente;
    }

    public virtual float GetPuntuacionProvisionalDrifting()
    {
        return this.puntuacion_provisional_drifting;
    }

    public virtual bool GetCombo1Sumado()
    {
        return this.combo_1_sumado;
    }

    public virtual bool GetCombo2Sumado()
    {
        return this.combo_2_sumado;
    }

    public virtual bool GetCombo3Sumado()
    {
        return this.combo_3_sumado;
    }

    public virtual int GetLap()
    {
        return this.lap;
    }

    public virtual bool GetFinalCarrera()
    {
        return this.final_carrera;
    }

    /// <summary>
    /// Resets the VariablesGlobales values that FinalCarrera and drift scoring write, so a race
    /// does not start from the previous race's results.
    /// </summary>
    public virtual void Awake()
    {
        this.script_informacion_gui_carrera = (GUICarrera)this.GetComponent(typeof(GUICarrera));
        this.script_modo_drifting = (GUIModoDrifting)this.GetComponent(typeof(GUIModoDrifting));
        this.script_cronometro = (CronometroCarrera)this.GetComponent(typeof(CronometroCarrera));
        this.script_gestionar_salida = (GestionarSalida)this.GetComponent(typeof(GestionarSalida));
        // Looked up by object name, so the scene needs an object called CamaraExterior; if there
        // is none, Find returns null and this line throws.
        this.script_camara_exterior = (CamaraCarSmooth)GameObject.Find("CamaraExterior").GetComponent(typeof(CamaraCarSmooth));
        this.script_puntuaciones_mundial = (PuntuacionesMundial)this.GetComponent(typeof(PuntuacionesMundial));
        VariablesGlobales.reproducir_musica = false;
        GameLogic.contador_posicionadores = 0;
        VariablesGlobales.tiempo_rally = 1000f;
        VariablesGlobales.puntuacion_drifting = 0;
    }

    public virtual void Start()
    {
        this.player = GameObject.FindGameObjectWithTag("Player");
        this.script_efectos_coche = (EfectosCoche)this.player.GetComponent(typeof(EfectosCoche));
        this.script_control_sentido_vehiculo = (ControlSentidoVehiculo)this.player.GetComponent(typeof(ControlSentidoVehiculo));
        this.script_control_coche_player = (ControlCochePlayer)this.player.GetComponent(typeof(ControlCochePlayer));
        // Outside drift mode the handbrake is switched off and its on-screen control, found by the
        // name ControlFRENO_MANO, is hidden.
        if (VariablesGlobales.modo_juego != "RALLY_DRIFT")
        {
            this.script_control_coche_player.DeshabilitarFrenoDeMano();
            ((GUITexture)GameObject.Find("ControlFRENO_MANO").GetComponent(typeof(GUITexture))).enabled = false;
        }
    }

    public virtual void Update()
    {
        if (VariablesGlobales.modo_juego == "RALLY_DRIFT")
        {
            // If the car stops drifting, is flagged as going the wrong way, or the race has ended,
            // the else branch drops the current combo, but points already added to the global
            // total stay.
            if (this.script_efectos_coche.GetDriftando() && !this.script_control_sentido_vehiculo.GetCocheSentidoContrario() && !this.final_carrera)
            {
                this.vehiculo_driftando_correctamente = true;
                if (!this.combo_3_sumado)
                {
                    // This is the base rate of 30 points per SumaRetardada payout, and it stops
                    // once combo 3 is reached. At 60 fps a payout comes about every 7 frames,
                    // because 7 × 0.0167 s ≈ 0.117 s, which is over 0.1 s.
                    this.puntuacion_provisional_drifting = this.puntuacion_provisional_drifting + this.SumaRetardada(30);
                }

                // The else-if chain tests the thresholds in order and awards at most one per
                // frame. For example, at 1020 points with combo 1 already set, the first test
                // fails and the second awards 500.
                if (this.puntuacion_provisional_drifting >= 500 && !this.combo_1_sumado)
                {
                    this.combo_1_sumado = true;
                    VariablesGlobales.puntuacion_drifting += 500;
                }
                else
                {
                    if (this.puntuacion_provisional_drifting >= 1000 && !this.combo_2_sumado)
                    {
                        this.combo_2_sumado = true;
                        VariablesGlobales.puntuacion_drifting += 500;
                    }
                    else
                    {
                        // Past 1500 the third bonus pays once. After that, each payout adds 60 to
                        // both the global total and the combo score, in place of the 30-point base
                        // rate.
                        if (this.puntuacion_provisional_drifting >= 1500)
                        {
                            if (!this.combo_3_sumado)
                            {
                                VariablesGlobales.puntuacion_drifting += 500;
                            }

                            this.combo_3_sumado = true;
                            // These two calls share tiempo_suma. After one pays and resets it, the
                            // other pays in the same frame only if that frame's deltaTime alone
                            // exceeds 0.1 s.
                            VariablesGlobales.puntuacion_drifting += this.SumaRetardada(60);
                            this.puntuacion_provisional_drifting = this.puntuacion_provisional_drifting + this.SumaRetardada(60);
                        }
                    }
                }
            }
            else
            {
                this.vehiculo_driftando_correctamente = false;
                this.puntuacion_provisional_drifting = 0;
                this.combo_1_sumado = false;
                this.combo_2_sumado = false;
                this.combo_3_sumado = false;
            }

            if (this.script_gestionar_salida.GetSalidaPermitida() && !this.crono_iniciado)
            {
                this.crono_iniciado = true;
                this.script_cronometro.IniciarCronometro();
            }

            if (this.crono_iniciado && !this.final_carrera)
            {
                this.script_cronometro.Cronometro();
            }

            // Three counts per lap: a count of 0–2 gives lap 1, 3–5 gives lap 2, and 6 or more
            // gives lap 3.
            if (GameLogic.contador_posicionadores < 3)
            {
                this.lap = 1;
            }
            else
            {
                if (GameLogic.contador_posicionadores >= 3 && GameLogic.contador_posicionadores < 6)
                {
                    this.lap = 2;
                }
                else
                {
                    this.lap = 3;
                }
            }

            // StartCoroutine runs FinalCarrera up to its first yield immediately. This means
            // final_carrera is already true before the next frame, so the coroutine is started
            // only once.
            if (GameLogic.contador_posicionadores == 9 && !this.final_carrera)
            {
                this.StartCoroutine(this.FinalCarrera(false));
            }
        }
        else
        {
            if (this.script_gestionar_salida.GetSalidaPermitida() && !this.crono_iniciado)
            {
                this.crono_iniciado = true;
                this.script_cronometro.IniciarCronometro();
            }

            if (this.crono_iniciado && !this.final_carrera)
            {
                this.script_cronometro.Cronometro();
            }

            if (GameLogic.contador_posicionadores == 1 && !this.final_carrera)
            {
                this.StartCoroutine(this.FinalCarrera(false));
            }
        }
    }

    /// <summary>
    /// Turns per-frame calls into payouts that do not depend on frame rate. It adds the frame time
    /// and returns valor only once more than 0.1 s has built up, then restarts from 0 and drops any
    /// excess. Otherwise it returns 0.
    /// </summary>
    public virtual int SumaRetardada(int valor)
    {
        this.tiempo_suma += Time.deltaTime;
        if (this.tiempo_suma > 0.1f)
        {
            this.tiempo_suma = 0;
            return valor;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// The branches are checked in order, so disqualification overrides the mode. A mode string
    /// that matches none of the three branches only sets final_carrera.
    /// </summary>
    public virtual System.Collections.IEnumerator FinalCarrera(bool descalificado)
    {
        this.final_carrera = true;
        if (descalificado)
        {
            this.StartCoroutine(this.DesacoplarControlVehiculo(true));
            this.script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.descalificado_1, 2f);
            yield return new WaitForSeconds(4f);
            Application.LoadLevel("MENU_PRINCIPAL");
        }
        else if (VariablesGlobales.modo_juego == "RALLY_WC")
        {
            this.StartCoroutine(this.DesacoplarControlVehiculo(false));
            // tiempo_rally must be stored before EstablecerPuntuaciones, which ranks the player by
            // it. CircuitoActualMundial still holds the current circuit at that call, because it
            // is advanced only after the wait.
            VariablesGlobales.tiempo_rally = this.script_cronometro.TiempoCronoNumerico();
            this.script_informacion_gui_carrera.MostrarNuevoMensaje("Final Rally: " + this.script_cronometro.TiempoCronoTextoExacto(), 2f);
            this.script_puntuaciones_mundial.EstablecerPuntuaciones();
            yield return new WaitForSeconds(5f);
            VariablesGlobales.reproducir_musica = true;
            // After the circuit at index 23, the championship is closed, reset to circuit 0, and
            // the continue option is turned off. Otherwise state 1 is stored and the circuit index
            // goes up by one.
            if (PlayerPrefs.GetInt("CircuitoActualMundial", 0) == 23)
            {
                this.FinalizacionMundial();
                PlayerPrefs.SetInt("BotonContinuarMundialActivado", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Estado_Mundial", 1);
                PlayerPrefs.SetInt("CircuitoActualMundial", PlayerPrefs.GetInt("CircuitoActualMundial", 0) + 1);
                PlayerPrefs.SetInt("BotonContinuarMundialActivado", 1);
            }

            Application.LoadLevel("ESCENA_RESULTADO_ETAPA_RALLY");
        }
        else if (VariablesGlobales.modo_juego == "RALLY_CRONO")
        {
            this.StartCoroutine(this.DesacoplarControlVehiculo(false));
            VariablesGlobales.tiempo_rally = this.script_cronometro.TiempoCronoNumerico();
            this.script_informacion_gui_carrera.MostrarNuevoMensaje("Final Crono: " + this.script_cronometro.TiempoCronoTextoExacto(), 2f);
            yield return new WaitForSeconds(5f);
            VariablesGlobales.reproducir_musica = true;
            Application.LoadLevel("ESCENA_RESULTADO_PRUEBA_CRONOMETRADA");
        }
        else if (VariablesGlobales.modo_juego == "RALLY_DRIFT")
        {
            // Drift mode leaves the car under player control; only final_carrera stops further
            // drift scoring in Update.
            VariablesGlobales.tiempo_rally = this.script_cronometro.TiempoCronoNumerico();
            this.script_informacion_gui_carrera.MostrarNuevoMensaje("Final Drift: " + this.script_cronometro.TiempoCronoTextoExacto() + "\nPoints Drift: " + VariablesGlobales.puntuacion_drifting, 2f);
            this.script_modo_drifting.DesactivarGUITextDrifting();
            yield return new WaitForSeconds(5f);
            VariablesGlobales.reproducir_musica = true;
            Application.LoadLevel("ESCENA_RESULTADO_PRUEBA_DRIFTING");
        }
    }

    /// <summary>
    /// Waits half a second, then detaches the chase camera. When descalificado is false it also
    /// turns off player input and raises drag to 4 so the car slows to a stop by itself.
    /// </summary>
    public virtual System.Collections.IEnumerator DesacoplarControlVehiculo(bool descalificado)
    {
        if (descalificado)
        {
            yield return new WaitForSeconds(0.5f);
            this.script_camara_exterior.SetTarget(null);
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            this.script_camara_exterior.SetTarget(null);
            this.script_control_coche_player.enabled = false;
            this.player.rigidbody.drag = 4f;
        }
    }

    public virtual void FinalizacionMundial()
    {
        PlayerPrefs.SetInt("Estado_Mundial", 2);
        PlayerPrefs.SetInt("CircuitoActualMundial", 0);
    }

    public virtual void Main()
    {
    }
}
