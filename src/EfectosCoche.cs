using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Per-car effects driven from physics ticks: surface trails, skid particles and sound, drift
/// detection that swaps wheel friction, and exhaust fire; expects StatusCoche, ParametrosCoche,
/// ControlCochePlayer and RPM on the same object.
/// </summary>
[System.Serializable]
public class EfectosCoche : MonoBehaviour {

	//Ruedas del coche.
	private WheelCollider rueda_delantera_izquierda;
	private WheelCollider rueda_delantera_derecha;
	private WheelCollider rueda_trasera_izquierda;
	private WheelCollider rueda_trasera_derecha;
	
	//Grounds Hits de cada rueda.
	private WheelHit ground_hit_rueda_delantera_izquierda;
	private WheelHit ground_hit_rueda_delantera_derecha;
	private WheelHit ground_hit_rueda_trasera_izquierda;
	private WheelHit ground_hit_rueda_trasera_derecha;
	
	//Sonidos derrape.
	private AudioSource sound_tierra; //Sonido de ruedas en la tierra.
	public AudioClip clip_tierra;
	
	private AudioSource sound_derrape; //Sonido de ruedas chirriando en el asfalto.
	public AudioClip clip_derrape_asfalto;
	
	private AudioSource sound_escape; //Sonido de escape de coche al aplicar el turbo.
	public AudioClip clip_escape;
	
	private AudioSource sonido_motor;
	
	//String que define la superficie actual por la que pasan las ruedas.
	private string superficie; 
	
	//Partículas del coche.
	
	//Particulas del coche en función de la superficie en la que está.
	private ParticleSystem estela_ruedas_tierra_0;
	private ParticleSystem estela_ruedas_tierra_1;
	
	private ParticleSystem estela_ruedas_nieve_0;
	private ParticleSystem estela_ruedas_nieve_1;
	
	public GameObject objeto_estela_ruedas_tierra_0;
	public GameObject objeto_estela_ruedas_tierra_1;
	public GameObject objeto_estela_ruedas_nieve_0;
	public GameObject objeto_estela_ruedas_nieve_1;
	
	//Particulas de derrape.
	public GameObject objeto_particulas_derrape_tierra_0; 
	public GameObject objeto_particulas_derrape_tierra_1; 
	
	public GameObject objeto_particulas_derrape_asfalto_0; 
	public GameObject objeto_particulas_derrape_asfalto_1; 
		
	public GameObject objeto_particulas_derrape_nieve_0; 
	public GameObject objeto_particulas_derrape_nieve_1; 
		
	public GameObject trail_derrape_asfalto;
	
	private float stiffness_friccion_lateral_drifting; //Guardará el valor del stiffness de la fricción lateral a la hora de entrar en drifting.

	private bool derrapando;	//True = están las ruedas derrapando, false = el coche no está derrapando.
	private bool driftando;	//True = realizando drifting acertadamente.
	private bool intentar_drifting; //Intentando realizar un drifting.

	private bool sobre_suelo;	//True = Las 4 ruedas del coche están sobre una superficie sólida (suelo), false = El coche está en el aire.
	
	public GameObject shadow; //Guardará la sombra del coche.

	private float velocidad_rigidbody;
	
	private bool aplicamos_fuerza_auxiliar;
	
	private StatusCoche script_status_coche;//Script que contendrá propiedades generales del coche.
	private ParametrosCoche script_parametros_coche;//Script que contendrá propiedades relativas a la conducción del coche.
	private ControlCochePlayer script_control_coche_player;//Script de control de coche para el Player.
	private GestionarSalida script_gestionar_salida;//Script para gestionar el inicio de la carrera.
	private RPM script_rpm;//Script para gestionar las rpm del motor.
	
	public GameObject fuego_escape; //Fuego del escape del coche.
	
	private bool centro_masa_definido;
	
	/// <summary>
	/// All the particle fields, "GameLogic" and "Sonido_Motor" must exist before Awake runs, or the
	/// lookups below fail with a null reference.
	/// </summary>
	void Awake () {
		// Skid and dirt sources start playing muted and looping, so later code only toggles mute
		// and volume instead of restarting the clip.
		sound_derrape = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		sound_derrape.mute = true;
		sound_derrape.rolloffMode = AudioRolloffMode.Custom;
		sound_derrape.volume = 0.6f;
		
		sound_derrape.clip = clip_derrape_asfalto;
		sound_derrape.loop = true;
		sound_derrape.Play();
		
		sound_tierra = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		sound_tierra.mute = true;
		sound_tierra.rolloffMode = AudioRolloffMode.Custom;
		sound_tierra.volume = 0.1f;
		
		sound_tierra.clip = clip_tierra;
		sound_tierra.loop = true;
		sound_tierra.Play();
		
		sound_escape = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		sound_escape.rolloffMode = AudioRolloffMode.Custom;
		sound_escape.volume = 1.0f;
				
		sound_escape.clip = clip_escape;
		// The exhaust source never plays on its own; FuegoEscape drives it with PlayOneShot.
		sound_escape.pitch = 1.5f;
		
		script_status_coche = (StatusCoche) GetComponent(typeof(StatusCoche));
		script_parametros_coche = (ParametrosCoche) GetComponent(typeof(ParametrosCoche));
		script_control_coche_player = (ControlCochePlayer) GetComponent(typeof(ControlCochePlayer));
		script_gestionar_salida = (GestionarSalida) GameObject.Find("GameLogic").GetComponent(typeof(GestionarSalida));
		script_rpm = (RPM) GetComponent(typeof(RPM));
		
		//Particulas en función de la superficie.
		estela_ruedas_tierra_0 = (ParticleSystem) objeto_estela_ruedas_tierra_0.GetComponent(typeof(ParticleSystem));
		estela_ruedas_tierra_1 = (ParticleSystem) objeto_estela_ruedas_tierra_1.GetComponent(typeof(ParticleSystem));
		
		estela_ruedas_nieve_0 = (ParticleSystem) objeto_estela_ruedas_nieve_0.GetComponent(typeof(ParticleSystem));
		estela_ruedas_nieve_1 = (ParticleSystem) objeto_estela_ruedas_nieve_1.GetComponent(typeof(ParticleSystem));
		
		//El sonido del motor va aparte del resto de sonidos, ya que este sonido es global a la carrera y no del vehiculo concreto.
		sonido_motor = (AudioSource) GameObject.Find("Sonido_Motor").GetComponent(typeof(AudioSource));
	}
	
	/// <summary>
	/// Wheel colliders come from ParametrosCoche in Start, after every Awake has run.
	/// </summary>
	void Start() {
		rueda_delantera_derecha = script_parametros_coche.GetWheelColliderDelanteroDerecho();
		rueda_delantera_izquierda = script_parametros_coche.GetWheelColliderDelanteroIzquierdo();
		
		rueda_trasera_derecha = script_parametros_coche.GetWheelColliderTraseroDerecho();
		rueda_trasera_izquierda = script_parametros_coche.GetWheelColliderTraseroIzquierdo();
		
		//Esto servirá para saber la stiffnes original del wheelcollider para cuando se establezcan y se desestablezcan parámetros de drifting.
		stiffness_friccion_lateral_drifting = rueda_trasera_izquierda.sidewaysFriction.stiffness * script_parametros_coche.GetFactorDrifting();
	}

	/// <summary>
	/// Order matters: contact sets sobre_suelo and the ground hits, the surface is chosen from
	/// those hits, and then skid and drift read the same hits.
	/// </summary>
	void FixedUpdate () {
		//Dependiendo de la configuración del rigidbody, lo más correcto sería comprobar esto en el FixedUpdate.
		//Obtenemos la velocidad del rigidbody.
		velocidad_rigidbody = rigidbody.velocity.magnitude;
		
		//Será necesario comprobar el contacto del coche con la superficie en el FixedUpdate.
		ComprobarContactoSuperficie();
		
		EfectosSuperficies();
		EfectosParticulasDerrape();
		EfectoDrifting();
	}
	
	/// <summary>
	/// Runs per frame on values from the last physics tick; trails show only above 10 units/s of
	/// rigidbody speed on dirt or snow.
	/// </summary>
	void Update() {
		//Si está sobre el suelo, se activan los efectos.
		if(sobre_suelo) {
			//Dependiendo de la superficie por la que circula el coche, existirán unos efectos en un frame determinado y en otros no.
			//La tierra es considerada superficie, ya que es ambas cosas.
			if(velocidad_rigidbody > 10 && (superficie == "Tierra" || superficie == "BaseTierra")) {
				estela_ruedas_tierra_0.enableEmission = true;
				estela_ruedas_tierra_1.enableEmission = true;
				
				// Trail particles leave at the car's speed, so at 25 units/s both emitters use
				// startSpeed 25.
				estela_ruedas_tierra_0.startSpeed = velocidad_rigidbody;
				estela_ruedas_tierra_1.startSpeed = estela_ruedas_tierra_0.startSpeed;
				
				estela_ruedas_nieve_0.enableEmission = false;
				estela_ruedas_nieve_1.enableEmission = false;
				
				sound_tierra.mute = false;
			}
			else if(velocidad_rigidbody > 10 && (superficie == "Nieve" || superficie == "BaseNieve")) {
				estela_ruedas_nieve_0.enableEmission = true;
				estela_ruedas_nieve_1.enableEmission = true;
				
				estela_ruedas_nieve_0.startSpeed = velocidad_rigidbody;
				estela_ruedas_nieve_1.startSpeed = estela_ruedas_nieve_0.startSpeed;
				
				estela_ruedas_tierra_0.enableEmission = false;
				estela_ruedas_tierra_1.enableEmission = false;
				
				sound_tierra.mute = false;
			}
			else {
				estela_ruedas_tierra_0.enableEmission = false;
				estela_ruedas_tierra_1.enableEmission = false;
				
				estela_ruedas_nieve_0.enableEmission = false;
				estela_ruedas_nieve_1.enableEmission = false;	
				
				sound_tierra.mute = true;
			}			
		}
		else {
			estela_ruedas_tierra_0.enableEmission = false;
			estela_ruedas_tierra_1.enableEmission = false;
			
			estela_ruedas_nieve_0.enableEmission = false;
			estela_ruedas_nieve_1.enableEmission = false;
			
			sound_tierra.mute = true;
		}
	}
	
	/// <summary>
	/// Every wheel must touch the ground for sobre_suelo to be true; one wheel in the air already
	/// counts as airborne.
	/// </summary>
	public void ComprobarContactoSuperficie() {
		//Si no estamos en contacto con ninguna de las 4 ruedas, entonces es que estamos en el aire.
		if(!rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha) 
		&& !rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda)
		&& !rueda_trasera_derecha.GetGroundHit(out ground_hit_rueda_trasera_derecha)
		&& !rueda_trasera_izquierda.GetGroundHit(out ground_hit_rueda_trasera_izquierda)) {
		
			// Airborne mutes the shared engine sound and hides the shadow; both come back only
			// when all four wheels touch.
			sonido_motor.mute = true;
		
			aplicamos_fuerza_auxiliar = true;
			
			shadow.SetActive(false);
			
			sobre_suelo = false;
		}
		//Si al menos una de cada en cada eje está tocando con el suelo, lo consideramos cómo si el eje estuviera tocandolo y por tanto 
		//el coche a salvo (Las ruedas cumplen un ground hit, pero en caso de que todavía no hayan tocado al suelo, hará este cálculo y 
		//el coche volteará en mitad de una rampa...
		else if(!rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha) 
		|| !rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda)
		|| !rueda_trasera_derecha.GetGroundHit(out ground_hit_rueda_trasera_derecha)
		|| !rueda_trasera_izquierda.GetGroundHit(out ground_hit_rueda_trasera_izquierda)) {
			sonido_motor.mute = true;
			
			aplicamos_fuerza_auxiliar = true;
			
			shadow.SetActive(false);
			
			sobre_suelo = false;
		}
		else {
			sonido_motor.mute = false;
			
			aplicamos_fuerza_auxiliar = false;
			
			shadow.SetActive(true);
			
			sobre_suelo = true;
		}
	}
	
	/// <summary>
	/// Needs both front wheels on the ground and on the same tag; mixed tags keep the previous
	/// surface, and before any match superficie stays null.
	/// </summary>
	public void EfectosSuperficies() {
		if(rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha) && rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda)) {
			if(ground_hit_rueda_delantera_derecha.collider.tag == "BaseTierra" && ground_hit_rueda_delantera_izquierda.collider.tag == "BaseTierra") {
				superficie = "BaseTierra";
			}
			else if(ground_hit_rueda_delantera_derecha.collider.tag == "BaseNieve" && ground_hit_rueda_delantera_izquierda.collider.tag == "BaseNieve") {
				superficie = "BaseNieve";
			}
			else if(ground_hit_rueda_delantera_derecha.collider.tag == "Tierra" && ground_hit_rueda_delantera_izquierda.collider.tag == "Tierra") {
				superficie = "Tierra";
			}
			else if(ground_hit_rueda_delantera_derecha.collider.tag == "Asfalto" && ground_hit_rueda_delantera_izquierda.collider.tag == "Asfalto") {
				superficie = "Asfalto";
			}
			else if(ground_hit_rueda_delantera_derecha.collider.tag == "Nieve" && ground_hit_rueda_delantera_izquierda.collider.tag == "Nieve") {
				superficie = "Nieve";
			}
				
			//Llamamos a la función para modificar dependiendo del tipo de superficie la fricción de los wheelcolliders.
			script_parametros_coche.EstablecerParametrosWheelColliders(superficie, driftando);
		}		
	}
	
	/// <summary>
	/// A skid starts when drifting or when either rear wheel's sideways slip reaches the skid
	/// threshold; it ends only when not drifting and both wheels are below it.
	/// </summary>
	public void EfectosParticulasDerrape() {
		//Si estamos sobre suelo, hacemos los cálculos oportunos.
		if(sobre_suelo) {
			//Si estamos drifteando, tambien se activan los efectos de derrape.
			//El segundo IF comprueba una "explicación-máxima" la posible velocidad lateral que la rueda deberá tener para pasar a dicr que un coche está derrapando.
			if(driftando || Mathf.Abs(ground_hit_rueda_trasera_derecha.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDerrape() 
			|| Mathf.Abs(ground_hit_rueda_trasera_izquierda.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDerrape()) {
				derrapando = true;
				sound_derrape.mute = false;
				sound_derrape.volume = 0.6f;
				
				//Dependiendo de la superficie, se activará un terreno u otro.
				if(superficie == "Asfalto") {
					objeto_particulas_derrape_asfalto_0.SetActive(true);
					objeto_particulas_derrape_asfalto_1.SetActive(true);
					
					// The asphalt trail object is shared by all three surfaces.
					trail_derrape_asfalto.SetActive(true);
				}
				else if(superficie == "Tierra") {
					objeto_particulas_derrape_tierra_0.SetActive(true);
					objeto_particulas_derrape_tierra_1.SetActive(true);
					
					trail_derrape_asfalto.SetActive(true);
					
					// On dirt and snow the dirt sound goes up and the skid sound down to 0.4 so
					// the two mix.
					sound_tierra.volume = 0.4f;
					sound_derrape.volume = 0.4f;
				}
				else if(superficie == "Nieve") {
					objeto_particulas_derrape_nieve_0.SetActive(true);
					objeto_particulas_derrape_nieve_1.SetActive(true);
					
					trail_derrape_asfalto.SetActive(true);
					
					sound_tierra.volume = 0.4f;
					sound_derrape.volume = 0.4f;
				}
			}
			//Cuando le damos a drift, si no hay un derrape, estableceremos los efectos oportunos.
			//Si no está drifteando, no existe derrape y el coche ya no está derrapando las 4 ruedas, se establecen efectos.
			else if(!driftando && Mathf.Abs(ground_hit_rueda_trasera_derecha.sidewaysSlip) < script_parametros_coche.GetSidewaysSlipMinimoDerrape() 
			&& Mathf.Abs(ground_hit_rueda_trasera_izquierda.sidewaysSlip) < script_parametros_coche.GetSidewaysSlipMinimoDerrape()) {
				derrapando = false;
				sound_derrape.mute = true;
				// Dirt sound goes back to its base volume of 0.1 set in Awake.
				sound_tierra.volume = 0.1f;
				
				objeto_particulas_derrape_tierra_0.SetActive(false);
				objeto_particulas_derrape_tierra_1.SetActive(false);
				
				objeto_particulas_derrape_asfalto_0.SetActive(false);
				objeto_particulas_derrape_asfalto_1.SetActive(false);	
				
				objeto_particulas_derrape_nieve_0.SetActive(false);
				objeto_particulas_derrape_nieve_1.SetActive(false);
				
				trail_derrape_asfalto.SetActive(false);
			}
		}
		else {
			derrapando = false;
			sound_derrape.mute = true;
			
			objeto_particulas_derrape_tierra_0.SetActive(false);
			objeto_particulas_derrape_tierra_1.SetActive(false);
			
			objeto_particulas_derrape_asfalto_0.SetActive(false);
			objeto_particulas_derrape_asfalto_1.SetActive(false);	
			
			objeto_particulas_derrape_nieve_0.SetActive(false);
			objeto_particulas_derrape_nieve_1.SetActive(false);
			
			trail_derrape_asfalto.SetActive(false);
		}
	}
	
	public virtual bool GetDriftando() {
		return driftando;
	}
	
	//Este método será denominado en caso de que tengamos activo el flag para intentar hacer un drifting.
	public void EfectoDrifting() {
		//Si hemos pulsado freno de mano, posibilidad de hacer drifting.
		if(script_control_coche_player.GetFrenoDeManoActivado()) {
			intentar_drifting = true;
		}
		
		//Si estamos la posibilidad de intentar hacer un drifting, entonces... 
		if(intentar_drifting) {
			//Si sobre la superficie del suelo, hay al menos X de sideways slip, se hace un drifting.
			if(intentar_drifting && Mathf.Abs(ground_hit_rueda_trasera_derecha.sidewaysSlip) >= 0.5f) {
				driftando = true;

				//Modificamos los parametros de los wheel collider para hacer un drifting.
				script_parametros_coche.EstablecerParametrosWheelColliders(superficie, driftando);
			}
			
			//Si sobre la superficie del suelo, hay al menos X de sideways slip, se hace un drifting.
			if(intentar_drifting && Mathf.Abs(ground_hit_rueda_trasera_derecha.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDrifting()) {
				driftando = true;
				
				//Modificamos los parametros de los wheel collider para hacer un drifting.
				script_parametros_coche.EstablecerParametrosWheelColliders(superficie, driftando);			
			}
			//Si no hay sideway slip suficiente, ni estamos pulsando el freno de mano, no se hace drifting.
			else {
				intentar_drifting = false;
				driftando = false;
				
				//Restablecemos la configuración inicial de los wheel colliders.
				script_parametros_coche.EstablecerParametrosWheelColliders(superficie, driftando);
			}
			
			//Si dejamos de estar pulsando acelerador, forzadamente el coche dejará de realizar el drifting.
			if(script_control_coche_player.GetInputMotor() <= 0 && driftando) {
				intentar_drifting = false;
				driftando = false;
				
				StartCoroutine(script_parametros_coche.SetEngineTorqueSalidaDrifting(1.5f));				

				//Restablecemos la configuración inicial de los wheel colliders.
				script_parametros_coche.EstablecerParametrosWheelColliders(superficie, driftando);
			}
		}
	}
	
	/// <summary>
	/// 0 gives one bang and 1 two bangs 0.1 s apart at one random volume between 0.05 and 0.2; the
	/// flame object then switches off 0.2 s after the last bang.
	/// </summary>
	public IEnumerator FuegoEscape(int n) {
		float aux_volumen = Random.Range(0.05f,0.2f);
		
		if(n == 0) {
			fuego_escape.SetActive(true);
			sound_escape.PlayOneShot(sound_escape.clip, aux_volumen);
		}
		if(n == 1) {
			fuego_escape.SetActive(true);
			sound_escape.PlayOneShot(sound_escape.clip, aux_volumen);
			
			yield return new WaitForSeconds(0.1f);
			
			sound_escape.PlayOneShot(sound_escape.clip, aux_volumen);
		}
		
		StartCoroutine(DesactivarFuegoEscape(0.2f));
	}
	
	public IEnumerator DesactivarFuegoEscape(float t) {
		yield return new WaitForSeconds(t);
		
		fuego_escape.SetActive(false);
	}
	
}
