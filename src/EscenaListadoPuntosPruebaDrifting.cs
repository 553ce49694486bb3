/*
 * Shows the high-score table for the current circuit. Start launches a coroutine that posts a
 * request to a score server and splits the reply into a flat list of fields. OnGUI redraws that
 * list every frame as a four-column table inside a scroll view. Update scrolls the table by
 * dragging with the first finger. Once a touch that began on the rankings button is released, it
 * plays the button sound and loads the ranking-selection scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaListadoPuntosPruebaDrifting : MonoBehaviour 
{
	public GUIText titulo;
	public GUITexture boton_menu_rankings;
	public GUIText guitext_boton_menu_rankings;
	
	/// <summary>
	/// Set when a touch begins over the rankings button, and never cleared; the scene change waits
	/// until no finger remains, so the button acts on release.
	/// </summary>
	private bool boton_menu_rankings_pulsado = false;
	/// <summary>
	/// Update restarts CargarEscena on every touch-free frame once the button was pressed, so this
	/// flag makes only the first call play the sound and load the scene.
	/// </summary>
	private bool cargando_escena = false;
	
	/// <summary>
	/// Width of each of the four table columns, computed once in Awake from the screen width.
	/// </summary>
	private float AnchoFila;
	public GUISkin MiSkinTABLA;
	public GUISkin MiSkinTABLACABECERA;
	
	/// <summary>
	/// Shared by Update, which shifts it by finger drags, and OnGUI, which hands it to the scroll
	/// view and stores back what the view returns.
	/// </summary>
	private Vector2 posicion_scroll;
	private float posicion_anterior_y;
	
	private	AudioSource efecto_sonido_boton;
	private Vector2 input_position;
	
	void Awake()
	{
		// Runs in Awake, so the column width and skin sizes are set before the first OnGUI draws
		// the table.
		EstablecerParametrosOnGUI();
		AjustarGUI();
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
	}
	
	void Start()
	{    	
		// Until the reply arrives, NumeroScores stays 0, so OnGUI draws only the header row.
		StartCoroutine(show_highscore(VariablesGlobales.GetCircuitoTextoBBDD()));  
	}
	
    void Update() 
    {
        if (Input.touchCount > 0) 
        {
            Touch originalTouch = Input.touches[0];
           	
			if (originalTouch.phase == TouchPhase.Began)
            {
                posicion_anterior_y = 0f;
            }
            else if (originalTouch.phase == TouchPhase.Ended)
            {
                posicion_anterior_y = 0f;
            }
            else if (originalTouch.phase == TouchPhase.Moved) 
			{
                posicion_anterior_y = originalTouch.deltaPosition.y;
                // Dragging adds twice the finger's vertical movement since the last frame to the
                // scroll offset.
                posicion_scroll.y += originalTouch.deltaPosition.y * 2;
            }
        }
		
		int i = 0;
		// Every touch, not only the first, is tested against the button when it begins.
		while (i < Input.touchCount) 
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began) 
			{
				input_position = Input.GetTouch(i).position;
				if (boton_menu_rankings.HitTest(input_position))
				{
					boton_menu_rankings_pulsado = true;
				}
			}
			++i;
		}
		
		if (Input.touchCount == 0) {
			if (boton_menu_rankings_pulsado) StartCoroutine(CargarEscena("ESCENA_SELECCION_RANKING_PRUEBA_DRIFTING"));
		}
   	}
	
	void OnGUI()
    {
		// The table sits in a box 5% from the left and 15% from the top, 90% wide and 60% tall,
		// and the scroll view fills that box.
		GUILayout.BeginArea(new Rect(Screen.width * 0.05f, Screen.height * 0.15f, Screen.width * 0.9f, Screen.height * 0.6f));
		posicion_scroll = GUILayout.BeginScrollView (posicion_scroll, GUILayout.Width(Screen.width * 0.9f), GUILayout.Height(Screen.height * 0.6f));
		
		GUILayout.BeginHorizontal();
		// The header skin is set before the title row and replaced by the row skin afterwards, so
		// the two kinds of row keep separate styles.
		GUI.skin = MiSkinTABLACABECERA;
		GUILayout.Label(TextoJuego.posicion, GUILayout.Width(AnchoFila));
		GUILayout.Label(TextoJuego.nombre, GUILayout.Width(AnchoFila));
		GUILayout.Label(TextoJuego.puntuacion, GUILayout.Width(AnchoFila));
		GUILayout.Label(TextoJuego.modelo_monoplaza, GUILayout.Width(AnchoFila));
		GUILayout.EndHorizontal();
		
		GUI.skin = MiSkinTABLA;
	
		// Each score uses three consecutive entries: name at i*3, points at i*3+1 and car at
		// i*3+2. The position column is i+1, so rows keep the order the server sent them in.
		for(int i=0;i<NumeroScores;i++)
		{
			string nombre = received_data[i*3] as string;
			string puntos = received_data[i*3+1] as string;
			string coche = received_data[i*3+2] as string;
			GUILayout.BeginHorizontal();
			GUILayout.Label(""+(i+1), GUILayout.Width(AnchoFila));
			GUILayout.Label("" + nombre, GUILayout.Width(AnchoFila));
			GUILayout.Label("" + puntos, GUILayout.Width(AnchoFila));
			GUILayout.Label("" + coche, GUILayout.Width(AnchoFila));
			GUILayout.EndHorizontal();
		}	
		
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	}
	
	private UnityScript.Lang.Array received_data;
	private int NumeroScores;
	
	IEnumerator show_highscore(string Circuito)
	{
		WWWForm form = new WWWForm();
		form.AddField("action","show_highscore_des");
		form.AddField ("circuito", Circuito);
		
		string url = "http://www.rallyscores.example/Unity3D/HighScoreRally.php";
		WWW w = new WWW(url,form);
		yield return w;
		
		// The reply is a run of fields, each closed by "</next>", so splitting leaves an empty
		// entry after the last marker.
		received_data = (UnityScript.Lang.Array)System.Text.RegularExpressions.Regex.Split(w.text,"</next>");
		// The trailing entry is dropped before dividing: "A</next>900</next>B</next>" splits into
		// 4 entries, giving (4 - 1) / 3 = 1 score.
		NumeroScores = (received_data.length-1)/3;
	}
	
	void EstablecerParametrosOnGUI()
	{
		// At 1000 px of width each column is about 212 px, so the four columns take about 851 px
		// of the 900 px area.
		AnchoFila = Screen.width/4.7f;
		// Screen.width is an int, so these divisions truncate: at 1000 px this gives a 10 px top
		// margin, a 5 px right margin and a font size of 20.
		MiSkinTABLA.label.margin.top = Screen.width/100;
		MiSkinTABLA.label.margin.right = Screen.width/200;
		MiSkinTABLA.label.alignment = TextAnchor.MiddleCenter;
		
		MiSkinTABLACABECERA.label.fontSize = Screen.width/50;
		MiSkinTABLACABECERA.label.margin.right = Screen.width/200;
		
		MiSkinTABLA.label.fontSize = Screen.width/50;
	}
	
	//Ajusta los textos a los establecidos por los ficheros de idioma
	void AjustarGUI()
	{
		titulo.text = TextoJuego.ranking_prueba_drift + ": " + VariablesGlobales.GetCircuitoTextoEscenas();
		guitext_boton_menu_rankings.text = TextoJuego.boton_ranking_pruebas_drifting;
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
