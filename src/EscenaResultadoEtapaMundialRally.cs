/*
 * Shows the results of a championship rally stage: time, finishing position, experience gained, a
 * trophy image and a table of every driver's time. Awake formats the stage time, sums each
 * driver's stored points over all circuits and, when the stored championship state is 2, counts a
 * title win if the player has the highest total. Start awards experience for the finishing
 * position and fills the labels. Update turns button presses into actions once every finger is
 * lifted: open the standings, open the leaderboard, upload the time, or continue the championship
 * if that button is enabled.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class EscenaResultadoEtapaMundialRally : MonoBehaviour
{
    public GUITexture boton_continuar_mundial;

    public GUITexture boton_subir_score;

    public GUITexture boton_ver_clasificacion;

    public GUITexture boton_ver_ranking;

    public GUIText guitext_boton_continuar_mundial;

    public GUIText guitext_boton_subir_score;

    public GUIText guitext_boton_ver_clasificacion;

    public GUIText guitext_boton_ver_ranking;

    public GUIText guitext_descalificado;

    public GUIText guitext_descalificado_2;

    public GUIText guitext_texto_etapa_mundial;

    public GUIText guitext_texto_experiencia_conseguida;

    public GUIText guitext_texto_experiencia_total;

    public GUIText guitext_texto_info_server;

    public GUIText guitext_texto_posicion;

    public GUIText guitext_texto_tiempo_etapa_mundial;

    public GUIText guitext_titulo;

    public GUIText guitext_valor_etapa_mundial;

    public GUIText guitext_valor_experiencia_conseguida;

    public GUIText guitext_valor_experiencia_total;

    public GUIText guitext_valor_posicion;

    public GUIText guitext_valor_tiempo_etapa_mundial;

    private int experiencia_conseguida;

    private int experiencia_total;

    private bool boton_continuar_mundial_pulsado;

    private bool boton_subir_score_pulsado;

    private bool boton_ver_clasificacion_pulsado;

    private bool boton_ver_ranking_pulsado;

    private string texto_tiempo_etapa_mundial;

    public Texture2D copa_bronce;

    public Texture2D copa_oro;

    public Texture2D copa_plata;

    public Texture2D copa_vacia;

    public GUITexture guitexture_fondo_copa;

    /// <summary>
    /// Points per driver per circuit: 12 drivers by 24 circuits, loaded from PlayerPrefs.
    /// </summary>
    private int[,] matriz_puntuaciones;

    /// <summary>
    /// Sum of each driver's points across all 24 circuits, indexed like array_pilotos. Index 0 is
    /// the player.
    /// </summary>
    private int[] array_puntuaciones_totales;

    /// <summary>
    /// Copy of the totals that gets sorted in place, so the unsorted totals keep their driver
    /// order.
    /// </summary>
    private Array array_puntos_totales;

    /// <summary>
    /// Twelve display names. Index 0 is the player's stored name; the other eleven come from
    /// PlayerPrefs and fall back to fixed default names.
    /// </summary>
    private string[] array_pilotos;

    private AudioSource efecto_sonido_boton;

    private bool cargando_escena;

    private Vector2 input_position;

    public GUISkin mi_skin_tabla;

    public GUISkin mi_skin_tabla_cabecera;

    private float ancho_fila;

    private Vector2 posicion_scroll;

    public EscenaResultadoEtapaMundialRally()
    {
    }

    public virtual void Awake()
    {
        EstablecerParametrosOnGUI();
        // The formatted time is kept as a string because it is both displayed and sent as the
        // score on upload.
        texto_tiempo_etapa_mundial = FormatearTiempo(VariablesGlobales.tiempo_rally);
        guitext_valor_tiempo_etapa_mundial.text = texto_tiempo_etapa_mundial;
        efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
        // Rank-2 int array sized 12 by 24 to match the loops in CalcularPuntuacionTotal.
        matriz_puntuaciones = (int[,])System.Array.CreateInstance(typeof(int), new int[] { 12, 24 });
        array_puntuaciones_totales = (int[])new Array(12).ToBuiltin(typeof(int));
        array_puntos_totales = new Array(12);
        // The totals must be computed before the championship check below compares them.
        CalcularPuntuacionTotal();
        if (PlayerPrefs.GetInt("Estado_Mundial", 0) == 2)
        {
            for (int i = 0; i < 12; i++)
                array_puntos_totales[i] = array_puntuaciones_totales[i];
            array_puntos_totales.Sort();
            // After the ascending sort, index 11 holds the highest total. The player's title
            // counter goes up when their total equals it, so a shared top total also counts. With
            // totals 40 for the player and 38 as the best rival, 40 is at index 11 and the counter
            // increases.
            if ((int)array_puntos_totales[11] == array_puntuaciones_totales[0])
                PlayerPrefs.SetInt("CampeonatosGanados", PlayerPrefs.GetInt("CampeonatosGanados") + 1);
        }
        array_pilotos = (string[])new Array(new object[] { PlayerPrefs.GetString("NombrePiloto", string.Empty), PlayerPrefs.GetString("NombrePilotoIA_1", "NITRO"), PlayerPrefs.GetString("NombrePilotoIA_2", "TURBO"), PlayerPrefs.GetString("NombrePilotoIA_3", "XXX"), PlayerPrefs.GetString("NombrePilotoIA_4", "TORQUE"), PlayerPrefs.GetString("NombrePilotoIA_5", "JASON"), PlayerPrefs.GetString("NombrePilotoIA_6", "CLINT"), PlayerPrefs.GetString("NombrePilotoIA_7", "MARCUS"), PlayerPrefs.GetString("NombrePilotoIA_8", "MAC"), PlayerPrefs.GetString("NombrePilotoIA_9", "MELLOW"), PlayerPrefs.GetString("NombrePilotoIA_10", "BRUCE"), PlayerPrefs.GetString("NombrePilotoIA_11", "DONOBAN") }).ToBuiltin(typeof(string));
    }

    public virtual void Start()
    {
        // Experience must be set before it is added to the stored total, and both must be set
        // before AjustarGUI writes them to the labels.
        EstablecerExperienciaConseguida();
        EstablecerExperienciaTotal();
        AjustarGUI();
    }

    public virtual void Update()
    {
        // Buttons are checked in order: standings, ranking, upload, continue. A touch that hits
        // more than one sets only the first flag.
        for (int i = 0; i < Input.touchCount; i++)
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                input_position = Input.GetTouch(i).position;
                if (boton_ver_clasificacion.HitTest(input_position))
                     boton_ver_clasificacion_pulsado = true;
                else
                    if (boton_ver_ranking.HitTest(input_position))
                         boton_ver_ranking_pulsado = true;
                else
                    if (boton_subir_score.HitTest(input_position))
                         boton_subir_score_pulsado = true;
                else
                    if (boton_continuar_mundial.HitTest(input_position) && PlayerPrefs.GetInt("BotonContinuarMundialActivado", 0) == 1)
                         boton_continuar_mundial_pulsado = true;
            }
        // Actions run only when no finger is on the screen, and only the first set flag in this
        // order is handled.
        if (Input.touchCount == 0)
            if (boton_ver_clasificacion_pulsado)
                StartCoroutine(CargarEscena("ESCENA_LISTADO_CLASIFICACION"));
            else
                if (boton_ver_ranking_pulsado)
                    StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
            else
                if (boton_subir_score_pulsado)
                {
                    // The upload flag is cleared so the upload starts just once. The button and
                    // its text are then deactivated so it cannot be pressed again.
                    boton_subir_score_pulsado = false;
                    StartCoroutine(submit_highscore(PlayerPrefs.GetString("NombrePiloto"), texto_tiempo_etapa_mundial, VariablesGlobales.GetCircuitoTextoBBDD(), VariablesGlobales.nombre_coche_seleccionado[VariablesGlobales.coche_seleccionado]));
                    boton_subir_score.gameObject.SetActive(false);
                    guitext_boton_subir_score.gameObject.SetActive(false);
                    Rect inset_boton_subir_score = boton_subir_score.guiTexture.pixelInset;
                    // The button's pixel inset is moved to x = Screen.width, putting its left edge
                    // at the right edge of the screen.
                    inset_boton_subir_score.x = Screen.width;
                    boton_subir_score.guiTexture.pixelInset = inset_boton_subir_score;
                }
            else
                if (boton_continuar_mundial_pulsado)
                {
                    // The game mode is set before the car selection scene loads so that scene can
                    // read it.
                    VariablesGlobales.modo_juego = "RALLY_WC";
                    StartCoroutine(CargarEscena("ESCENA_SELECCION_COCHE"));
                }
    }

    public virtual void OnGUI()
    {
        GUILayout.BeginArea(new Rect(Screen.width * 0.7f, Screen.height * 0.15f, Screen.width * 0.7f, Screen.height * 0.6f));
        posicion_scroll = GUILayout.BeginScrollView(posicion_scroll, new GUILayoutOption[] { GUILayout.Width(Screen.width * 0.9f), GUILayout.Height(Screen.height * 0.6f) });
        GUILayout.BeginHorizontal(new GUILayoutOption[0]);
        GUI.skin = mi_skin_tabla_cabecera;
        GUILayout.Label("PILOT", new GUILayoutOption[] { GUILayout.Width(ancho_fila) });
        GUILayout.Label("TIEMPOS", new GUILayoutOption[] { GUILayout.Width(ancho_fila) });
        GUILayout.EndHorizontal();
        GUI.skin = mi_skin_tabla;
        // Twelve rows, one per driver, pairing array_pilotos[i] with that driver's stored time.
        for (int i = 0; i < 12; i++)
        {
            GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            GUILayout.Label(array_pilotos[i], new GUILayoutOption[] { GUILayout.Width(ancho_fila) });
            GUILayout.Label(FormatearTiempo(VariablesGlobales.array_tiempos_players[i]), new GUILayoutOption[] { GUILayout.Width(ancho_fila) });
            GUILayout.EndHorizontal();
        }
        GUILayout.EndScrollView();
        GUILayout.EndArea();
    }

    public virtual void EstablecerParametrosOnGUI()
    {
        // A 1280-wide screen gives 128-pixel columns, a font size of 18 and 4-pixel margins. Each
        // value comes from integer division except the column width.
        ancho_fila = (float)Screen.width / 10;
        mi_skin_tabla.label.fontSize = Screen.width / 70;
        mi_skin_tabla.label.margin.top = Screen.width / 300;
        mi_skin_tabla.label.margin.right = Screen.width / 300;
        mi_skin_tabla_cabecera.label.fontSize = Screen.width / 70;
        mi_skin_tabla_cabecera.label.margin.right = Screen.width / 300;
    }

    public virtual void EstablecerExperienciaConseguida()
    {
        // Position 1 gives 100, 2 gives 50, 3 gives 25 and anything above 3 gives 5. A position of
        // 0 or less leaves the field at its default of 0.
        if (VariablesGlobales.posicion_player_ultima_carrera == 1)
            experiencia_conseguida = 100;
        else
            if (VariablesGlobales.posicion_player_ultima_carrera == 2)
                experiencia_conseguida = 50;
        else
            if (VariablesGlobales.posicion_player_ultima_carrera == 3)
                experiencia_conseguida = 25;
        else
            if (VariablesGlobales.posicion_player_ultima_carrera > 3)
                experiencia_conseguida = 5;
    }

    public virtual void EstablecerExperienciaTotal()
    {
        // Adds this stage's experience to the saved running total, then reads the total back for
        // display. Every time this scene starts, the award is added again.
        PlayerPrefs.SetInt("EXP", PlayerPrefs.GetInt("EXP", 0) + experiencia_conseguida);
        experiencia_total = PlayerPrefs.GetInt("EXP", 0);
    }

    public virtual System.Collections.IEnumerator submit_highscore(string player_name, string player_score, string etapa, string coche)
    {
        WWWForm form = new WWWForm();
        form.AddField("action", "submit_highscore");
        form.AddField("name", player_name);
        form.AddField("score", player_score);
        form.AddField("circuito", etapa);
        form.AddField("coche", coche);

        // The status text is shown as "connecting" before the request and is replaced once the
        // request ends.
        guitext_texto_info_server.gameObject.SetActive(true);
        guitext_texto_info_server.text = TextoJuego.conectando;
        string url = "http://www.rallyscores.example/Unity3D/HighScoreRally.php";

        WWW w = new WWW(url, form);
        yield return w;

        // Shows the received-data message on success, or the error text from the request.
        guitext_texto_info_server.text = string.IsNullOrEmpty(w.error) ? TextoJuego.datos_recibidos : w.error;
    }

    public virtual void AjustarGUI()
    {
        guitext_titulo.text = TextoJuego.campeonato_de_rally_extremo + ": " + VariablesGlobales.GetCircuitoTextoEscenas();
        guitext_descalificado.text = TextoJuego.descalificado_1;
        guitext_descalificado_2.text = TextoJuego.descalificado_2;
        guitext_texto_experiencia_conseguida.text = TextoJuego.experiencia_ganada + ": ";
        guitext_texto_experiencia_total.text = TextoJuego.experiencia_total + ": ";
        guitext_texto_posicion.text = TextoJuego.posicion + ": ";
        guitext_texto_tiempo_etapa_mundial.text = TextoJuego.tiempo + ": ";
        guitext_texto_etapa_mundial.text = TextoJuego.etapa + ": ";
        guitext_valor_experiencia_conseguida.text = experiencia_conseguida.ToString();
        guitext_valor_experiencia_total.text = experiencia_total.ToString();
        guitext_valor_posicion.text = VariablesGlobales.posicion_player_ultima_carrera.ToString();
        guitext_valor_etapa_mundial.text = VariablesGlobales.GetCircuitoTextoEscenas();
        // Gold, silver and bronze cups for places 1 to 3. Any other position shows the empty cup.
        if (VariablesGlobales.posicion_player_ultima_carrera == 1)
            guitexture_fondo_copa.texture = copa_oro;
        else
            if (VariablesGlobales.posicion_player_ultima_carrera == 2)
            guitexture_fondo_copa.texture = copa_plata;
        else
            if (VariablesGlobales.posicion_player_ultima_carrera == 3)
            guitexture_fondo_copa.texture = copa_bronce;
        else
            guitexture_fondo_copa.texture = copa_vacia;
        guitext_boton_ver_clasificacion.text = TextoJuego.boton_clasificacion_campeonato_de_rally;
        guitext_boton_ver_ranking.text = TextoJuego.boton_ver_ranking + ": " + VariablesGlobales.GetCircuitoTextoEscenas();
        guitext_boton_subir_score.text = TextoJuego.boton_subir_puntuacion_ranking;
        // The continue button's alpha matches the flag Update checks: full opacity when it is 1,
        // otherwise 0.3 with the periodic highlight component disabled.
        if (PlayerPrefs.GetInt("BotonContinuarMundialActivado", 0) == 1)
        {
            Color color = guitext_boton_continuar_mundial.color;
            color.a = 1;
            guitext_boton_continuar_mundial.color = color;
        }
        else
        {
            Color color = guitext_boton_continuar_mundial.color;
            color.a = 0.3f;
            guitext_boton_continuar_mundial.color = color;
            ((IluminacionPeriodicaGUIText)
            guitext_boton_continuar_mundial.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
        }
        guitext_boton_continuar_mundial.text = TextoJuego.boton_continuar_campeonato_de_rally;
    }

    public virtual void CalcularPuntuacionTotal()
    {
        string clave = string.Empty;
        for (int i = 0; i < 12; i++)
            for (int j = 0; j < 24; j++)
            {
                clave = "PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + j;
                // A key that was never saved reads as 0, so missing circuits add nothing to a
                // driver's total.
                matriz_puntuaciones[i, j] = PlayerPrefs.GetInt(clave);
                array_puntuaciones_totales[i] = array_puntuaciones_totales[i] + matriz_puntuaciones[i, j];
            }
    }

    public virtual string FormatearTiempo(float t)
    {
        // Splits seconds into minutes, whole seconds and hundredths. For t = 75.5 this gives 1, 15
        // and 50, formatted as "01:15:50".
        int minutos = (int)(t / 60);
        int segundos = (int)(t % 60);
        int centseg = (int)(t * 100 % 100);
        return string.Format("{0:00}:{1:00}:{2:00}", minutos, segundos, centseg);
    }

    public virtual System.Collections.IEnumerator CargarEscena(string escena)
    {
        // Only the first call plays the click and loads the scene. Later calls while the load is
        // pending do nothing.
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
