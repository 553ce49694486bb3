/*
 * Lets the player choose which of twenty-four stage tables to view. Each of the twelve rallies has
 * two buttons, and each button has its own flag. Update records which button a touch began on, and
 * only while no scene load is under way. Once every finger has lifted, it stores the matching
 * circuit key in VariablesGlobales and loads the time-listing scene. CargarEscena plays the button
 * sound first and loads the scene only after the clip has finished, and its flag keeps a second
 * load from starting.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaSeleccionRankingPruebaCronometrada : MonoBehaviour {
	/// <summary>
	/// Buttons come in pairs per rally, named "a" and "b"; the a button of rally N maps to circuit
	/// key 2N and the b button to 2N+1.
	/// </summary>
	public GUITexture boton_rally_0_a_gran_bretana;
	public GUITexture boton_rally_0_b_gran_bretana;
	public GUITexture boton_rally_1_a_finlandia;
	public GUITexture boton_rally_1_b_finlandia;
	public GUITexture boton_rally_2_a_mexico;
	public GUITexture boton_rally_2_b_mexico;
	public GUITexture boton_rally_3_a_nueva_zelanda;
	public GUITexture boton_rally_3_b_nueva_zelanda;
	public GUITexture boton_rally_4_a_corcega;
	public GUITexture boton_rally_4_b_corcega;
	public GUITexture boton_rally_5_a_portugal;
	public GUITexture boton_rally_5_b_portugal;
	public GUITexture boton_rally_6_a_spain;
	public GUITexture boton_rally_6_b_spain;
	public GUITexture boton_rally_7_a_suecia;
	public GUITexture boton_rally_7_b_suecia;
	public GUITexture boton_rally_8_a_kenya;
	public GUITexture boton_rally_8_b_kenya;
	public GUITexture boton_rally_9_a_argentina;
	public GUITexture boton_rally_9_b_argentina;
	public GUITexture boton_rally_10_a_australia;
	public GUITexture boton_rally_10_b_australia;
	public GUITexture boton_rally_11_a_marruecos;
	public GUITexture boton_rally_11_b_marruecos;
	
	/// <summary>
	/// One flag per button, each matching the button with the same name. Flags are set when a touch
	/// begins and are never cleared; the chain in Update reads them on release.
	/// </summary>
	private bool boton_rally_0_a_gran_bretana_pulsado = false;
	private bool boton_rally_0_b_gran_bretana_pulsado = false;
	private bool boton_rally_1_a_finlandia_pulsado = false;
	private bool boton_rally_1_b_finlandia_pulsado = false;
	private bool boton_rally_2_a_mexico_pulsado = false;
	private bool boton_rally_2_b_mexico_pulsado = false;
	private bool boton_rally_3_a_nueva_zelanda_pulsado = false;
	private bool boton_rally_3_b_nueva_zelanda_pulsado = false;
	private bool boton_rally_4_a_corcega_pulsado = false;
	private bool boton_rally_4_b_corcega_pulsado = false;
	private bool boton_rally_5_a_portugal_pulsado = false;
	private bool boton_rally_5_b_portugal_pulsado = false;
	private bool boton_rally_6_a_spain_pulsado = false;
	private bool boton_rally_6_b_spain_pulsado = false;
	private bool boton_rally_7_a_suecia_pulsado = false;
	private bool boton_rally_7_b_suecia_pulsado = false;
	private bool boton_rally_8_a_kenya_pulsado = false;
	private bool boton_rally_8_b_kenya_pulsado = false;
	private bool boton_rally_9_a_argentina_pulsado = false;
	private bool boton_rally_9_b_argentina_pulsado = false;
	private bool boton_rally_10_a_australia_pulsado = false;
	private bool boton_rally_10_b_australia_pulsado = false;
	private bool boton_rally_11_a_marruecos_pulsado = false;
	private bool boton_rally_11_b_marruecos_pulsado = false;
	
	/// <summary>
	/// Looked up from this object in Awake; its clip supplies both the sound and the wait before
	/// the scene loads.
	/// </summary>
	private	AudioSource efecto_sonido_boton;
	/// <summary>
	/// Starts false and becomes true in the first CargarEscena call. Update also checks it, so new
	/// touches are ignored once a load has begun.
	/// </summary>
	private bool cargando_escena = false;
	private Vector2 input_position;
	
	public GUIText titulo;
	
	/// <summary>
	/// AjustarGUI runs in Awake, so the title holds the localized text before the first frame.
	/// </summary>
	void Awake()
	{
		AjustarGUI();
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
	}
	
	// Update is called once per frame
	void Update () 
	{
		int i = 0;
		// Every touch is examined, so a second finger that begins over a different button can set
		// a second flag in the same frame.
		while (i < Input.touchCount) {
			// A touch only counts on the frame it begins, and only while no load is in progress.
			if (Input.GetTouch(i).phase == TouchPhase.Began && cargando_escena == false) {
				// Kept in a field, but only used within this check.
				input_position = Input.GetTouch(i).position;

				// In the else-if chain a touch marks at most one button, the first in the list
				// whose texture it hits, so overlapping buttons resolve in list order.
				if (boton_rally_0_a_gran_bretana.HitTest (input_position)) boton_rally_0_a_gran_bretana_pulsado = true;
				else if (boton_rally_0_b_gran_bretana.HitTest (input_position)) boton_rally_0_b_gran_bretana_pulsado = true;
				else if (boton_rally_1_a_finlandia.HitTest (input_position)) boton_rally_1_a_finlandia_pulsado = true;
				else if (boton_rally_1_b_finlandia.HitTest (input_position)) boton_rally_1_b_finlandia_pulsado = true;
				else if (boton_rally_2_a_mexico.HitTest (input_position)) boton_rally_2_a_mexico_pulsado = true;
				else if (boton_rally_2_b_mexico.HitTest (input_position)) boton_rally_2_b_mexico_pulsado = true;
				else if (boton_rally_3_a_nueva_zelanda.HitTest (input_position)) boton_rally_3_a_nueva_zelanda_pulsado = true;
				else if (boton_rally_3_b_nueva_zelanda.HitTest (input_position)) boton_rally_3_b_nueva_zelanda_pulsado = true;
				else if (boton_rally_4_a_corcega.HitTest (input_position)) boton_rally_4_a_corcega_pulsado = true;
				else if (boton_rally_4_b_corcega.HitTest (input_position)) boton_rally_4_b_corcega_pulsado = true;
				else if (boton_rally_5_a_portugal.HitTest (input_position)) boton_rally_5_a_portugal_pulsado = true;
				else if (boton_rally_5_b_portugal.HitTest (input_position)) boton_rally_5_b_portugal_pulsado = true;
				else if (boton_rally_6_a_spain.HitTest (input_position)) boton_rally_6_a_spain_pulsado = true;
				else if (boton_rally_6_b_spain.HitTest (input_position)) boton_rally_6_b_spain_pulsado = true;
				else if (boton_rally_7_a_suecia.HitTest (input_position)) boton_rally_7_a_suecia_pulsado = true;
				else if (boton_rally_7_b_suecia.HitTest (input_position)) boton_rally_7_b_suecia_pulsado = true;
				else if (boton_rally_8_a_kenya.HitTest (input_position)) boton_rally_8_a_kenya_pulsado = true;
				else if (boton_rally_8_b_kenya.HitTest (input_position)) boton_rally_8_b_kenya_pulsado = true;
				else if (boton_rally_9_a_argentina.HitTest (input_position)) boton_rally_9_a_argentina_pulsado = true;
				else if (boton_rally_9_b_argentina.HitTest (input_position)) boton_rally_9_b_argentina_pulsado = true;
				else if (boton_rally_10_a_australia.HitTest (input_position)) boton_rally_10_a_australia_pulsado = true;
				else if (boton_rally_10_b_australia.HitTest (input_position)) boton_rally_10_b_australia_pulsado = true;
				else if (boton_rally_11_a_marruecos.HitTest (input_position)) boton_rally_11_a_marruecos_pulsado = true;
				else if (boton_rally_11_b_marruecos.HitTest (input_position)) boton_rally_11_b_marruecos_pulsado = true;
			}
			++i;
		}
		
		// Acting only when no finger remains makes each button fire on release; a finger still
		// held down delays the action.
		if (Input.touchCount == 0) 
		{
			// If several flags are set, the first one in this order wins, and the rest are
			// ignored.
			if (boton_rally_0_a_gran_bretana_pulsado == true){
				// Rally 0's a button maps to key 0, the first of the twenty-four keys.
				VariablesGlobales.SetCircuito("circuito_mundial_0");
				// Every branch loads the same listing scene; only the circuit key differs, and
				// that scene reads it from VariablesGlobales.
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_0_b_gran_bretana_pulsado == true){
				// A b button gets the odd key just after its a partner: rally 0 b gives key 1.
				VariablesGlobales.SetCircuito("circuito_mundial_1");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_1_a_finlandia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_2");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_1_b_finlandia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_3");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_2_a_mexico_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_4");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_2_b_mexico_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_5");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_3_a_nueva_zelanda_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_6");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_3_b_nueva_zelanda_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_7");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_4_a_corcega_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_8");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_4_b_corcega_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_9");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_5_a_portugal_pulsado == true){
				// For rally 5's a button the key is 2 * 5 = 10; its b partner gets 11.
				VariablesGlobales.SetCircuito("circuito_mundial_10");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_5_b_portugal_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_11");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_6_a_spain_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_12");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_6_b_spain_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_13");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_7_a_suecia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_14");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_7_b_suecia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_15");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_8_a_kenya_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_16");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_8_b_kenya_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_17");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_9_a_argentina_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_18");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_9_b_argentina_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_19");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_10_a_australia_pulsado == true){
				// For rally 10's a button the key is 2 * 10 = 20.
				VariablesGlobales.SetCircuito("circuito_mundial_20");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_10_b_australia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_21");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_11_a_marruecos_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_22");
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
			else if (boton_rally_11_b_marruecos_pulsado == true){
				// The last button, rally 11 b, gives 2 * 11 + 1 = 23, the highest key.
				VariablesGlobales.SetCircuito("circuito_mundial_23");
				// Because flags stay set, this branch runs again on every later touch-free frame.
				// Each call sets the same key again and starts a CargarEscena that does nothing
				// once the load has begun.
				StartCoroutine(CargarEscena("ESCENA_LISTADO_TIEMPOS_PRUEBA_CRONOMETRADA"));
			}
		}
	}
	
	//Transición a otra escena
	IEnumerator CargarEscena(string escena)
	{
		// Only the first call gets past this check; later calls end at once.
		if (cargando_escena == false)
		{
			// Set before the first yield so that calls started in later frames, while the sound
			// plays, are rejected.
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
			// Waiting for the clip's full length lets the sound finish before the scene changes.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			
			Application.LoadLevel(escena);
		}
	}
	
	//Ajusta los textos a los establecidos por los ficheros de idioma
	void AjustarGUI()
	{	
		// The title text comes from the TextoJuego strings.
		titulo.text = TextoJuego.seleccionar_ranking_prueba_crono;
	}
}
