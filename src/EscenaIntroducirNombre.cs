/// <summary>
/// Pilot name entry screen. Start opens the touch keyboard, and every Update trims its text to 10
/// characters and copies it to the menu bar's BarraMenu component and to the large name text, so
/// both show the name as it is typed.
/// </summary>
public class EscenaIntroducirNombre : UnityEngine.MonoBehaviour
{
    private UnityEngine.TouchScreenKeyboard texto_teclado;
    private string texto_textfield;
    public UnityEngine.GameObject barra_menu;
    private BarraMenu script_barra_menu;
    public UnityEngine.GUIText titulo;
    public UnityEngine.GUISkin mi_skin;
    public UnityEngine.GUIText nombre_piloto_grande;
    public EscenaIntroducirNombre()
    {
        texto_textfield = string.Empty;
    }

    public virtual void Awake()
    {
        EstablecerParametrosOnGUI();
    }

    public virtual void Start()
    {
        AjustarGUI();
        // barra_menu must carry a BarraMenu component, because Update uses the result without a
        // check.
        script_barra_menu = ((BarraMenu)(barra_menu.GetComponent(typeof(BarraMenu))));
        texto_teclado = UnityEngine.TouchScreenKeyboard.Open(string.Empty, UnityEngine.TouchScreenKeyboardType.Default, false, false, false, true);
    }

    public virtual void Update()
    {
        // Writing the trimmed text back also keeps the keyboard itself from holding more than ten
        // characters.
        if (texto_teclado.text.Length > 10) texto_teclado.text = texto_teclado.text.Substring(0, 10);
        script_barra_menu.SetNombrePiloto(texto_teclado.text);
        nombre_piloto_grande.text = texto_teclado.text;
    }

    public virtual void AjustarGUI()
    {
        titulo.text = TextoJuego.nombre_del_piloto;
    }

    public virtual void OnGUI()
    {
    }

    public virtual void EstablecerParametrosOnGUI()
    {
        mi_skin.textField.fontSize = (int)(UnityEngine.Screen.width * 0.02f);
    }
}
