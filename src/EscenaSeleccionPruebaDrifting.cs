using UnityEngine;
using System.Collections;

/// <summary>
/// Selection screen for the six drift circuits; only circuit 0 can be picked in the lite version,
/// the rest need "Version_COMPLETA".
/// </summary>
public class EscenaSeleccionPruebaDrifting: MonoBehaviour {

	public GUITexture boton_prueba_drift_0;
	public GUITexture boton_prueba_drift_1;
	public GUITexture boton_prueba_drift_2;
	public GUITexture boton_prueba_drift_3;
	public GUITexture boton_prueba_drift_4;
	public GUITexture boton_prueba_drift_5;
	public GUIText guitext_boton_prueba_drift_0;
	public GUIText guitext_boton_prueba_drift_1;
	public GUIText guitext_boton_prueba_drift_2;
	public GUIText guitext_boton_prueba_drift_3;
	public GUIText guitext_boton_prueba_drift_4;
	public GUIText guitext_boton_prueba_drift_5;

	private bool boton_prueba_drift_0_pulsado;
	private bool boton_prueba_drift_1_pulsado;
	private bool boton_prueba_drift_2_pulsado;
	private bool boton_prueba_drift_3_pulsado;
	private bool boton_prueba_drift_4_pulsado;
	private bool boton_prueba_drift_5_pulsado;
	
	private AudioSource efecto_sonido_boton;

	private bool cargando_escena;
	
	//  Controlador de control con el raton de pulsacion de los botones
	private Vector2 input_position;

	//Variables GUI
	public GUIText gui_loading;
	public GUIText titulo;
	
	// Version lite letreros
	public GameObject letreros_full_version;

	
	
	//  Constructor de objetos
	public void Awake () {
		
		// Ajustamos la GUI seleccionando el idioma
		AjustarGUI();
		
		// The button sound in CargarEscena comes from this AudioSource, so the object needs one
		// with a clip assigned.
		efecto_sonido_boton = GetComponent (typeof (AudioSource)) as AudioSource;
		
		// Runs in Awake after AjustarGUI, so the lite dimming is in place before the first frame
		// is drawn.
		AjustarParametrosVersion ();	
	}
	
	
	
	public void Start () {
		// Desactivamos el GUIText del loading
		gui_loading.gameObject.SetActive(false);
	}
	
	
	// Comprobacion del input del usuario
	public void Update () {
		
		//--------------------------------------------------
		// Control táctil de la interfaz
		//--------------------------------------------------
		for (int i = 0; i < Input.touchCount; i++) {
			// Only the first frame of a touch counts, and none once a circuit is loading; a finger
			// that slides onto a button later does not select it.
			if (Input.GetTouch(i).phase == TouchPhase.Began && cargando_escena == false) {
				//  Convertimos a posicion en pantalla
				input_position = Input.GetTouch(i).position;
				
				// The else-if chain marks at most one button per touch, and button 0 wins if the
				// textures overlap.
				if (boton_prueba_drift_0.HitTest(input_position)) {
					boton_prueba_drift_0_pulsado = true;
				}
				else if (boton_prueba_drift_1.HitTest(input_position) && (VariablesGlobales.version == "Version_COMPLETA")) {
					boton_prueba_drift_1_pulsado = true;
				}
				else if (boton_prueba_drift_2.HitTest(input_position) && (VariablesGlobales.version == "Version_COMPLETA")) {
					boton_prueba_drift_2_pulsado = true;
				}
				else if (boton_prueba_drift_3.HitTest(input_position) && (VariablesGlobales.version == "Version_COMPLETA")) {
					boton_prueba_drift_3_pulsado = true;
				}
				else if(boton_prueba_drift_4.HitTest(input_position) && (VariablesGlobales.version == "Version_COMPLETA")) {
					boton_prueba_drift_4_pulsado = true;
				}
				else if(boton_prueba_drift_5.HitTest(input_position) && (VariablesGlobales.version == "Version_COMPLETA")) {
					boton_prueba_drift_5_pulsado = true;
				}
			}
		}
		
		
		// The choice is acted on only once every finger is lifted, so the scene changes on release
		// and not on press.
		if(Input.touchCount == 0)  {
			
			// Carga la escena de forma asincrona y con el sonido correspondiente para evitar cortes en la reproduccion 
			// de los sonidos con el cambio de escena
			if(boton_prueba_drift_0_pulsado == true) {
				// The pressed flags are never cleared here, so this branch runs again on every
				// later frame with no touch; cargando_escena is what keeps the load from starting
				// twice.
				VariablesGlobales.SetCircuito("circuito_drift_0");
				// Every circuit goes through the same preload scene, which reads the circuit set
				// just before through VariablesGlobales.
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}
			else if(boton_prueba_drift_1_pulsado == true) {
				VariablesGlobales.SetCircuito("circuito_drift_1");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}
			else if(boton_prueba_drift_2_pulsado == true) {
				VariablesGlobales.SetCircuito("circuito_drift_2");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}
			else if(boton_prueba_drift_3_pulsado == true) {
				VariablesGlobales.SetCircuito("circuito_drift_3");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}
			else if(boton_prueba_drift_4_pulsado == true) {
				VariablesGlobales.SetCircuito("circuito_drift_4");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}
			else if(boton_prueba_drift_5_pulsado == true) {
				VariablesGlobales.SetCircuito("circuito_drift_5");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}
			
		}
	
	}
	
	// Ajustamos los parametros necesarios segun la version
	public void AjustarParametrosVersion () {
		
		// Only the exact string "Version_LITE" dims the buttons; any other value leaves them all
		// at full alpha.
		if(VariablesGlobales.version == "Version_LITE") {
			// Activamos los letreros de la version completa
			letreros_full_version.SetActive(true);	
			
			// Atenuamos los textos de los botones no disponibles
			Color color_1 = guitext_boton_prueba_drift_1.color;
			// Alpha 0.3 keeps the text readable but shows the circuit is locked; only the alpha
			// changes, the RGB stays as set in the editor.
			color_1.a = 0.3f;
			guitext_boton_prueba_drift_1.color = color_1;
			Color color_2 = guitext_boton_prueba_drift_2.color;
			color_2.a = 0.3f;
			guitext_boton_prueba_drift_2.color = color_2;
			Color color_3 = guitext_boton_prueba_drift_3.color;
			color_3.a = 0.3f;
			guitext_boton_prueba_drift_3.color = color_3;
			Color color_4 = guitext_boton_prueba_drift_4.color;
			color_4.a = 0.3f;
			guitext_boton_prueba_drift_4.color = color_4;
			Color color_5 = guitext_boton_prueba_drift_5.color;
			color_5.a = 0.3f;
			guitext_boton_prueba_drift_5.color = color_5;

			// Turns off the periodic glow so it cannot raise the alpha back over the dimmed value.
			guitext_boton_prueba_drift_1.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
			guitext_boton_prueba_drift_2.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
			guitext_boton_prueba_drift_3.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
			guitext_boton_prueba_drift_4.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
			guitext_boton_prueba_drift_5.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;

        }
	}
	
	
	//  Corrutina para la carga asincrona y con sonido de la siguiente escena
	public IEnumerator CargarEscena (string escena) {
		
		// Guard against repeated calls from Update: only the first call plays the sound and loads,
		// the later ones end straight away.
		if(cargando_escena == false) {
			
			cargando_escena = true;
			
			// Reproducimos el sonido de pulsacion del boton 		
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);				
			
			// The loading text is shown at once while the click sound plays, because the load
			// itself only starts after the wait.
			gui_loading.gameObject.SetActive(true);
				
			// Se espera el tiempo correspondiente para la reproduccion del sonido del pulsado de los botones
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
	
			// Carga sincrona de la escena
			Application.LoadLevel(escena);
			
		}
	}
	
	//  Ajustamos la GUI segun el idioma seleccionado
	public void AjustarGUI ()	{ 
		
		titulo.text = TextoJuego.seleccionar_circuito_prueba_drift;
	}
	
	public void Main () {}	
}
