/*
 * Drives the main menu scene. It labels and dims the menu buttons from saved championship progress
 * and the game version, then turns screen touches into scene changes. Update works in two passes:
 * it records which button a touch began on, and acts only once no finger remains on the screen, so
 * a choice takes effect on release. Every navigation except exit goes through the CargarEscena
 * coroutine, which plays the button sound, shows the loading object and waits for the clip before
 * loading. Championship buttons read the PlayerPrefs keys Estado_Mundial and
 * BotonContinuarMundialActivado and are gated by VariablesGlobales.version.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class EscenaMenuInicio : MonoBehaviour
{
    /// <summary>
    /// Each pressed flag is set in the first pass of Update when a touch begins over its button,
    /// and read in the second pass once all touches end; none is cleared again in this class.
    /// </summary>
    private bool boton_prueba_crono_pulsado = false;
    private bool boton_prueba_drift_pulsado = false;
    private bool boton_nuevo_mundial_pulsado = false;
    private bool boton_continuar_mundial_pulsado = false;
    private bool boton_clasificacion_mundial_pulsado = false;
    private bool boton_salir_pulsado = false;
    private bool boton_ranking_prueba_crono_pulsado = false;
    private bool boton_ranking_prueba_drift_pulsado = false;
    private bool boton_modo_drifting_pulsado = false;
    private bool boton_ranking_modo_drifting_pulsado = false;
    private bool boton_configuracion_parrilla_pulsado = false;
    private bool boton_reglajes_caja_cambios_pulsado = false;
    private bool boton_logros_pulsado = false;
    private bool boton_opciones_pulsado = false;
    private bool boton_app_store_pulsado = false;
    private bool boton_google_play_pulsado = false;

    //Variables para conectar los GUITexture del editor
    public GUITexture boton_nuevo_mundial;       //Texture de dicho boton
    public GUITexture boton_continuar_mundial;   //Texture de dicho boton
    public GUITexture boton_clasificacion_mundial;     //Texture de dicho boton
    public GUITexture boton_prueba_crono;
    public GUITexture boton_ranking_prueba_crono;
    public GUITexture boton_prueba_drift;
    public GUITexture boton_ranking_prueba_drift;
    public GUITexture boton_configuracion_parrilla;
    public GUITexture boton_reglajes_caja_cambios;
    public GUITexture boton_salir;                //Texture de dicho boton

    //Variables para conectar los GUIText del editor
    //Mundial de rallyes
    public GUIText guitext_boton_nuevo_mundial;
    public GUIText guitext_boton_continuar_mundial;
    public GUIText guitext_boton_clasificacion_mundial;
    public GUIText guitext_boton_prueba_crono;
    public GUIText guitext_boton_ranking_prueba_crono;
    public GUIText guitext_boton_prueba_drift;
    public GUIText guitext_boton_ranking_prueba_drift;
    public GUIText guitext_boton_configuracion_parrilla;
    public GUIText guitext_boton_reglajes_caja_cambios;
    public GUIText guitext_boton_salir;

    public GUIText titulo;

    public GameObject gui_loading;

    /// <summary>
    /// Guard for CargarEscena: it becomes true on the first call and is never reset here, so only
    /// one scene load is started from this menu.
    /// </summary>
    private bool cargando_escena = false;

    /// <summary>
    /// Taken from the AudioSource on this same object in Awake; its clip is both the click sound
    /// and the delay before a scene change.
    /// </summary>
    private AudioSource efecto_sonido_boton; //Opciones boton

    private Vector2 input_position;    //Donde se pulsa en la pantalla  

    /// <summary>
    /// Shown only in the lite version, by AjustarParametrosVersion.
    /// </summary>
    public GameObject letreros_full_version;

    public virtual void Awake()
    {
        VariablesGlobales.reproducir_musica = true;
        // AjustesGUI runs before AjustarParametrosVersion, so in the lite version the later
        // dimming overrides the alpha set from championship state.
        AjustesGUI();

        // CargarEscena waits with WaitForSeconds, which uses scaled time; if timeScale were left
        // at zero that wait would never finish, so the scale is reset to normal here.
        Time.timeScale = 1.0f;

        //3D SOUND AUDIO
        //Volvemos a activar el volumen general de la escena en el caso de que haya sido modificado en la pantalla de opciones
        AudioListener.volume = 1.0f;

        //Asignamos los Texture Audio
        efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));

        AjustarParametrosVersion();

    }


    /// <summary>
    /// Touches are recorded only in the phase they begin; moving or lifting a finger sets nothing.
    /// For each touch, the else-if chain picks the first button in this order whose area contains
    /// the point.
    /// </summary>
    public virtual void Update()
    {        
        //1ª pasada --> Controlo si se han tocado los botones del menú
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                input_position = Input.GetTouch(i).position;

                if (boton_prueba_crono.HitTest(input_position))
                {
                    boton_prueba_crono_pulsado = true;
                }
                else if (boton_prueba_drift.HitTest(input_position))
                {
                    boton_prueba_drift_pulsado = true;
                }
                else if (boton_ranking_prueba_crono.HitTest(input_position))
                {
                    boton_ranking_prueba_crono_pulsado = true;
                }
                else if (boton_ranking_prueba_drift.HitTest(input_position))
                {
                    boton_ranking_prueba_drift_pulsado = true;
                }
                else if (boton_nuevo_mundial.HitTest(input_position) && (VariablesGlobales.version == "Version_COMPLETA"))
                {
                    // Championship buttons react only when version is exactly Version_COMPLETA;
                    // otherwise a touch on them falls through to the later checks.
                    boton_nuevo_mundial_pulsado = true;
                }
                else if (boton_continuar_mundial.HitTest(input_position) && (VariablesGlobales.version == "Version_COMPLETA"))
                {
                    // Continue is accepted only when BotonContinuarMundialActivado was saved as 1;
                    // with the default of 0 the touch is ignored.
                    if (PlayerPrefs.GetInt("BotonContinuarMundialActivado", 0) == 1)
                        boton_continuar_mundial_pulsado = true;
                }
                else if (boton_clasificacion_mundial.HitTest(input_position) && (VariablesGlobales.version == "Version_COMPLETA"))
                {
                    // Standings open when a championship has started and continue is enabled, or
                    // whenever Estado_Mundial is 2. For example, Estado_Mundial 1 with the
                    // continue flag 0 gives false or false, so nothing happens.
                    if (((PlayerPrefs.GetInt("Estado_Mundial", 0) > 0) && (PlayerPrefs.GetInt("BotonContinuarMundialActivado", 0) == 1)) ||
                        (PlayerPrefs.GetInt("Estado_Mundial", 0) == 2))
                        boton_clasificacion_mundial_pulsado = true;
                }
                else if (boton_salir.HitTest(input_position) && (boton_salir.gameObject.activeSelf))
                {
                    // Exit also requires its game object to be active in itself, so deactivating
                    // it in the scene turns this button off.
                    boton_salir_pulsado = true;
                }
                else if (boton_configuracion_parrilla.HitTest(input_position))
                {
                    boton_configuracion_parrilla_pulsado = true;
                }
                else if (boton_reglajes_caja_cambios.HitTest(input_position))
                {
                    boton_reglajes_caja_cambios_pulsado = true;
                }
            }
        }

        //2ª pasada --> Comproeba si se han tocado los botones    
        if (Input.touchCount == 0)//Si han dejado de tocar el botón
        {
            // Runs only in a frame with no touches at all. When several flags are set, the first
            // in this order wins. Because flags stay set, later touchless frames start
            // CargarEscena again, and the cargando_escena guard makes those extra calls do
            // nothing.
            if (boton_prueba_crono_pulsado == true)
            {
                // The same car selection scene is loaded for time trial, drift and championship;
                // only modo_juego differs between them.
                VariablesGlobales.modo_juego = "RALLY_CRONO";
                StartCoroutine(CargarEscena("ESCENA_SELECCION_COCHE"));
            }
            else if (boton_prueba_drift_pulsado == true)
            {
                VariablesGlobales.modo_juego = "RALLY_DRIFT";
                StartCoroutine(CargarEscena("ESCENA_SELECCION_COCHE"));
            }
            else if (boton_ranking_prueba_crono_pulsado == true)
            {
                StartCoroutine(CargarEscena("ESCENA_SELECCION_RANKING_PRUEBA_CRONOMETRADA"));
            }
            else if (boton_ranking_prueba_drift_pulsado == true)
            {
                StartCoroutine(CargarEscena("ESCENA_SELECCION_RANKING_PRUEBA_DRIFTING"));
            }
            else if (boton_nuevo_mundial_pulsado == true)
            {
                // A new championship starts directly only when Estado_Mundial is 0; with any other
                // value the player is sent to the alert scene, and nothing is reset here.
                if (PlayerPrefs.GetInt("Estado_Mundial", 0) == 0)
                {
                    VariablesGlobales.modo_juego = "RALLY_WC";
                    VariablesGlobales.ReiniciarCampeonato();
                    StartCoroutine(CargarEscena("ESCENA_SELECCION_COCHE"));
                }
                else
                    StartCoroutine(CargarEscena("ESCENA_ALERTA_BORRAR_DATOS"));
            }
            else if (boton_continuar_mundial_pulsado == true)
            {
                VariablesGlobales.modo_juego = "RALLY_WC";
                StartCoroutine(CargarEscena("ESCENA_SELECCION_COCHE"));
            }
            else if (boton_clasificacion_mundial_pulsado == true)
            {
                StartCoroutine(CargarEscena("ESCENA_LISTADO_CLASIFICACION"));
            }
            else if (boton_salir_pulsado == true)
            {
                // Quits at once, without the click sound or the loading object that CargarEscena
                // shows.
                Application.Quit();
            }
            else if (boton_configuracion_parrilla_pulsado == true)
            {
                StartCoroutine(CargarEscena("ESCENA_CONFIGURACION_PARRILLA"));
            }
            else if (boton_reglajes_caja_cambios_pulsado == true)
            {
                StartCoroutine(CargarEscena("ESCENA_REGLAJES_CAJA_CAMBIOS"));
            }
        }

    }


    public virtual void AjustesGUI()
    {
        titulo.text = TextoJuego.titulo_menu_principal;


        // With Estado_Mundial at 0, both captions drop to alpha 0.3 and their
        // IluminacionPeriodicaGUIText components are disabled. A state of 1 with the continue flag
        // at 0, or any other value, matches no branch and leaves both captions' alpha unchanged.
        if (PlayerPrefs.GetInt("Estado_Mundial", 0) == 0)//Estado = 0 --> No hay ninguna carrera empezada
        {
            Color color = guitext_boton_clasificacion_mundial.color;
            color.a = 0.3f;
            guitext_boton_clasificacion_mundial.color = color;
            color = guitext_boton_continuar_mundial.color;
            color.a = 0.3f;
            guitext_boton_continuar_mundial.color = color;

            guitext_boton_clasificacion_mundial.gameObject.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
            guitext_boton_continuar_mundial.gameObject.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
        }
        else if ((PlayerPrefs.GetInt("Estado_Mundial", 0) == 1) && (PlayerPrefs.GetInt("BotonContinuarMundialActivado", 0) == 1)) //Estado = 1 --> Iniciada campaña campeonato y BotonContinuarMundialActivado = 1
        {
            Color color = guitext_boton_clasificacion_mundial.color;
            color.a = 1f;
            guitext_boton_clasificacion_mundial.color = color;
            color = guitext_boton_continuar_mundial.color;
            color.a = 1f;
            guitext_boton_continuar_mundial.color = color;
        }
        else if (PlayerPrefs.GetInt("Estado_Mundial", 0) == 2)//Estado = 2 --> Campaña Finalizada
        {
            // Finished championship: standings stay fully opaque, while continue is dimmed and its
            // IluminacionPeriodicaGUIText disabled, matching the hit rules in Update.
            Color color = guitext_boton_clasificacion_mundial.color;
            color.a = 1.0f;
            guitext_boton_clasificacion_mundial.color = color;
            color = guitext_boton_continuar_mundial.color;
            color.a = 0.3f;
            guitext_boton_continuar_mundial.color = color;

            guitext_boton_continuar_mundial.gameObject.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
        }

        // Captions come from TextoJuego and are assigned on every Awake, whatever the championship
        // state.
        guitext_boton_prueba_crono.text = TextoJuego.boton_pruebas_libres_cronometradas;
        guitext_boton_prueba_drift.text = TextoJuego.boton_pruebas_drifting;
        guitext_boton_ranking_prueba_crono.text = TextoJuego.boton_ranking_pruebas_libres_cronometradas;
        guitext_boton_ranking_prueba_drift.text = TextoJuego.boton_ranking_pruebas_drifting;

        guitext_boton_nuevo_mundial.text = TextoJuego.boton_nuevo_campeonato_de_rally;
        guitext_boton_clasificacion_mundial.text = TextoJuego.boton_clasificacion_campeonato_de_rally;
        guitext_boton_continuar_mundial.text = TextoJuego.boton_continuar_campeonato_de_rally;
        guitext_boton_salir.text = TextoJuego.boton_salir;


        guitext_boton_configuracion_parrilla.text = TextoJuego.boton_configuracion_parrilla;
        guitext_boton_reglajes_caja_cambios.text = TextoJuego.boton_reglajes_caja_cambios;
    }



    //LITE --> NO disponemos de campeonato mundial
    public virtual void AjustarParametrosVersion()
    {
        // Only the exact string Version_LITE triggers this. The hit tests in Update instead
        // require exactly Version_COMPLETA, so any third value leaves the buttons bright but
        // unresponsive.
        if (VariablesGlobales.version == "Version_LITE")
        {
            letreros_full_version.SetActive(true);

            Color color = guitext_boton_nuevo_mundial.color;
            color.a = 0.3f;
            guitext_boton_nuevo_mundial.color = color;
            color = guitext_boton_continuar_mundial.color;
            color.a = 0.3f;
            guitext_boton_continuar_mundial.color = color;
            color = guitext_boton_clasificacion_mundial.color;
            color.a = 0.3f;
            guitext_boton_clasificacion_mundial.color = color;

            guitext_boton_nuevo_mundial.gameObject.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
            guitext_boton_continuar_mundial.gameObject.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
            guitext_boton_clasificacion_mundial.gameObject.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
        }

    }



    //CargarEscena
    public virtual IEnumerator CargarEscena(string escena)
    {
        // Starting the coroutine again in the same or later frames has no effect; only the first
        // call passes this check.
        if (!cargando_escena)
        {
            cargando_escena = true;

            //Nos aseguramos de que se reproduzca el efecto sonoro correctamente y que espere para cambiar de escena
            efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

            // The loading object appears at once, while the click sound is still playing.
            gui_loading.gameObject.SetActive(true);

            //Cargamos escena
            yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
            // The load starts after a wait equal to the clip length; for example, a 0.4 second
            // click delays the scene change by 0.4 seconds.
            Application.LoadLevel(escena);
        }

    }


    public virtual void Main() { }


}
