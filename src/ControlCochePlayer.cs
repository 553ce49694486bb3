using UnityEngine;

/// <summary>
/// Player input: reads each frame the touches on the active buttons that Controles lays out,
/// under the scheme saved in "Control", and drives the wheel colliders of ParametrosCoche
/// (steering, motor, brake and handbrake). The gear is the lowest one whose top speed
/// ("Marcha_1".."Marcha_6") the car does not exceed.
/// </summary>
public class ControlCochePlayer : MonoBehaviour {
	
	private ParametrosCoche script_parametros_coche;
	private Controles script_controles;
	
	//Ruedas del coche.
	private WheelCollider rueda_delantera_derecha;
	private WheelCollider rueda_delantera_izquierda;
	private WheelCollider rueda_trasera_derecha;
	private WheelCollider rueda_trasera_izquierda;
	
	//Esquema de control: "Botones_0", "Botones_1", "Volante" o "Acelerometro".
	private string control;
	
	//Velocidad maxima de cada marcha (Km/h).
	private float[] velocidad_maxima_marchas;
	private int marcha_actual;
	private float velocidad_kmh;
	
	private float input_motor;		//1 acelerando, -1 frenando, 0 nada.
	private float input_direccion;	//-1 izquierda .. 1 derecha.
	private bool freno_mano_activado;
	private bool freno_mano_habilitado = true;
	
	private float angulo_giro_maximo = 20;
	private float brake_torque = 150;
	private float freno_mano_torque = 300;
	
	public virtual void Awake() {
		script_parametros_coche = (ParametrosCoche) GetComponent(typeof(ParametrosCoche));
		
		rueda_delantera_derecha = script_parametros_coche.GetWheelColliderDelanteroDerecho();
		rueda_delantera_izquierda = script_parametros_coche.GetWheelColliderDelanteroIzquierdo();
		rueda_trasera_derecha = script_parametros_coche.GetWheelColliderTraseroDerecho();
		rueda_trasera_izquierda = script_parametros_coche.GetWheelColliderTraseroIzquierdo();
		
		control = PlayerPrefs.GetString("Control", "Botones_0");
		
		//Las marchas guardadas por la caja de cambios, o las de rally por defecto.
		velocidad_maxima_marchas = new float[6];
		for(int i = 0; i < 6; i++) {
			velocidad_maxima_marchas[i] = PlayerPrefs.GetFloat("Marcha_" + (i + 1), ReglajesCoche.array_velocidad_maxima_marchas_rally[i]);
		}
	}
	
	//Los botones son de la escena, que puede crearse despues del coche.
	public virtual void Start() {
		script_controles = (Controles) FindObjectOfType(typeof(Controles));
	}
	
	public virtual void Update() {
		LeerControles();
		CalcularMarcha();
		
		//Direccion en las ruedas delanteras.
		rueda_delantera_derecha.steerAngle = input_direccion * angulo_giro_maximo;
		rueda_delantera_izquierda.steerAngle = input_direccion * angulo_giro_maximo;
		
		//Motor mientras se acelera y no se pasa la velocidad maxima de la ultima marcha.
		float motor = 0;
		if(input_motor > 0 && velocidad_kmh < velocidad_maxima_marchas[5]) {
			motor = script_parametros_coche.GetEngineTorque();
		}
		rueda_delantera_derecha.motorTorque = motor;
		rueda_delantera_izquierda.motorTorque = motor;
		rueda_trasera_derecha.motorTorque = motor;
		rueda_trasera_izquierda.motorTorque = motor;
		
		//Freno en las cuatro ruedas, freno de mano en las traseras.
		float freno = 0;
		if(input_motor < 0) {
			freno = brake_torque;
		}
		rueda_delantera_derecha.brakeTorque = freno;
		rueda_delantera_izquierda.brakeTorque = freno;
		if(freno_mano_activado) {
			freno = freno_mano_torque;
		}
		rueda_trasera_derecha.brakeTorque = freno;
		rueda_trasera_izquierda.brakeTorque = freno;
	}
	
	//Sin control (fin de carrera): el coche no recibe mas acelerador.
	public virtual void OnDisable() {
		input_motor = 0;
		freno_mano_activado = false;
		
		rueda_delantera_derecha.motorTorque = 0;
		rueda_delantera_izquierda.motorTorque = 0;
		rueda_trasera_derecha.motorTorque = 0;
		rueda_trasera_izquierda.motorTorque = 0;
	}
	
	/// <summary>
	/// Reads the buttons of the saved scheme; an unknown scheme reads like "Botones_0".
	/// </summary>
	public virtual void LeerControles() {
		bool acelerar;
		bool frenar;
		
		if(control == "Botones_1") {
			//Acelerador siempre activo, la franja inferior frena.
			acelerar = true;
			frenar = BotonPulsado(script_controles.boton_mitad_inferior);
			input_direccion = Direccion(script_controles.boton_izquierda, script_controles.boton_derecha);
		}
		else if(control == "Volante") {
			acelerar = BotonPulsado(script_controles.boton_acelerador);
			frenar = BotonPulsado(script_controles.boton_frenar);
			input_direccion = Direccion(script_controles.boton_mitad_izquierda, script_controles.boton_mitad_derecha);
		}
		else if(control == "Acelerometro") {
			acelerar = BotonPulsado(script_controles.boton_acelerador);
			frenar = BotonPulsado(script_controles.boton_frenar);
			input_direccion = Mathf.Clamp(Input.acceleration.x, -1, 1);
		}
		else {
			acelerar = BotonPulsado(script_controles.boton_acelerador);
			frenar = BotonPulsado(script_controles.boton_frenar);
			input_direccion = Direccion(script_controles.boton_izquierda, script_controles.boton_derecha);
		}
		
		//Frenar tiene prioridad sobre acelerar.
		if(frenar) {
			input_motor = -1;
		}
		else if(acelerar) {
			input_motor = 1;
		}
		else {
			input_motor = 0;
		}
		
		freno_mano_activado = freno_mano_habilitado && BotonPulsado(script_controles.boton_freno_mano);
	}
	
	//-1 con el boton izquierdo, 1 con el derecho, 0 con ninguno o ambos.
	private float Direccion(GameObject boton_izquierdo, GameObject boton_derecho) {
		float direccion = 0;
		if(BotonPulsado(boton_izquierdo)) {
			direccion -= 1;
		}
		if(BotonPulsado(boton_derecho)) {
			direccion += 1;
		}
		return direccion;
	}
	
	//Un boton cuenta solo si esta activo y algun toque cae dentro de el.
	private bool BotonPulsado(GameObject boton) {
		if(!boton.activeSelf) {
			return false;
		}
		for(int i = 0; i < Input.touchCount; i++) {
			if(boton.guiTexture.HitTest(Input.GetTouch(i).position)) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Speed in km/h is the rigidbody's speed times 3.6; the gear is the lowest one whose top speed
	/// is not exceeded, the last one above all of them.
	/// </summary>
	public virtual void CalcularMarcha() {
		velocidad_kmh = rigidbody.velocity.magnitude * 3.6f;
		
		marcha_actual = 5;
		for(int i = 0; i < 6; i++) {
			if(velocidad_kmh <= velocidad_maxima_marchas[i]) {
				marcha_actual = i;
				break;
			}
		}
	}
	
	//Marcha actual, empezando en 0.
	public virtual int GetMarchaActual() {
		return marcha_actual;
	}
	
	public virtual float GetVelocidadMaximaMarcha(int marcha) {
		return velocidad_maxima_marchas[marcha];
	}
	
	public virtual float GetInputMotor() {
		return input_motor;
	}
	
	public virtual bool GetFrenoDeManoActivado() {
		return freno_mano_activado;
	}
	
	public virtual void DeshabilitarFrenoDeMano() {
		freno_mano_habilitado = false;
		freno_mano_activado = false;
	}
}
