/*
 * Shows the summary of a finished drifting run and offers two touch buttons: one opens the score
 * table for the circuit, the other sends the score to a server. Awake puts time scale and volume
 * back to 1 and writes the formatted run time. Start then fills the labels with localized text,
 * the circuit, the raw points and a total that subtracts a time penalty. Update records which
 * button a touch began on and acts only once every finger has lifted. The upload runs as a
 * coroutine that reports its progress in the server info label.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaResultadoPruebaDrifting : MonoBehaviour 
{	
	public GUISkin mi_skin;
	public GUITexture boton_ver_ranking;
	public GUITexture boton_subir_score;
	
	public GUIText guitext_boton_ver_ranking;
	public GUIText guitext_boton_subir_score;
	
	/// <summary>
	/// Both flags are set on touch start and read on release. The ranking flag is never cleared,
	/// and the guard in CargarEscena keeps repeated calls from loading twice.
	/// </summary>
	private bool boton_ver_ranking_pulsado = false;
	private bool boton_subir_score_pulsado = false;
	
	string texto_tiempo_crono;
	
	public GUIText guitext_titulo;
	public GUIText guitext_texto_tiempo;
	
	public GUIText guitext_texto_puntuacion_drift;
	public GUIText guitext_texto_puntuacion_total_drift;
	public GUIText guitext_texto_circuito_drift;
	public GUIText guitext_texto_info_server;
	
	public GUIText guitext_valor_tiempo_drift;
	public GUIText guitext_valor_circuito_drift;
	public GUIText guitext_valor_puntuacion_drift;
	public GUIText guitext_valor_puntuacion_total_drift;
	
	private	AudioSource efecto_sonido_boton;
	private bool cargando_escena = false;
	private Vector2 input_position;
	
	void Awake()
	{
		// Restores normal time and sound, which the previous scene may have changed.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		// Called in Awake, before Start fills in the remaining labels.
		FormatearTiempo();
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
	}
	
	void Start(){
		AjustarGUI();
	}
	
	// Update is called once per frame
	void Update () 
	{		
		int i = 0;
		while (i < Input.touchCount) 
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began) 
			{
				input_position = Input.GetTouch(i).position;

				// The else-if means a touch that overlaps both buttons counts only for the ranking
				// button.
				if (boton_ver_ranking.HitTest (input_position))
				{
					boton_ver_ranking_pulsado = true;
				}
				else if (boton_subir_score.HitTest (input_position))
				{
					boton_subir_score_pulsado = true;
				}
			}
			++i;
		}
		
		if (Input.touchCount == 0) 
		{
			if (boton_ver_ranking_pulsado) {
	       		StartCoroutine(CargarEscena("ESCENA_LISTADO_PUNTOS_PRUEBA_DRIFTING"));
			}
			else if (boton_subir_score_pulsado) {
				// Cleared at once so the upload starts a single time, even though touchCount stays
				// 0 on the frames that follow.
				boton_subir_score_pulsado = false;
				// Sends the stored pilot name, the total after the time penalty, the circuit key
				// and the name of the selected car.
				StartCoroutine(submit_highscore(PlayerPrefs.GetString("NombrePiloto"), CalcularPuntuacionTotalDrift().ToString(), VariablesGlobales.GetCircuitoTextoBBDD(), VariablesGlobales.nombre_coche_seleccionado[VariablesGlobales.coche_seleccionado]));
				
				// The button and its label are hidden, and the inset is moved to x = Screen.width
				// so the button's rectangle starts at the right screen edge.
				boton_subir_score.gameObject.SetActive(false);
				guitext_boton_subir_score.gameObject.SetActive(false);
				Rect inset_boton_subir_score = boton_subir_score.guiTexture.pixelInset;
				inset_boton_subir_score.x = Screen.width;
				boton_subir_score.guiTexture.pixelInset = inset_boton_subir_score;
			}
		}
	}
	
	IEnumerator submit_highscore(string player_name, string player_score, string etapa, string coche) {
		WWWForm form = new WWWForm();
		form.AddField("action","submit_highscore");
		form.AddField ("name", player_name);
		form.AddField ("score", player_score);
		form.AddField ("circuito", etapa);
		form.AddField ("coche", coche);

		guitext_texto_info_server.gameObject.SetActive(true);
		guitext_texto_info_server.text = TextoJuego.conectando;
		
		string url = "http://www.rallyscores.example/Unity3D/HighScoreRally.php";
		WWW w = new WWW(url,form);
		yield return w;
		// An empty or null error counts as success and shows the received message; otherwise the
		// error text itself is displayed.
		guitext_texto_info_server.text = string.IsNullOrEmpty(w.error) ? TextoJuego.datos_recibidos : w.error;
	}
	
	//Establece los valores de los textos
	void AjustarGUI()
	{
		guitext_titulo.text = TextoJuego.resumen_prueba_drift;

		guitext_texto_circuito_drift.text = TextoJuego.circuito + ": ";
		guitext_valor_circuito_drift.text = VariablesGlobales.GetCircuitoTextoEscenas();
		guitext_texto_tiempo.text = TextoJuego.tiempo + ": ";
		// The server info label stays hidden until an upload begins.
		guitext_texto_info_server.gameObject.SetActive(false);
		
		guitext_texto_puntuacion_drift.text = TextoJuego.puntuacion + ": ";
		guitext_texto_puntuacion_total_drift.text = TextoJuego.puntuacion_total + ": ";
		guitext_valor_puntuacion_drift.text = VariablesGlobales.puntuacion_drifting.ToString();
		guitext_valor_puntuacion_total_drift.text = CalcularPuntuacionTotalDrift().ToString() + " (" + TextoJuego.puntuacion + " - " + TextoJuego.tiempo + ")";
		guitext_boton_ver_ranking.text = TextoJuego.boton_ver_ranking + ": " + VariablesGlobales.GetCircuitoTextoEscenas();
		guitext_boton_subir_score.text = TextoJuego.boton_subir_puntuacion_ranking;
	}
	
	public int CalcularPuntuacionTotalDrift()
	{
		// Each second of run time costs 250 points, and the cast truncates: 10000 points over 30.5
		// s gives 10000 - 7625 = 2375. The total can be negative.
		int puntuacion_rally = (int)(VariablesGlobales.puntuacion_drifting - (VariablesGlobales.tiempo_rally* 250));
		return puntuacion_rally;
	}
	
	void FormatearTiempo()
	{
		float aux = VariablesGlobales.tiempo_rally;
		// The cast applies to aux before dividing, so this is integer division: 125.5 s gives 2
		// minutes.
		int minutos = (int)aux/60;
        int segundos = (int)aux % 60;
        // Hundredths come from the fractional part: 125.5 * 100 = 12550, and 12550 % 100 = 50, so
        // the text reads "02:05:50".
        int centseg = (int)((aux*100) % 100);

		texto_tiempo_crono = string.Format("{0:00}:{1:00}:{2:00}", minutos, segundos,centseg);
		guitext_valor_tiempo_drift.text = texto_tiempo_crono;
	}
	
	//Transición a otra escena
	IEnumerator CargarEscena(string escena)
	{
		if (cargando_escena == false)
		{
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			
			Application.LoadLevel(escena);
		}
	}
}
