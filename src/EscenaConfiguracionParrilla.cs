/*
 * Screen for editing the names of eleven AI drivers. Start loads each name from the PlayerPrefs
 * keys NombrePilotoIA_1 to NombrePilotoIA_11. OnGUI draws a scrollable list of labelled text
 * fields that write edits straight back into the same array, and Update scrolls that list with a
 * finger drag and watches the save button. When the save button was touched and all fingers lift,
 * short names are padded with dashes, every name is stored back under its key and the main menu is
 * loaded.
 */
using System;
using UnityScript.Lang;

public class EscenaConfiguracionParrilla : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Index i holds driver i + 1, matching the PlayerPrefs key suffix.
    /// </summary>
    private string[] array_nombres_pilotos_ia;
    private float AnchoFila;
    private UnityEngine.Vector2 posicion_scroll;
    private float posicion_anterior_y;
    public UnityEngine.GUISkin mi_skin;
    private int[] array_colores_seleccionados;
    private bool boton_guardar_configuracion_pulsado;
    public UnityEngine.GUITexture boton_guardar_configuracion;
    public UnityEngine.GUIText guitext_boton_guardar_configuracion;
    public UnityEngine.GUIText titulo;
    private UnityEngine.Vector2 input_position;
    public EscenaConfiguracionParrilla() {}
    /// <summary>
    /// Skin sizes are set in Awake, before any OnGUI call draws with mi_skin.
    /// </summary>
    public virtual void Awake()
    {
        EstablecerParametrosOnGUI();
        AjustarGUI();
    }

    public virtual void Start()
    {
        array_colores_seleccionados = ((int[])new UnityScript.Lang.Array(11).ToBuiltin(typeof(int)));

        // The array is filled from PlayerPrefs so the text fields open with the saved names.
        array_nombres_pilotos_ia = ((string[])new UnityScript.Lang.Array(11).ToBuiltin(typeof(string)));
        for (int i = 0; i < 11; i++)
        {
            array_nombres_pilotos_ia[i] = UnityEngine.PlayerPrefs.GetString("NombrePilotoIA_" + (i + 1));
        }
    }

    public virtual void Update()
    {
        UnityEngine.Touch toque;
        // Only the first touch scrolls. A new or cancelled touch resets the stored delta, and a
        // move adds twice the finger's vertical movement to the scroll offset, so a 15-pixel drag
        // scrolls 30.
        if (UnityEngine.Input.touchCount > 0)
        {
            toque = UnityEngine.Input.touches[0];
            if (toque.phase == UnityEngine.TouchPhase.Began)
            {
                posicion_anterior_y = 0;
            }
            else if (toque.phase == UnityEngine.TouchPhase.Canceled)
            {
                posicion_anterior_y = 0;
            }
            else if (toque.phase == UnityEngine.TouchPhase.Moved)
            {
                posicion_anterior_y = toque.deltaPosition.y;
                posicion_scroll.y = posicion_scroll.y + toque.deltaPosition.y * 2;
            }
        }
        int h;
        // Any touch that begins over the save button arms it; the save itself runs later, on
        // release.
        for (h = 0; h < UnityEngine.Input.touchCount; h++)
        {
            if (UnityEngine.Input.GetTouch(h).phase == UnityEngine.TouchPhase.Began)
            {
                input_position = UnityEngine.Input.GetTouch(h).position;
                if (boton_guardar_configuracion.HitTest(input_position)) boton_guardar_configuracion_pulsado = true;
            }
        }

        int i;
        UnityEngine.Color color;
        // The flag is cleared before saving so the save runs once, and the button is dimmed to
        // alpha 0.7 as feedback.
        if (UnityEngine.Input.touchCount == 0 && boton_guardar_configuracion_pulsado)
        {
            color = boton_guardar_configuracion.color;
            color.a = 0.7f;
            boton_guardar_configuracion.color = color;

            boton_guardar_configuracion_pulsado = false;
            // Names are padded to at least three characters: empty becomes ---, A becomes A--, AB
            // becomes AB-, and longer names are kept.
            for (i = 0; i < array_nombres_pilotos_ia.Length; i++)
            {
                if (array_nombres_pilotos_ia[i].Length == 0)
                    array_nombres_pilotos_ia[i] = "---";
                else if (array_nombres_pilotos_ia[i].Length == 1)
                    array_nombres_pilotos_ia[i] = array_nombres_pilotos_ia[i] + "--";
                else if (array_nombres_pilotos_ia[i].Length == 2)
                    array_nombres_pilotos_ia[i] = array_nombres_pilotos_ia[i] + "-";
            }

            // Index 0 is stored under NombrePilotoIA_1, so each key's number is the index plus
            // one, matching Start.
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_1", array_nombres_pilotos_ia[0]);
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_2", array_nombres_pilotos_ia[1]);
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_3", array_nombres_pilotos_ia[2]);
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_4", array_nombres_pilotos_ia[3]);
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_5", array_nombres_pilotos_ia[4]);
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_6", array_nombres_pilotos_ia[5]);
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_7", array_nombres_pilotos_ia[6]);
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_8", array_nombres_pilotos_ia[7]);
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_9", array_nombres_pilotos_ia[8]);
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_10", array_nombres_pilotos_ia[9]);
            UnityEngine.PlayerPrefs.SetString("NombrePilotoIA_11", array_nombres_pilotos_ia[10]);
            UnityEngine.Application.LoadLevel("MENU_PRINCIPAL");
        }
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = mi_skin;
        // The area and the scroll view both span 80% of screen width and 60% of screen height,
        // starting 10% in from the left and 15% down.
        UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.15f, UnityEngine.Screen.width * 0.8f, UnityEngine.Screen.height * 0.6f));
        posicion_scroll = UnityEngine.GUILayout.BeginScrollView(posicion_scroll, new UnityEngine.GUILayoutOption[] { UnityEngine.GUILayout.Width(UnityEngine.Screen.width * 0.8f), UnityEngine.GUILayout.Height(UnityEngine.Screen.height * 0.6f) });
        for (int i = 0; i < 11; i++)
        {
			UnityEngine.GUILayout.BeginHorizontal();
            // Row labels are numbered from 0 and zero-padded below 10, so they run 00 to 10 while
            // the keys run 1 to 11.
            if(i < 10) UnityEngine.GUILayout.Label(TextoJuego.nombre_del_piloto + " - 0" + i, new UnityEngine.GUILayoutOption[] { });
            else UnityEngine.GUILayout.Label(TextoJuego.nombre_del_piloto + " - " + i.ToString(), new UnityEngine.GUILayoutOption[] { });
            // TextField returns the edited string each frame and caps typed input at 10
            // characters; assigning the result back is what keeps the edits.
            array_nombres_pilotos_ia[i] = UnityEngine.GUILayout.TextField(array_nombres_pilotos_ia[i], 10, new UnityEngine.GUILayoutOption[] { UnityEngine.GUILayout.Width(UnityEngine.Screen.width * 0.3f), UnityEngine.GUILayout.Height(UnityEngine.Screen.width * 0.03f) });
            UnityEngine.GUILayout.EndHorizontal();
        }
        UnityEngine.GUILayout.EndScrollView();
        UnityEngine.GUILayout.EndArea();
    }

    /// <summary>
    /// Sizes scale with screen width. On an 800-pixel-wide screen, text fields use a 16-point font,
    /// and labels use a 12-point font with a 160-pixel fixed width.
    /// </summary>
    public virtual void EstablecerParametrosOnGUI()
    {
        mi_skin.button.fixedHeight = UnityEngine.Screen.width * 0.03f;
        mi_skin.button.fixedWidth = UnityEngine.Screen.width * 0.03f;
        mi_skin.textField.margin.right = (int)(UnityEngine.Screen.width * 0.1f);
        mi_skin.textField.fontSize = (int)(UnityEngine.Screen.width * 0.02f);
        mi_skin.label.fontSize = (int)(UnityEngine.Screen.width * 0.015f);
        mi_skin.label.fixedWidth = UnityEngine.Screen.width * 0.2f;
        mi_skin.label.alignment = UnityEngine.TextAnchor.MiddleRight;
    }

    public virtual void AjustarGUI()
    {
        titulo.text = TextoJuego.configuracion_parrilla;
        guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;
    }
}
