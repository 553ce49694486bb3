using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Menu bar touch buttons. Pressing dims a button and flags it; the scene change runs once no
/// finger is on the screen.
/// </summary>
[System.Serializable]
public class BarraMenu : MonoBehaviour {

	private bool boton_logros_pulsado=false;
	private bool boton_options_pulsado=false;
	private bool boton_establecer_nombre_pulsado=false;
	private bool boton_menu_principal_pulsado=false;
	private bool boton_atras_pulsado=false;


	public GUITexture boton_logros;
	public GUITexture boton_options;
	public GUITexture boton_establecer_nombre;
	public GUITexture boton_menu_principal;
	public GUITexture boton_atras;
	public GUIText nombre_piloto;

	private AudioSource efecto_sonido_boton;

	/// <summary>
	/// The name is written to PlayerPrefs "NombrePiloto" only when leaving
	/// ESCENA_INTRODUCIR_NOMBRE_SESION by the main-menu or back button.
	/// </summary>
	public void SetNombrePiloto (String n){

		nombre_piloto.text=n;
	}
	
	
	void Start () {

		nombre_piloto.text=PlayerPrefs.GetString("NombrePiloto","---");

		//Coger componente
		efecto_sonido_boton=(AudioSource) GetComponent(typeof(AudioSource));
		DesactivarBotones(); //Desactiva los botones Atras o menu principal. Ya que en el menu principal no tienen sentido, solo
						     //estan destinados a las demás escenas secundarias
		
	}
	
	
	void Update () {

		
		// Only touches that begin this frame count. Each one marks at most one button, checked in
		// this order.
		for(var i=0; i < Input.touchCount; i++){
			
			//Detectar cuando pulsa
			if(Input.GetTouch(i).phase==TouchPhase.Began){
				
				 // HitTest takes screen pixel coordinates, which is what touch positions are.
				 input_position=Input.GetTouch(i).position;
				
				//Si se ha pulsado el boton logros

				if(boton_logros.HitTest(input_position)){

					//Cambiar transparencia
					float alpha=0.3f;
					
					Color c=boton_logros.color;
					c.a=alpha;
					
					boton_logros.color=c;
					
					
					//Para luego detectar cuando sueltas y ejecutar el evento
					boton_logros_pulsado=true;
				}	
				
				//Si se ha pulsado el boton options

				else if(boton_options.HitTest(input_position)){
					
					float alpha=0.3f;
					
					Color c=boton_options.color;
					c.a=alpha;

					boton_options.color=c;
					
				
					boton_options_pulsado=true;
				}		
				
				//Si se ha pulsado el establecer nombre

				else if(boton_establecer_nombre.HitTest(input_position)){
					
					float alpha=0.3f;
					
					Color c=boton_establecer_nombre.color;
					c.a=alpha;
					
					boton_establecer_nombre.color=c;
					
					
					boton_establecer_nombre_pulsado=true;
				}
				
				//Si se ha pulsado el boton_menu_principal
			
				else if(boton_menu_principal.HitTest(input_position) && boton_menu_principal.gameObject.activeSelf){
					
					// Main-menu and back buttons count only while active. DesactivarBotones hides
					// them in MENU_PRINCIPAL.
					float alpha=0.3f;
					
					Color c=boton_menu_principal.color;
					c.a=alpha;
					
					boton_menu_principal.color=c;
					
					
					boton_menu_principal_pulsado=true;
				}
				
				//Si se ha pulsado el boton_atras
				

				else if((boton_atras.HitTest(input_position) && boton_atras.gameObject.activeSelf)){
					
					float alpha=0.3f;
					
					Color c=boton_atras.color;
					
					c.a=alpha;
					boton_atras.color=c;
					
					
					boton_atras_pulsado=true;
				}

			}
			
		}
		

		// With several flags set, the first in this order decides the action. The flags stay set,
		// so this repeats each frame; cargando_escena turns repeated loads into no-ops.
		if(Input.touchCount==0){

			//Soltando botones
			if(boton_logros_pulsado==true)
				StartCoroutine(CargarEscena("ESCENA_LOGROS_Y_ESTADISTICAS"));
			else if(boton_options_pulsado==true)
				StartCoroutine(CargarEscena("MENU_OPTIONS"));
			else if(boton_establecer_nombre_pulsado==true)
				StartCoroutine(CargarEscena("ESCENA_INTRODUCIR_NOMBRE_SESION"));
			else if(boton_menu_principal_pulsado==true)
				AccionesBotonMenuPrincipal();
			else if(boton_atras_pulsado==true)
				AccionesBotonAtras();
				
		}
		
		
		
	}


	//Desactiva los botones Atras o menu principal. Ya que en el menu principal no tienen sentido, solo
	//estan destinados a las demás escenas secundarias

	public void DesactivarBotones () {
		// Only the MENU_PRINCIPAL scene hides these two buttons.
		if(Application.loadedLevelName=="MENU_PRINCIPAL"){	
			//Desactivar
			boton_menu_principal.gameObject.SetActive(false);
			boton_atras.gameObject.SetActive(false);
		}
		
		
	}

	/// <summary>
	/// Every scene goes to MENU_PRINCIPAL. The name-entry scene saves the pilot name first.
	/// </summary>
	public void AccionesBotonMenuPrincipal(){

		//Comprobaciones especiales
		if(Application.loadedLevelName=="ESCENA_INTRODUCIR_NOMBRE_SESION"){

			//Guardamos el nombre antes de volver
			PlayerPrefs.SetString("NombrePiloto",nombre_piloto.text);

			StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
		}else
			StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
			
			

	}


	/// <summary>
	/// The back target depends on the current scene. A scene not listed here does nothing.
	/// </summary>
	public void AccionesBotonAtras(){

	
		//Comprobaciones especiales
		if(Application.loadedLevelName=="ESCENA_INTRODUCIR_NOMBRE_SESION"){
			
			//Guardamos el nombre antes de volver
			PlayerPrefs.SetString("NombrePiloto",nombre_piloto.text);
			
			StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
		}else if(Application.loadedLevelName=="ESCENA_ALERTA_BORRAR_DATOS" || Application.loadedLevelName=="ESCENA_SELECCION_COCHE" || Application.loadedLevelName=="ESCENA_RESULTADO_PRUEBA_CRONOMETRADA" || Application.loadedLevelName=="ESCENA_LISTADO_CLASIFICACION" || Application.loadedLevelName=="ESCENA_RESULTADO_ETAPA_RALLY" || Application.loadedLevelName=="MENU_OPTIONS" || Application.loadedLevelName=="ESCENA_SELECCION_RANKING_PRUEBA_CRONOMETRADA" || Application.loadedLevelName=="ESCENA_LOGROS_Y_ESTADISTICAS" || Application.loadedLevelName=="MENU_OPCIONES_CLIMA_CARRERA" || Application.loadedLevelName=="ESCENA_CONFIGURACION_PARRILLA" ||  Application.loadedLevelName=="ESCENA_REGLAJES_CAJA_CAMBIOS")
				
			StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
		else if(Application.loadedLevelName=="ESCENA_SELECCION_PRUEBA_CRONOMETRADA" || Application.loadedLevelName=="ESCENA_MENSAJE_ALERTA_KITS")

			StartCoroutine(CargarEscena("ESCENA_SELECCION_COCHE"));
		else if(Application.loadedLevelName=="ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA")
			
			StartCoroutine(CargarEscena("ESCENA_SELECCION_RANKING_PRUEBA_CRONOMETRADA"));
		else if(Application.loadedLevelName=="MENU_OPTIONS_RACING" || Application.loadedLevelName=="MENU_OPTIONS_CONTROL_SETTINGS")

			StartCoroutine(CargarEscena("MENU_OPTIONS"));

		
	}

	/// <summary>
	/// The first call plays the click, waits, then loads. Later calls do nothing because
	/// cargando_escena stays true. Needs an AudioSource with a clip on this object.
	/// </summary>
	public IEnumerator CargarEscena(String escena){
		
		//Si aun no se ha lanzado el LoadLevel
		if(!cargando_escena){
			
			cargando_escena=true;
			
			//Sonido 
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);
			
			
			// Waiting for the clip length lets the click be heard before the scene changes.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			
			
			Application.LoadLevel(escena);		
		}
		
	}

	private  Vector2 input_position;

	private bool cargando_escena=false;





}
