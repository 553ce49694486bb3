/// <summary>
/// Confirmation screen for starting a new rally championship. Update marks a button as pressed when
/// a touch begins over it, and acts only once every finger has lifted. Yes plays the click, resets
/// the championship through VariablesGlobales, sets the mode to RALLY_WC, shows the loading object
/// and loads the car selection scene. No plays the click and returns to the main menu.
/// </summary>
public class EscenaAlertaBorrarDatos : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUITexture boton_yes;
    public UnityEngine.GUITexture boton_not;
    public UnityEngine.GUIText guitext_boton_yes;
    public UnityEngine.GUIText guitext_boton_not;
    private bool boton_yes_pulsado;
    private bool boton_not_pulsado;
    public UnityEngine.GameObject gui_loading;
    private UnityEngine.AudioSource efecto_sonido_boton;
    public UnityEngine.GUIText titulo;
    private UnityEngine.Vector2 input_position;
    public EscenaAlertaBorrarDatos() {}
    public virtual void Awake()
    {
        AjustarGUI();
        // An AudioSource on this object is required, because both button actions play its clip.
        efecto_sonido_boton = (UnityEngine.AudioSource)GetComponent(typeof(UnityEngine.AudioSource));
    }

    public virtual void Update()
    {
        for (int i = 0; i < UnityEngine.Input.touchCount; i++)
        {
            if (UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Began)
            {
                input_position = UnityEngine.Input.GetTouch(i).position;
                // Yes is checked first, so a touch over both textures counts only as yes.
                if (boton_yes.HitTest(input_position)) boton_yes_pulsado = true;
                else if (boton_not.HitTest(input_position)) boton_not_pulsado = true;
            }
        }

        // Acting on release rather than on touch start means a press completes only after the
        // finger lifts.
        if (UnityEngine.Input.touchCount == 0)
        {
            if (boton_yes_pulsado)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
                VariablesGlobales.ReiniciarCampeonato();
                VariablesGlobales.modo_juego = "RALLY_WC";
                gui_loading.SetActive(true);
                UnityEngine.Application.LoadLevel("ESCENA_SELECCION_COCHE");
            }
            else if (boton_not_pulsado)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
                UnityEngine.Application.LoadLevel("MENU_PRINCIPAL");
            }
        }
    }

    public virtual void AjustarGUI()
    {
        titulo.text = TextoJuego.comenzar_nuevo_campeonato_de_rally;
        guitext_boton_yes.text = TextoJuego.boton_si_reiniciar_campeonato_de_rally;
        guitext_boton_not.text = TextoJuego.boton_no_reiniciar_campeonato_de_rally;
    }
}
