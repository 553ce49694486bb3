/*
 * Shows an online leaderboard of timed-trial results for the current circuit and returns to the
 * ranking selection scene when its button is tapped. Start launches a coroutine that posts the
 * circuit name to a score server and splits the reply into flat name, time and car triplets. OnGUI
 * draws those triplets every frame as a scrolling four-column table. Update scrolls the table by
 * finger drag and records a press on the menu button. The scene change waits for all touches to
 * lift and for the button sound to finish.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class EscenaListadoTiemposPruebaCronometrada : MonoBehaviour
{
    public GUITexture boton_menu_rankings;

    public GUIText guitext_boton_menu_rankings;

    public GUIText titulo;

    public GUISkin MiSkinTABLA;

    public GUISkin MiSkinTABLACABECERA;

    private float AnchoFila;

    private Vector2 posicion_scroll;

    private float posicion_anterior_y;

    /// <summary>
    /// Flat reply from the server, read in groups of three: name, time, car. It stays null until
    /// the download finishes.
    /// </summary>
    private Array received_data;

    /// <summary>
    /// Number of complete triplets in received_data. It is 0 until the reply arrives, so OnGUI
    /// draws only the header before then.
    /// </summary>
    private int NumeroScores;

    private bool boton_menu_rankings_pulsado;

    private AudioSource efecto_sonido_boton;

    /// <summary>
    /// Set by the first CargarEscena run so that repeated calls cannot start a second load.
    /// </summary>
    private bool cargando_escena;

    private Vector2 input_position;

    public EscenaListadoTiemposPruebaCronometrada()
    {
    }

    public virtual void Awake()
    {
        // Skin sizes and column width are set here, before the first OnGUI call uses them.
        EstablecerParametrosOnGUI();
        AjustarGUI();
        efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
    }

    public virtual void Start()
    {
        // The circuit name passed here picks which leaderboard the server returns.
        StartCoroutine(show_highscore(VariablesGlobales.GetCircuitoTextoBBDD()));
    }

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Began)
                posicion_anterior_y = 0;
            else
                if (touch.phase == TouchPhase.Ended)
                posicion_anterior_y = 0;
            else
                if (touch.phase == TouchPhase.Moved)
            {
                posicion_anterior_y = touch.deltaPosition.y;
                // Dragging adds twice the finger's vertical movement to the scroll offset. A
                // 10-pixel drag moves the table by 20.
                posicion_scroll.y = posicion_scroll.y + touch.deltaPosition.y * 2;
            }
        }
        // A press is recorded only on the frame a touch begins over the button. Touches that start
        // elsewhere and slide onto it do not count.
        for (int i = 0; i < Input.touchCount; i++)
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                input_position = Input.GetTouch(i).position;
                if (boton_menu_rankings.HitTest(input_position))
                     boton_menu_rankings_pulsado = true;
            }
        // The flag is never cleared, so this runs every frame after release. Only the first call
        // does anything, because of the cargando_escena guard.
        if (Input.touchCount == 0 && boton_menu_rankings_pulsado)
            StartCoroutine(CargarEscena("ESCENA_SELECCION_RANKING_PRUEBA_CRONOMETRADA"));
    }

    public virtual void OnGUI()
    {
        // The table fills 90% of the width starting 5% from the left. On a 1280-wide screen the
        // four columns of 272.3 pixels total about 1089, inside the 1152-pixel area.
        GUILayout.BeginArea(new Rect(Screen.width * 0.05f, Screen.height * 0.15f, Screen.width * 0.9f, Screen.height * 0.6f));
        posicion_scroll = GUILayout.BeginScrollView(posicion_scroll, new GUILayoutOption[] { GUILayout.Width(Screen.width * 0.9f), GUILayout.Height(Screen.height * 0.6f) });
        GUILayout.BeginHorizontal(new GUILayoutOption[0]);
        GUI.skin = MiSkinTABLACABECERA;
        GUILayout.Label(TextoJuego.posicion, new GUILayoutOption[] { GUILayout.Width(AnchoFila) });
        GUILayout.Label(TextoJuego.nombre, new GUILayoutOption[] { GUILayout.Width(AnchoFila) });
        GUILayout.Label(TextoJuego.tiempo_vuelta, new GUILayoutOption[] { GUILayout.Width(AnchoFila) });
        GUILayout.Label(TextoJuego.modelo_monoplaza, new GUILayoutOption[] { GUILayout.Width(AnchoFila) });
        GUILayout.EndHorizontal();
        GUI.skin = MiSkinTABLA;
        for (int i = 0; i < NumeroScores; i++)
        {
            // Row i reads elements 3i, 3i+1 and 3i+2. Row 0 uses 0–2 and row 1 uses 3–5.
            string nombre = (string)received_data[i * 3];
            string tiempo = (string)received_data[i * 3 + 1];
            string coche = (string)received_data[i * 3 + 2];
            GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            GUILayout.Label("" + (i + 1), new GUILayoutOption[] { GUILayout.Width(AnchoFila) });
            GUILayout.Label(nombre, new GUILayoutOption[] { GUILayout.Width(AnchoFila) });
            GUILayout.Label(tiempo, new GUILayoutOption[] { GUILayout.Width(AnchoFila) });
            GUILayout.Label(coche, new GUILayoutOption[] { GUILayout.Width(AnchoFila) });
            GUILayout.EndHorizontal();
        }
        GUILayout.EndScrollView();
        GUILayout.EndArea();
    }

    public virtual System.Collections.IEnumerator show_highscore(string Circuito)
    {
        WWWForm form = new WWWForm();
        form.AddField("action", "show_highscore");
        form.AddField("circuito", Circuito);
        string address = "http://www.rallyscores.example/Unity3D/HighScoreRally.php";
        WWW www = new WWW(address, form);
        yield return www;
        // A reply of "a</next>b</next>c</next>" splits into four pieces, with the last one empty.
        // (4 − 1) / 3 gives one row. An empty reply gives one piece and zero rows.
        received_data = (Array)Regex.Split(www.text, "</next>");
        NumeroScores = (received_data.length - 1) / 3;
    }

    public virtual void EstablecerParametrosOnGUI()
    {
        // A 1280-wide screen gives columns of 272.3 pixels and a font size of 25. The integer
        // division drops the fraction.
        AnchoFila = Screen.width / 4.7f;
        MiSkinTABLA.label.margin.top = Screen.width / 100;
        MiSkinTABLA.label.margin.right = Screen.width / 200;
        MiSkinTABLA.label.alignment = TextAnchor.MiddleCenter;
        MiSkinTABLACABECERA.label.fontSize = Screen.width / 50;
        MiSkinTABLACABECERA.label.margin.right = Screen.width / 200;
        MiSkinTABLA.label.fontSize = Screen.width / 50;
    }

    public virtual void AjustarGUI()
    {
        titulo.text = TextoJuego.ranking_prueba_crono + ": " + VariablesGlobales.GetCircuitoTextoEscenas();
        guitext_boton_menu_rankings.text = TextoJuego.boton_ranking_pruebas_libres_cronometradas;
    }

    public virtual System.Collections.IEnumerator CargarEscena(string escena)
    {
        if (!cargando_escena)
        {
            cargando_escena = true;
            efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
            // The scene load is held back for the clip's length so the click sound is not cut off.
            yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
            Application.LoadLevel(escena);
        }
    }

    public virtual void Main()
    {
    }
}
