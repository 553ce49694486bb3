/*
 * Shows a loading screen before a circuit is played. In the RALLY_WC and RALLY_CRONO modes, Start
 * hides the continue button and runs Continuar at once. In any other mode it shows a tutorial
 * screen and waits for the continue button to be touched. Once every finger has lifted, Update
 * switches the same widgets and starts Continuar. Continuar sets the title, the circuit name and
 * the circuit image, waits one second, and then hands the scene load to VariablesGlobales.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class EscenaPrecarga : MonoBehaviour
{
	public GUIText guitext_nombre_circuito;
	public GUITexture boton_continuar;
	public GUIText texto_boton_continuar;
	/// <summary>
	/// Set when a touch begins on the button and acted on only when no finger remains, so the
	/// action fires on release.
	/// </summary>
	private bool boton_continuar_pulsado = false;
	public GUIText titulo;
	public GUITexture gui_circuito;
	public GUITexture gui_tutorial;
	public GUIText gui_loading;
	public Texture2D[] array_imagenes_circuitos;
	private AudioSource efecto_sonido_boton;
	
	public virtual void Awake ()
	{
	    efecto_sonido_boton = (AudioSource) GetComponent(typeof(AudioSource));
	}
	
	public virtual void Start ()
	{
		if(VariablesGlobales.modo_juego=="RALLY_WC" || VariablesGlobales.modo_juego=="RALLY_CRONO")
		{
			boton_continuar.gameObject.SetActive(false);
            texto_boton_continuar.gameObject.SetActive(false);
			gui_loading.enabled=true;
			gui_tutorial.guiTexture.enabled=false;
			guitext_nombre_circuito.guiText.enabled=true;
			gui_circuito.guiTexture.enabled=true;
			StartCoroutine(Continuar());
		}
		else
		{
			guitext_nombre_circuito.guiText.enabled=false;
			gui_circuito.guiTexture.enabled=false;
			gui_loading.enabled=false;
			texto_boton_continuar.text=TextoJuego.boton_continuar;
			titulo.text="HOW TO DRIFT";
		}
	}
	
	public virtual IEnumerator Continuar ()
	{
		if(VariablesGlobales.modo_juego=="RALLY_WC")
		{
			// Only the championship mode makes this call, and it comes before the circuit name is
			// read on the next line.
			VariablesGlobales.SetCircuitoTextoEscenaMundial();
			guitext_nombre_circuito.text=VariablesGlobales.GetCircuitoTextoEscenas();
			titulo.text=TextoJuego.campeonato_de_rally_extremo;
			EstablecerImagenCircuito();
			// The one-second pause keeps the name and image on screen before the next scene loads.
			yield return new WaitForSeconds(1);
			VariablesGlobales.GestionarCargaSiguienteCircuitoMundial();
		}
		else if(VariablesGlobales.modo_juego=="RALLY_CRONO")
		{
			guitext_nombre_circuito.text=VariablesGlobales.GetCircuitoTextoEscenas();
			titulo.text=TextoJuego.boton_pruebas_libres_cronometradas;
			EstablecerImagenCircuito();
			yield return new WaitForSeconds(1);
			VariablesGlobales.CargarEscenaCircuito();
		}
		else
		{
			guitext_nombre_circuito.text=VariablesGlobales.GetCircuitoTextoEscenas();
			titulo.text=TextoJuego.boton_pruebas_drifting;
			EstablecerImagenCircuito();
			yield return new WaitForSeconds(1);
			VariablesGlobales.CargarEscenaCircuito();
		}
	}
	
	public virtual void Update ()
	{
		Vector2 input_position;
		for (int i = 0; i < Input.touchCount ; ++i) 
	    {
	        if (Input.GetTouch(i).phase == TouchPhase.Began) 
	        {
	            input_position = Input.GetTouch(i).position;
			    // The activeSelf check stops a hidden button from registering touches, as in the
			    // rally modes where Start deactivated it.
			    if(this.boton_continuar.HitTest(input_position) && this.boton_continuar.gameObject.activeSelf==true)
				    this.boton_continuar_pulsado=true;
	        }
	    }
		if(Input.touchCount==0)
	    {
            if(this.boton_continuar_pulsado==true)
            {
                // Cleared first so that the next frame with no touches does not start Continuar
                // again.
                this.boton_continuar_pulsado=false;
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);
			    this.boton_continuar.gameObject.SetActive(false);
                this.texto_boton_continuar.gameObject.SetActive(false);
			    gui_loading.enabled=true;
			    gui_tutorial.guiTexture.enabled=false;
			    guitext_nombre_circuito.guiText.enabled=true;
			    gui_circuito.guiTexture.enabled=true;
			    StartCoroutine(Continuar());
            }
	    }
	}
	
	public virtual void EstablecerImagenCircuito ()
	{
		// imagen_circuito must be a valid index into the inspector-assigned array, or
		// IndexOutOfRangeException is thrown.
		gui_circuito.texture=array_imagenes_circuitos[VariablesGlobales.imagen_circuito];
	}
	
	public virtual void Main ()
	{
	}
}
