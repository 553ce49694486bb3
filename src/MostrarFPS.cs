using UnityEngine;

/// <summary>
/// Shows the average frames per second over each 0.5 s window in a label at the bottom centre.
/// </summary>
public class MostrarFPS : MonoBehaviour {
	
	// Calculo de los fps
	float updateInterval;
	float accum;
	int frames;
	float timeleft;
	private string Frames;
	
	private float Ancho_Pantalla;
	
	// Parametros de dibujo del GUI de los FPS
	private float Ancho_GUI_FRAMES;
	private float Alto_GUI_FRAMES;
	private float Posicion_X_FRAMES;
	private float Posicion_Y_FRAMES;	
	
	//  Skin de la GUI de los FPS
	public GUISkin MiSkin;
	
	// Referencia al script del Coche del Player 
	private ControlCochePlayer ScriptPlayer;

    // CONSTRUCTOR
    public MostrarFPS() {
		// How often to recompute the average
		updateInterval = 0.5f;
	}
	
    //  Constructor de variables
	public void Awake () 	{
		
		//  Calculamos las posiciones y ancho/alto de los elementos de la GUI
		Ancho_Pantalla = Screen.width;
		// Sizes are worked out once from the width. Example: 1280 wide gives a 256 wide by 36 high
		// label centred at x 512.
		Ancho_GUI_FRAMES = Screen.width/5;
		Alto_GUI_FRAMES = Screen.width/35;
		Posicion_X_FRAMES = Ancho_Pantalla/2 - Ancho_GUI_FRAMES/2;
		Posicion_Y_FRAMES = Screen.height * 0.95f;
	}

    public void Start()
	{
	
	////////////////////////////
	//CALCULO DEL FPS
	timeleft = updateInterval;
	// Needs an object tagged "Player" with ControlCochePlayer in the scene when Start runs.
	ScriptPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(ControlCochePlayer)) as ControlCochePlayer;
	}
	
	
	public void Update () {
		
		
		////////////////////////////
		//CALCULO DEL FPS
		
		
	timeleft -= Time.deltaTime;
	// Adds the instant fps scaled by timeScale; the average is accum/frames. Example: 30 frames of
	// 0.0167 s give about 60.
	accum += Time.timeScale/Time.deltaTime;
	++frames;
	if( timeleft <= 0.0 )
	{
		// display two fractional digits (f2 format)
		timeleft = updateInterval;
		// Frames stays null until the first window ends, so the label shows only "FPS : " at
		// first.
		Frames = ""+ (accum/frames).ToString("f2");
		accum = 0.0f;
		frames = 0;
	}
	
	
	
	 
	}
	
	public void OnGUI () {
		
		GUI.skin = MiSkin;
			
			GUI.skin.label.normal.textColor = Color.black;
			// This writes into the shared skin asset, so every GUI that uses MiSkin gets these
			// changes too.
			GUI.skin.label.fontSize = ( Screen.width/40);
		
		//  Dibujamos el botón del GUI sobre la textura en la posición correcta
		GUI.Label(new Rect (Posicion_X_FRAMES, Posicion_Y_FRAMES, Ancho_GUI_FRAMES, Alto_GUI_FRAMES), "FPS : " + Frames);
	}
	
	
	public void Main () {}
}
