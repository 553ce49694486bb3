/*
 * Shows the result of a timed trial: the stage name and the finishing time. Tapping a button opens
 * the stage leaderboard or uploads the time to the score server. Awake formats the stored rally
 * time once and keeps the string for both the label and the upload. Update records which button a
 * touch begins on and acts only when every finger is lifted. The upload button removes itself
 * after one use, and its coroutine reports the server's result in a status text.
 */
using System;
using UnityEngine;

[Serializable]
public class EscenaResultadoPruebaCronometrada : MonoBehaviour
{
    public GUITexture boton_ver_ranking;

    public GUITexture boton_subir_score;

    public GUIText guitext_boton_ver_ranking;

    public GUIText guitext_boton_subir_score;

    public GUIText guitext_titulo;

    public GUIText guitext_texto_tiempo_crono;

    public GUIText guitext_texto_etapa_crono;

    public GUIText guitext_texto_info_server;

    public GUIText guitext_valor_tiempo_crono;

    public GUIText guitext_valor_etapa_crono;

    private bool boton_ver_ranking_pulsado;

    private bool boton_subir_score_pulsado;

    private string texto_tiempo_crono;

    private AudioSource efecto_sonido_boton;

    private bool cargando_escena;

    private Vector2 input_position;

    public EscenaResultadoPruebaCronometrada()
    {
    }

    public virtual void Awake()
    {
        // Time scale and volume are reset to 1. WaitForSeconds in CargarEscena uses scaled time,
        // so with a time scale of 0 the scene change would never happen.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // The string must exist before an upload can use it.
        FormatearTiempo();
        efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
    }

    public virtual void Start()
    {
        AjustarGUI();
    }

    public virtual void Update()
    {
        // Only the frame a touch begins counts. The ranking button is checked first, so a touch
        // over both sets only that flag.
        for (int i = 0; i < Input.touchCount; i++)
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                input_position = Input.GetTouch(i).position;
                if (boton_ver_ranking.HitTest(input_position))
                     boton_ver_ranking_pulsado = true;
                else
                    if (boton_subir_score.HitTest(input_position))
                     boton_subir_score_pulsado = true;
            }
        // Actions wait until no finger is on the screen. The ranking flag is never cleared, and
        // the CargarEscena guard makes repeat calls do nothing.
        if (Input.touchCount == 0)
            if (boton_ver_ranking_pulsado)
                StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
            else
                if (boton_subir_score_pulsado)
                {
                    // The flag is cleared and the button hidden, so the time is uploaded only once
                    // per visit to this scene.
                    boton_subir_score_pulsado = false;
                    StartCoroutine(submit_highscore(PlayerPrefs.GetString("NombrePiloto"), texto_tiempo_crono, VariablesGlobales.GetCircuitoTextoBBDD(), VariablesGlobales.nombre_coche_seleccionado[VariablesGlobales.coche_seleccionado]));
                    boton_subir_score.gameObject.SetActive(false);
                    guitext_boton_subir_score.gameObject.SetActive(false);
                    Rect inset_boton_subir_score = boton_subir_score.guiTexture.pixelInset;
                    // The button's pixel inset is moved to x = Screen.width, putting its left edge
                    // at the right screen edge.
                    inset_boton_subir_score.x = Screen.width;
                    boton_subir_score.guiTexture.pixelInset = inset_boton_subir_score;
                }
    }

    public virtual System.Collections.IEnumerator submit_highscore(string player_name, string player_score, string etapa, string coche)
    {
        WWWForm form = new WWWForm();
        form.AddField("action", "submit_highscore");
        form.AddField("name", player_name);
        form.AddField("score", player_score);
        form.AddField("circuito", etapa);
        form.AddField("coche", coche);

        // The status text hidden in AjustarGUI reappears here, showing "connecting" until the
        // request ends.
        guitext_texto_info_server.gameObject.SetActive(true);
        guitext_texto_info_server.text = TextoJuego.conectando;
        string url = "http://www.rallyscores.example/Unity3D/HighScoreRally.php";

        WWW w = new WWW(url, form);
        yield return w;

        // An empty or null error means success, which shows the received-data message. Otherwise
        // the error text itself is shown.
        guitext_texto_info_server.text = string.IsNullOrEmpty(w.error) ? TextoJuego.datos_recibidos : w.error;
    }

    public virtual void AjustarGUI()
    {
        guitext_titulo.text = TextoJuego.resumen_prueba_crono;
        guitext_texto_etapa_crono.text = TextoJuego.etapa + ": ";
        guitext_valor_etapa_crono.text = VariablesGlobales.GetCircuitoTextoEscenas();
        guitext_texto_tiempo_crono.text = TextoJuego.tiempo + ": ";
        // The server status text stays hidden until an upload starts.
        guitext_texto_info_server.gameObject.SetActive(false);
        guitext_boton_ver_ranking.text = TextoJuego.boton_ver_ranking + ": " + VariablesGlobales.GetCircuitoTextoEscenas();
        guitext_boton_subir_score.text = TextoJuego.boton_subir_tiempo_ranking;
    }

    public virtual void FormatearTiempo()
    {
        float tiempo = VariablesGlobales.tiempo_rally;
        int minutos = (int)(tiempo / 60);
        int segundos = (int)(tiempo % 60);
        // For 75.5 seconds: 1 minute, 15 seconds, and 7550 % 100 = 50 hundredths, giving
        // "01:15:50".
        int centseg = (int)(tiempo * 100 % 100);
        texto_tiempo_crono = string.Format("{0:00}:{1:00}:{2:00}", minutos, segundos, centseg);
        guitext_valor_tiempo_crono.text = texto_tiempo_crono;
    }

    public virtual System.Collections.IEnumerator CargarEscena(string escena)
    {
        // The first call sets the flag, plays the click and loads the scene after the clip's
        // length. Any later call does nothing.
        if (!cargando_escena)
        {
            cargando_escena = true;
            efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
            yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
            Application.LoadLevel(escena);
        }
    }

    public virtual void Main()
    {
    }
}
