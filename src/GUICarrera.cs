/*
 * Drives the race HUD and a fading centre-screen message. FixedUpdate samples the player's
 * rigidbody speed, which Update converts into the speedometer text alongside the gear and the time
 * and lap lines. MostrarNuevoMensaje resets the message to alpha 0 and raises aumentar_alpha.
 * FixedUpdate then fades the message in, starts DisminuirAlpha to hold it, and fades it out once
 * that coroutine sets disminuir_alpha. The GameLogic object and its components must exist before
 * Start runs, because they are looked up there and used on every frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUICarrera : MonoBehaviour {

	public GUIText guitext_mensaje;
	public GUITexture fondo_mensaje;
	public GameObject minimap;

	/// <summary>
	/// These two flags hold the fade state: fading in, fading out, or neither while the message is
	/// held at full alpha.
	/// </summary>
	private bool aumentar_alpha = false;
	private bool disminuir_alpha = false;

	private float duracion_mensaje=0;

	private bool mostrar_mensaje=false;

	private bool mostrar_mensaje_estatico=false;
	private bool desactivando_mensaje=false;

	private GameObject objeto_gamelogic;

	private CronometroCarrera script_cronometro;
	private GameLogic script_gamelogic;
	private CambioCamara script_cambio_camara;

	private ControlCochePlayer script_control_coche_player;

	public GUIText hud_velocimetro;
	public GUIText hud_marchas;
	public GUIText hud_crono_y_lap;

	private GameObject player;
	
	private float velocidad_rigidbody;

	private int numero_vueltas_carrera;

	void Awake () {
		numero_vueltas_carrera=PlayerPrefs.GetInt("NumeroVueltasCarreras", 3);

		// Looked up in Awake so that Start can fetch the CronometroCarrera, GameLogic and
		// CambioCamara components from this object.
		objeto_gamelogic=GameObject.Find("GameLogic");

		// The message and its background begin hidden; FixedUpdate only fades them while the text
		// object is active.
		guitext_mensaje.gameObject.SetActive(false);
		fondo_mensaje.gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start () {
		AjustarGUI();

		player=GameObject.FindGameObjectWithTag("Player");

		script_cronometro=objeto_gamelogic.GetComponent<CronometroCarrera>();
		script_gamelogic=objeto_gamelogic.GetComponent<GameLogic>();
		script_cambio_camara=objeto_gamelogic.GetComponent<CambioCamara>();

		script_control_coche_player=player.GetComponent<ControlCochePlayer>();


	}

	void FixedUpdate () {

		// Cached here and read in Update, so the speedometer text shows the value from the last
		// physics step.
		velocidad_rigidbody=player.rigidbody.velocity.magnitude;

		if(guitext_mensaje.gameObject.activeSelf){
		
			if(aumentar_alpha){
				// Each physics step adds 0.01 alpha to both the text and the background. At a
				// fixed step of 0.02 s, fading from 0 to 1 takes 100 steps, or 2 s.
				if(guitext_mensaje.color.a<1){
					float a=guitext_mensaje.color.a+0.01f;;
					Color c=guitext_mensaje.color;
					c.a=a;
					guitext_mensaje.color=c;

					float a2=fondo_mensaje.color.a+0.01f;;
					Color c2=fondo_mensaje.color;
					c2.a=a2;
					fondo_mensaje.color=c2;


				}else if(guitext_mensaje.color.a>=1){
					// Fade-in stops here and the hold begins; the fade-out flag is raised only
					// after the coroutine has waited duracion_mensaje.
					aumentar_alpha=false;
					//Corrutina
					StartCoroutine(DisminuirAlpha(duracion_mensaje));
				}
			
			}
			else if(disminuir_alpha){
				
					float a=guitext_mensaje.color.a-0.01f;;
					Color c=guitext_mensaje.color;
					c.a=a;
					guitext_mensaje.color=c;

					float a2=fondo_mensaje.color.a-0.01f;;
					Color c2=fondo_mensaje.color;
					c2.a=a2;
					fondo_mensaje.color=c2;

					// Once the text reaches alpha 0, both objects are hidden, so FixedUpdate does
					// nothing more until the next message.
					if(guitext_mensaje.color.a<=0){
						disminuir_alpha=false;

					    guitext_mensaje.gameObject.SetActive(false);
						fondo_mensaje.gameObject.SetActive(false);
					}
				
			
			}
		} 
	}
	// Update is called once per frame
	void Update () {
		//Velocidad actual
		hud_velocimetro.text=Mathf.FloorToInt(velocidad_rigidbody*3.6f)+" Km/h";

		// The gear index from ControlCochePlayer is shown plus one, so index 0 is displayed as "1
		// Gear".
		hud_marchas.text=(script_control_coche_player.GetMarchaActual()+1)+" Gear";


		if(VariablesGlobales.modo_juego=="RALLY_DRIFT")
			hud_crono_y_lap.text="Tiempo : "+script_cronometro.TiempoCronoTexto()+"   Lap: "+script_gamelogic.GetLap().ToString()+"/3";
		else 
			hud_crono_y_lap.text="Tiempo : "+script_cronometro.TiempoCronoTexto();

	}

	public IEnumerator DisminuirAlpha(float t){


		// WaitForSeconds uses scaled time, so the hold stretches or shrinks with Time.timeScale.
		yield return new WaitForSeconds(t);

		disminuir_alpha=true;

		


	}

	/// <summary>
	/// Restarts the message from alpha 0 and hides the minimap. t is how long the message stays
	/// fully visible; a fade-out or hold left from the previous message is cancelled.
	/// </summary>
	public void MostrarNuevoMensaje(string msj,float t) {
		minimap.SetActive(false);
		StopAllCoroutines();
		disminuir_alpha=false;
		duracion_mensaje=t;
		guitext_mensaje.text=msj;
		
		//Alpha
		int a=0;


		Color c=guitext_mensaje.color;
		c.a=a;
		guitext_mensaje.color=c;
	

		int a2=0;

		
		Color c2=fondo_mensaje.color;
		c2.a=a2;
		fondo_mensaje.color=c2;
		
		// The fade itself is carried out step by step in FixedUpdate.
		aumentar_alpha=true;
		
		guitext_mensaje.gameObject.SetActive(true);
		fondo_mensaje.gameObject.SetActive(true);
		
	}

	/// <summary>
	/// Centres the background vertically on the message's pixel offset. For example, an offset y of
	/// 200 with an inset height of 80 gives y = 200 - 40 = 160, so the background spans 160 to 240.
	/// </summary>
	public void AjustarGUI () {

		float n_y=guitext_mensaje.pixelOffset.y-(fondo_mensaje.pixelInset.height/2);
		
		Rect r_fm=fondo_mensaje.pixelInset;
		
		r_fm.y=n_y;
		
		fondo_mensaje.pixelInset=r_fm;
		
	}



}
