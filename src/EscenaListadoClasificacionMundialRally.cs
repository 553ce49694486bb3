/*
 * Shows a scrollable rally championship standings table of twelve drivers by twenty-four stages,
 * and lets the player continue the championship. Awake reads every stage score from PlayerPrefs
 * into a matrix, loads the driver names, sums each row, sizes the table from the screen width and
 * styles the continue button. OnGUI redraws the whole table on every GUI pass from this cached
 * data. Update pans the table with the first touch and arms the continue button on a tap. Once all
 * fingers lift, it starts the scene-change coroutine, whose flag lets only the first call play the
 * click and load.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class EscenaListadoClasificacionMundialRally : MonoBehaviour  
{
	/// <summary>
	/// Set by a tap on the enabled button. The shown code never resets it, so every later frame
	/// with no touches calls CargarEscena again, and the cargando_escena guard absorbs those calls.
	/// </summary>
	private bool boton_continuar_mundial_pulsado		= false;
	public  GUITexture boton_continuar_mundial; // boton continuar
	public  GUIText guitext_boton_continuar_mundial; // boton continuar
	
	
	public GUISkin mi_skin_tabla;
	public GUISkin mi_skin_tabla_cabecera;


	
	public GUIText titulo;
	
	
	
	/// <summary>
	/// Base column width in pixels. The driver column uses twice this value.
	/// </summary>
	private float ancho_fila;
	
	private Vector2 posicion_scroll;
	private float posicion_anterior_x;
	private float posicion_anterior_y;
	/// <summary>
	/// Indexed as [driver, stage]. Row 0 is the human driver and rows 1–11 are the AI drivers, in
	/// the same order as array_pilotos.
	/// </summary>
	private int[,]  matriz_puntuaciones;
	private int[] array_puntuaciones_totales;
	private Array array_puntos_totales;
	private string[] array_pilotos;
	
	
	/// <summary>
	/// Keeps repeated CargarEscena calls from replaying the sound or reloading the scene.
	/// </summary>
	private bool cargando_escena = false;	
	
	
	private AudioSource efecto_sonido_boton;
	
	
		
	private Vector2 input_position;
	
	
	
	
	//-------------------------------------------------
	public virtual void Awake()
//-------------------------------------------------	
	{
		
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
		
		
		// Missing PlayerPrefs keys read as 0, so stages not yet run show 0. For example, driver 3
		// on stage 5 is read from "PUNTUACION_PLAYER_3_CIRCUITO_5".
		matriz_puntuaciones = (int[,])System.Array.CreateInstance(typeof(int), 12, 24);
		var string_clave = "";
		for (var fila = 0; fila < 12; fila++)
		{
			for (var columna = 0; columna < 24; columna++)
			{
				string_clave = "PUNTUACION_PLAYER_" + fila + "_CIRCUITO_" + columna;
				matriz_puntuaciones[fila, columna] = PlayerPrefs.GetInt(string_clave);
			}
		}
		
		
		
		// CalcularPuntuacionTotal adds onto these entries, so they must start at zero before it
		// runs.
		array_puntuaciones_totales = (int[])(new Array(12)).ToBuiltin(typeof(int));
		array_puntos_totales = new Array(12);
		
		
		
		
		// The order of this list decides which matrix row each name labels. The human driver's
		// name defaults to empty when none is stored.
		array_pilotos = (string[])(new Array(
		PlayerPrefs.GetString("NombrePiloto", ""),
		PlayerPrefs.GetString("NombrePilotoIA_1", "NITRO"),
		PlayerPrefs.GetString("NombrePilotoIA_2", "TURBO"),
		PlayerPrefs.GetString("NombrePilotoIA_3", "XXX"),
		PlayerPrefs.GetString("NombrePilotoIA_4", "TORQUE"),
		PlayerPrefs.GetString("NombrePilotoIA_5", "JASON"),
		PlayerPrefs.GetString("NombrePilotoIA_6", "CLINT"),
		PlayerPrefs.GetString("NombrePilotoIA_7", "MARCUS"),
		PlayerPrefs.GetString("NombrePilotoIA_8", "MAC"),
		PlayerPrefs.GetString("NombrePilotoIA_9", "MELLOW"),
		PlayerPrefs.GetString("NombrePilotoIA_10", "BRUCE"),
		PlayerPrefs.GetString("NombrePilotoIA_11", "DONOBAN")
		)).ToBuiltin(typeof(string));
		
	    
	    
		// This order matters: the totals need the filled matrix, and ancho_fila and the skin sizes
		// must be set before the first OnGUI pass.
		CalcularPuntuacionTotal();

        EstablecerParametrosOnGUI();
        AjustarGUI();
        
	    
	   
	}
	
	
	//--------------------------------------------
	public virtual void Update () //bucle principal del juego
	//--------------------------------------------
	{		
		//##########################################################
		// CONTROLES DE LOS BOTONES EN LOS MODOS MOVIL Y NO MOVIL
		
		// DESPLAZAMIENTO DE LA TABLA CON EL PRIMER TOQUE EN LA PANTALLA
		//-----------------------------------------------
		Touch toque_scroll;
		// Only the first touch scrolls the table. Other fingers are checked only for button taps.
		if (Input.touchCount > 0)
		{
			toque_scroll = Input.touches[0];
			
			if (toque_scroll.phase == TouchPhase.Began)
			{
				// Clears the stored delta when a touch starts or is cancelled, so a drag never
				// carries over.
				posicion_anterior_x = 0;
				posicion_anterior_y = 0;
			}
			else if (toque_scroll.phase == TouchPhase.Canceled)
			{
				posicion_anterior_x = 0;
				posicion_anterior_y = 0;
			}
			
			
			else if (toque_scroll.phase == TouchPhase.Moved)
			{
				posicion_anterior_x = toque_scroll.deltaPosition.x;
				posicion_anterior_y = toque_scroll.deltaPosition.y;
					
				// Each drag is doubled. x is subtracted so the content follows the finger, and y
				// is added because touch y grows upward while GUI y grows downward. For example, a
				// drag of 10 right and 5 up changes the scroll by −20 in x and +10 in y.
				posicion_scroll.x = posicion_scroll.x - toque_scroll.deltaPosition.x*2; 
				posicion_scroll.y = posicion_scroll.y + toque_scroll.deltaPosition.y*2;
			}
		}
		
		
	    // SI SE TOCA EN LA PANTALLA
	    for (var i = 0; i < Input.touchCount; i++)
		{
		    if (Input.GetTouch(i).phase == TouchPhase.Began)
		    {
				
			    input_position = Input.GetTouch(i).position;
				
			
				// The tap counts only while the stored flag equals 1. It only arms the button; the
				// action runs on release.
				if (boton_continuar_mundial.HitTest( input_position ) && PlayerPrefs.GetInt("BotonContinuarMundialActivado", 0) == 1) { boton_continuar_mundial_pulsado = true; }
				
				
		    }
		    
		}

		
		 
	    // SI SE ESTABA TOCANDO ALGUN BOTON Y SE DEJA DE TOCAR EN LA PANTALLA
		if(Input.touchCount == 0 )
		{
			
			
			// Runs only when no fingers remain on the screen, so the button acts on release.
			if (boton_continuar_mundial_pulsado == true)
			{
				// Sets the mode before the load, so the car selection scene sees championship
				// mode.
				VariablesGlobales.modo_juego = "RALLY_WC";
	
			  	StartCoroutine( CargarEscena( "ESCENA_SELECCION_COCHE" ) ) ;
			}
			
			
			
					
		}
		
		
		
	
		
	}
	
	
	
	//-------------------------------------------------
	public virtual void CalcularPuntuacionTotal () {
	//-------------------------------------------------
	
			
			for (var fila = 0; fila < 12; fila++)
			{
				for (var columna = 0; columna < 24; columna++)
				{
					
					// For example, a row scoring 10 and 8 on two stages and 0 elsewhere totals 18.
					array_puntuaciones_totales[fila] = array_puntuaciones_totales[fila] + matriz_puntuaciones[fila, columna];
				}
			}
		
		
		}
	
	
	// -------------------------------------------
	public virtual void EstablecerParametrosOnGUI ()
	// -------------------------------------------
	{
		
		
		// These are integer divisions that truncate. At 1280 pixels wide, the column is 64, the
		// font is 18 (1280/70 = 18.28) and the margins are 4.
		ancho_fila = Screen.width / 20; 
		
		mi_skin_tabla.label.fontSize = Screen.width / 70;
		mi_skin_tabla.label.margin.top = Screen.width / 300;
		mi_skin_tabla.label.margin.right = Screen.width / 300;
		
		mi_skin_tabla_cabecera.label.fontSize = Screen.width / 70;
		mi_skin_tabla_cabecera.label.margin.right = Screen.width / 300;
		
		
		
		
	}	
	
		
	//----------------------------------------
	public virtual void OnGUI () 
	//----------------------------------------
	{
		
		// The area starts 6% from the left and 15% from the top, and covers 90% × 60% of the
		// screen. The table spans 27 base columns, or 1.35 screen widths, so it always needs
		// horizontal scrolling.
		GUILayout.BeginArea(new Rect(Screen.width*0.06f, Screen.height*0.15f,Screen.width*0.9f, Screen.height*0.6f ));
		
		posicion_scroll = GUILayout.BeginScrollView (posicion_scroll, GUILayout.Width(Screen.width*0.9f), GUILayout.Height(Screen.height*0.6f) );
		
		GUILayout.BeginHorizontal();
		
		// The header skin must be set before the header labels are drawn. It is swapped for the
		// row skin once the header ends.
		GUI.skin = mi_skin_tabla_cabecera;	
		
		GUILayout.Label("PILOT", GUILayout.Width(ancho_fila*2) );
		GUILayout.Label("GB-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("GB-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("FIN-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("FIN-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("MEX-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("MEX-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("NZE-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("NZE-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("COR-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("COR-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("POR-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("POR-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("SPA-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("SPA-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("SUE-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("SUE-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("KEN-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("KEN-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("ARG-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("ARG-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("AUS-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("AUS-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("MAR-1", GUILayout.Width(ancho_fila) );
		GUILayout.Label("MAR-2", GUILayout.Width(ancho_fila) );
		GUILayout.Label("TOTAL", GUILayout.Width(ancho_fila) );
		GUILayout.EndHorizontal();
		
		
		
		GUI.skin = mi_skin_tabla;
		
		for (var fila = 0; fila < 12; fila++)
		{
		
			GUILayout.BeginHorizontal();
			// Each label's width matches its header column, so the columns line up.
			GUILayout.Label(array_pilotos[fila], GUILayout.Width(ancho_fila*2) );
			// Columns 0–23 follow the header order, from GB-1 to MAR-2.
			GUILayout.Label("" + matriz_puntuaciones[fila, 0], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 1], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 2], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 3], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 4], GUILayout.Width(ancho_fila) );
		 	GUILayout.Label("" + matriz_puntuaciones[fila, 5], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 6], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 7], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 8], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 9], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 10], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 11], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 12], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 13], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 14], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 15], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 16], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 17], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 18], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 19], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 20], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 21], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 22], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + matriz_puntuaciones[fila, 23], GUILayout.Width(ancho_fila) );
			GUILayout.Label("" + array_puntuaciones_totales[fila], GUILayout.Width(ancho_fila) );

			GUILayout.EndHorizontal();
		
		}
		
		GUILayout.EndScrollView();
		
		GUILayout.EndArea();
		
	}
	
	
	
	
	//------------------------------------------
	public virtual void AjustarGUI() 
	//------------------------------------------
	{
		
		// With the flag at 1 the button text is fully opaque. Otherwise it is dimmed to 0.3 alpha
		// and its highlight component is disabled, matching the tap check in Update.
		if (PlayerPrefs.GetInt("BotonContinuarMundialActivado", 0) == 1)
		{
			var alfa = 1;
			var color = guitext_boton_continuar_mundial.color; 
			color.a = alfa; 
			guitext_boton_continuar_mundial.color = color;
		}
		else
		{
			var alfa2 = 0.3f;
			var color2 = guitext_boton_continuar_mundial.color; 
			color2.a = alfa2;
			guitext_boton_continuar_mundial.color = color2;
			
			guitext_boton_continuar_mundial.GetComponent<IluminacionPeriodicaGUIText>().enabled = false; // para no iluminar este GUItext
			
		}
		
		// Both texts come from TextoJuego, so they are set once here and not on every frame.
		titulo.text = TextoJuego.clasificacion_campeonato_de_rally;
		guitext_boton_continuar_mundial.text = TextoJuego.boton_continuar_campeonato_de_rally;
	}
	
	
	
	
	
	//---------------------------------------
	public virtual IEnumerator CargarEscena ( string escena )
	//---------------------------------------
	{
		
		
		
		if( cargando_escena == false)
		{
			cargando_escena = true;
			
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);
			// Waits for the click's length before loading, so the sound finishes playing before
			// the scene changes.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			
			
			Application.LoadLevel (escena);
		}
		
		
		
	}
	
	

}
