/*
 * Drift-ranking selection screen. A touch that begins on one of six button textures marks that
 * button, and once every finger has left the screen the marked circuit is stored with
 * VariablesGlobales.SetCircuito. CargarEscena is then started to open the points listing scene.
 * CargarEscena plays the button click, waits for its length and then loads the scene. The
 * cargando_escena flag, set on the first load, blocks further button marking and any second load.
 */
using UnityEngine;
using System.Collections;

public class EscenaSeleccionRankingPruebaDrifting : MonoBehaviour {
	
	public GUITexture boton_prueba_drift_0;
	public GUITexture boton_prueba_drift_1;
	public GUITexture boton_prueba_drift_2;
	public GUITexture boton_prueba_drift_3;
	public GUITexture boton_prueba_drift_4;	
	public GUITexture boton_prueba_drift_5;	
	
	private bool boton_prueba_drift_0_pulsado;
	private bool boton_prueba_drift_1_pulsado;
	private bool boton_prueba_drift_2_pulsado;	
	private bool boton_prueba_drift_3_pulsado;	
	private bool boton_prueba_drift_4_pulsado;	
	private bool boton_prueba_drift_5_pulsado;		
	
	private AudioSource efecto_sonido_boton;

	private Vector2 input_position;
	
	// Guitext del texto del loadgin
	public GUIText gui_loading;
	public GUIText titulo;
	
	private bool cargando_escena;
	
	public void Awake () {
		
		// Setting the title text in Awake means it is already in place before the first frame is
		// drawn.
		AjustarGUI();
		
		// Expects an AudioSource on this same GameObject; its clip supplies both the click sound
		// and the wait before loading.
		efecto_sonido_boton = GetComponent (typeof (AudioSource)) as AudioSource;
	}
	
	public void Start () {
		// Desactivamos el GUI Text del Loading
        gui_loading.gameObject.SetActive(false);		
	}
	
	public void Update () {
		
		//--------------------------------------------------
		// Control táctil de la interfaz
		//--------------------------------------------------
		for (int i = 0; i < Input.touchCount; i++) {
			// Only touches in their first frame count, and none after a load has begun; the
			// else-if chain marks at most one button per touch, the first of 0 to 5 whose area
			// holds the point.
			if (Input.GetTouch(i).phase == TouchPhase.Began && cargando_escena == false) {
				//  Convertimos a posicion en pantalla
				input_position = Input.GetTouch(i).position;
				
				if (boton_prueba_drift_0.HitTest(input_position)) {
					boton_prueba_drift_0_pulsado = true;
				}
				else if (boton_prueba_drift_1.HitTest(input_position)) {
					boton_prueba_drift_1_pulsado = true;
				}
				else if (boton_prueba_drift_2.HitTest(input_position)) {
					boton_prueba_drift_2_pulsado = true;
				}
				else if(boton_prueba_drift_3.HitTest(input_position)) {
					boton_prueba_drift_3_pulsado = true;
				}
				else if(boton_prueba_drift_4.HitTest(input_position)) {
					boton_prueba_drift_4_pulsado = true;
				}
				else if(boton_prueba_drift_5.HitTest(input_position)) {
					boton_prueba_drift_5_pulsado = true;
				}

			}
		}
		
		
		// Acting only once no finger is on screen makes the choice take effect on release. Only
		// the lowest marked button is handled per frame, and its flag is cleared first so later
		// touch-free frames do not start the coroutine again.
		if(Input.touchCount == 0)  {
			
			// Carga la escena correspondiente al listado de MAX Points
			if(boton_prueba_drift_0_pulsado == true) {
				boton_prueba_drift_0_pulsado = false;
				VariablesGlobales.SetCircuito("circuito_drift_0");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_PUNTOS_PRUEBA_DRIFTING"));
			}
			else if(boton_prueba_drift_1_pulsado == true) {
				boton_prueba_drift_1_pulsado = false;
				VariablesGlobales.SetCircuito("circuito_drift_1");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_PUNTOS_PRUEBA_DRIFTING"));
			}
			else if(boton_prueba_drift_2_pulsado == true) {
				boton_prueba_drift_2_pulsado = false;
				VariablesGlobales.SetCircuito("circuito_drift_2");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_PUNTOS_PRUEBA_DRIFTING"));
			}
			else if(boton_prueba_drift_3_pulsado == true) {
				boton_prueba_drift_3_pulsado = false;
				VariablesGlobales.SetCircuito("circuito_drift_3");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_PUNTOS_PRUEBA_DRIFTING"));
			}
			else if(boton_prueba_drift_4_pulsado == true) {
				boton_prueba_drift_4_pulsado = false;
				VariablesGlobales.SetCircuito("circuito_drift_4");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_PUNTOS_PRUEBA_DRIFTING"));
			}
			else if(boton_prueba_drift_5_pulsado == true) {
				boton_prueba_drift_5_pulsado = false;
				VariablesGlobales.SetCircuito("circuito_drift_5");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_PUNTOS_PRUEBA_DRIFTING"));
			}
			
		}
		
	}
	
	
	//  Corrutina para la carga asincrona y con sonido de la siguiente escena
	public IEnumerator CargarEscena (string escena) {
		
		if(cargando_escena == false) {
			
			// Setting the flag before the first yield means any call made while waiting skips both
			// the sound and the load.
			cargando_escena = true;
			
			// Reproducimos el sonido de pulsacion del boton 		
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1f);				
			
			// Se espera el tiempo correspondiente para la reproduccion del sonido del pulsado de los botones
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			
			// Carga sincrona de la escena
			Application.LoadLevel(escena);
			
		}
	}
	//  Ajustamos la GUI segun el idioma seleccionado
	public void AjustarGUI ()	{ 
		
 		titulo.text = TextoJuego.seleccionar_ranking_prueba_drift;
	}
	
	
	public void Main () {}	
}
