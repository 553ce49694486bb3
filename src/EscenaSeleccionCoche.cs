/*
 * Car selection screen. The arrow buttons move one shared index, contador_coche, through the car
 * models and wrap at both ends. Each step refreshes the unlock text, the unlock state, the stat
 * bars, the visible model and the car name for that index. The start button registers a touch only
 * when the current car is unlocked. On release it stores the index in
 * VariablesGlobales.coche_seleccionado and loads the next scene for the game mode after the button
 * sound. As on the other screens, touches only set flags when they begin, and the action runs in
 * the first frame with no finger down.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class EscenaSeleccionCoche : MonoBehaviour
{
	public GUIText guitext_velocidad_maxima;
	public GUIText guitext_caja_cambios;
	public GUIText guitext_potencia;
	public GUIText guitext_peso;
	public GUIText nombre_modelo_coche;
	public GameObject[] array_modelos_coches;
	public GameObject[] array_barras_caracteristicas_coches;

	public Color color_nivel_bajo;	
	public Color color_nivel_medio;
	public Color color_nivel_alto;
	private int nivel_velocidad_maxima;
	private int nivel_caja_cambios;
	private int nivel_potencia;
	private int nivel_peso;
	public GUIText texto_experiencia;
	public GUIText texto_desbloqueo;
	
	private bool coche_desbloqueado;
	private int experiencia;
	
	public GUITexture boton_iniciar_carrera;
	public GUIText guitext_boton_iniciar_carrera;
	public GUITexture boton_flecha_derecha;
	public GUITexture boton_flecha_izquierda;
	private bool boton_iniciar_carrera_pulsado=false;
	private bool boton_flecha_derecha_pulsado=false;
	private bool boton_flecha_izquierda_pulsado=false;
	private int dinero;
	/// <summary>
	/// Alpha applied to an arrow texture while it is held; luminosidad_boton is the alpha restored
	/// on release.
	/// </summary>
	private float luminosidad_boton_pulsado=0.2F;
	private float luminosidad_boton=1;
	private AudioSource efecto_sonido_boton;
	/// <summary>
	/// Set by CargarEscena; blocks new touches and any second scene load once a load has begun.
	/// </summary>
	private bool cargando_escena=false;
	public AudioClip clip_sonido_comprar;
	public AudioClip clip_sonido_boton;
	public GameObject letreros_full_version;
	/// <summary>
	/// Index of the car shown; the same index is used in the models, bars and names arrays, so they
	/// must line up.
	/// </summary>
	private int contador_coche;

	public virtual Color GetColorNivelBajo ()
	{
		return color_nivel_bajo;
	}
	
	public virtual Color GetColorNivelMedio ()
	{
		return color_nivel_medio;
	}
	
	public virtual Color GetColorNivelAlto ()
	{
		return color_nivel_alto;
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		experiencia=PlayerPrefs.GetInt("EXP", 0);
		VariablesGlobales.lluvia_activa=false;
		AjustarGUI();

		efecto_sonido_boton=(AudioSource) GetComponent(typeof(AudioSource));
		texto_experiencia.text=TextoJuego.experiencia + " " + experiencia.ToString();
		// Start sets car 0's bars, text and lock state but does not call MostrarModeloCoche, so
		// the model visible at first is whichever one the scene has active.
		EstablecerBarritasNiveles(0);
		EstablecerTextoDesbloqueo(0);
		ComprobarCocheDesbloqueado(0);
		this.nombre_modelo_coche.text=VariablesGlobales.nombre_coche_seleccionado[0];
	}
	
	public virtual void Update ()
	{
		Vector2 input_position;
		int i;
		Color color;
		for (i = 0; i < Input.touchCount ; ++i) 
	    {
	        if (Input.GetTouch(i).phase == TouchPhase.Began && !cargando_escena) 
	        {
	            input_position = Input.GetTouch(i).position;
			    // A touch on the start button while the car is locked is ignored and falls through
			    // to the arrow checks.
			    if(this.boton_iniciar_carrera.HitTest(input_position) && coche_desbloqueado==true)
			    {
				    this.boton_iniciar_carrera_pulsado=true;
			    }
			    else if(this.boton_flecha_derecha.HitTest(input_position))
			    {
	                this.boton_flecha_derecha_pulsado=true;
				    color=boton_flecha_derecha.guiTexture.color;
				    color.a=luminosidad_boton_pulsado;
				    boton_flecha_derecha.guiTexture.color=color;
			    }
			    else if(this.boton_flecha_izquierda.HitTest(input_position))
			    {
	                this.boton_flecha_izquierda_pulsado=true;
				    color=boton_flecha_izquierda.guiTexture.color;
				    color.a=luminosidad_boton_pulsado;
				    boton_flecha_izquierda.guiTexture.color=color;
			    }
	        }
	    }
	    
	    if(Input.touchCount==0)
	    {
            if(this.boton_iniciar_carrera_pulsado==true)
            {
                this.boton_iniciar_carrera_pulsado=false;
			    VariablesGlobales.coche_seleccionado=contador_coche;
			    // RALLY_WC goes straight to the preload scene, the other two modes go to a
			    // test-selection scene, and any other mode loads nothing.
			    if(VariablesGlobales.modo_juego=="RALLY_WC")
			        StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			    else if(VariablesGlobales.modo_juego=="RALLY_CRONO")
                    StartCoroutine(CargarEscena("ESCENA_SELECCION_PRUEBA_CRONOMETRADA"));
                else if(VariablesGlobales.modo_juego=="RALLY_DRIFT")
                    StartCoroutine(CargarEscena("ESCENA_SELECCION_PRUEBA_DRIFTING"));
            }
            else if(this.boton_flecha_derecha_pulsado==true)
            {
                this.boton_flecha_derecha_pulsado=false;
				color=boton_flecha_derecha.guiTexture.color;
				color.a=this.luminosidad_boton;
				boton_flecha_derecha.guiTexture.color=color;

				efecto_sonido_boton.PlayOneShot(this.clip_sonido_boton);

                // Wraps forward: with 6 models, index 5 goes to 0.
                if(contador_coche==this.array_modelos_coches.Length-1)
                    contador_coche=0;
                else
                    ++contador_coche;
                
				// Order matters: the unlock text is written first and ComprobarCocheDesbloqueado
				// then clears it for an unlocked car; swapped, an unlocked car would show its
				// requirement.
				EstablecerTextoDesbloqueo(contador_coche);
				ComprobarCocheDesbloqueado(contador_coche);
				EstablecerBarritasNiveles(this.contador_coche);
				MostrarModeloCoche(this.contador_coche);
				nombre_modelo_coche.text=VariablesGlobales.nombre_coche_seleccionado[contador_coche];
            }
            else if(this.boton_flecha_izquierda_pulsado==true)
            {
                this.boton_flecha_izquierda_pulsado=false;
				color=boton_flecha_izquierda.guiTexture.color;
				color.a=this.luminosidad_boton;
				boton_flecha_izquierda.guiTexture.color=color;
				efecto_sonido_boton.PlayOneShot(this.clip_sonido_boton);
                // Wraps backward: index 0 goes to the last model.
                if(contador_coche==0)
	                contador_coche=this.array_modelos_coches.Length-1;
	                else
	                --contador_coche;
				
				EstablecerTextoDesbloqueo(contador_coche);
				ComprobarCocheDesbloqueado(contador_coche);
				EstablecerBarritasNiveles(this.contador_coche);
				MostrarModeloCoche(this.contador_coche);
				nombre_modelo_coche.text=VariablesGlobales.nombre_coche_seleccionado[contador_coche];
            }   
	    }
	}
	
	/// <summary>
	/// Car 0 is always unlocked. Cars 1 to 5 need Version_COMPLETA and at least 5000, 10000, 20000,
	/// 40000 or 60000 EXP respectively, and any other index is locked. For example, 12000 EXP in
	/// the full version unlocks cars 0 to 2, while car 3 stays locked.
	/// </summary>
	public virtual void ComprobarCocheDesbloqueado (int c)
	{
		if(c==0)
		{
			coche_desbloqueado=true;
            texto_desbloqueo.text=string.Empty;
		}
		else if(c==1 && experiencia>=5000 && VariablesGlobales.version=="Version_COMPLETA")
		{
			coche_desbloqueado=true;
            texto_desbloqueo.text=string.Empty;
		}
		else if(c==2 && experiencia>=10000 && VariablesGlobales.version=="Version_COMPLETA")
		{
			coche_desbloqueado=true;
            texto_desbloqueo.text=string.Empty;
		}
		else if(c==3 && experiencia>=20000 && VariablesGlobales.version=="Version_COMPLETA")
		{
			coche_desbloqueado=true;
            texto_desbloqueo.text=string.Empty;
		}
		else if(c==4 && experiencia>=40000 && VariablesGlobales.version=="Version_COMPLETA")
		{
			coche_desbloqueado=true;
            texto_desbloqueo.text=string.Empty;
		}
		else if(c==5 && experiencia>=60000 && VariablesGlobales.version=="Version_COMPLETA")
		{
			coche_desbloqueado=true;
            texto_desbloqueo.text=string.Empty;
		}
		else
			coche_desbloqueado=false;
			
		// In Version_LITE the full-version signs show for every car except car 0. In
		// Version_COMPLETA the check below hides them for all cars, and any other version string
		// shows them for all.
		if(c==0 && VariablesGlobales.version=="Version_LITE")
			letreros_full_version.SetActive(false);
		else
			letreros_full_version.SetActive(true);

		if(VariablesGlobales.version=="Version_COMPLETA")
			letreros_full_version.SetActive(false);
	}
	
	/// <summary>
	/// An index above 5 leaves the previous text unchanged.
	/// </summary>
	public virtual void EstablecerTextoDesbloqueo (int c)
	{
		if(c==0)
		{
            texto_desbloqueo.text=string.Empty;
		}
		else if(c==1)
		{
			texto_desbloqueo.text="5000 EXP UNLOCK";
		}
		else if(c==2)
		{
			texto_desbloqueo.text="10000 EXP UNLOCK";
		}
		else if(c==3)
		{
			texto_desbloqueo.text="20000 EXP UNLOCK";
		}
		else if(c==4)
		{
			texto_desbloqueo.text="40000 EXP UNLOCK";
		}
		else if(c==5)
		{
			texto_desbloqueo.text="60000 EXP UNLOCK";
		}
	}
	
	public virtual void EstablecerBarritasNiveles (int numero_coche)
	{
		for(int i=0; i<this.array_barras_caracteristicas_coches.Length; i++)
			this.array_barras_caracteristicas_coches[i].SetActive(false);
		
		// Needs one bar object per car index; an index past the end throws.
		this.array_barras_caracteristicas_coches[numero_coche].SetActive(true);
			
	}
	
	public virtual void MostrarModeloCoche (int numero_coche)
	{
		for(int i=0; i<this.array_modelos_coches.Length; i++)
		{
			array_modelos_coches[i].SetActive(false);
			Vector3 posicion = array_modelos_coches[i].transform.position;
			// Every model, hidden or not, has its height reset to y = 1 each time a car is shown.
			posicion.y = 1;
			array_modelos_coches[i].transform.position = posicion;
		}
		array_modelos_coches[numero_coche].SetActive(true);
	}
	
    public virtual void AjustarGUI ()
	{
    	guitext_velocidad_maxima.text=TextoJuego.velocidad_maxima;
    	guitext_caja_cambios.text=TextoJuego.caja_cambios;
    	guitext_potencia.text=TextoJuego.potencia;
    	guitext_peso.text=TextoJuego.peso;
    	guitext_boton_iniciar_carrera.text=TextoJuego.boton_continuar;
	}
	
	public virtual IEnumerator CargarEscena (string escena)
	{
		// The guard keeps a second coroutine from loading the scene twice.
		if(!cargando_escena)
		{
			cargando_escena=true;
			efecto_sonido_boton.PlayOneShot(this.clip_sonido_boton);
			// The wait uses the length of the AudioSource's own assigned clip, not of
			// clip_sonido_boton, which was just played.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
	
	public virtual void Main ()
	{
	}
}
