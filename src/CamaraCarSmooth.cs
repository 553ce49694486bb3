using UnityEngine;

/// <summary>
/// Chase camera that turns toward the car's heading and sits behind it at the set height and
/// distance.
/// </summary>
public class CamaraCarSmooth : MonoBehaviour {

    public GameObject target;
    public float distancia;
    public float altura;
    public float smooth_elevacion;
    public float smooth_rotacion;
	public float smooth_distancia;
	private float smooth_rotacion_inicial;
	
	// Velocidad del objetivo a perseguir
	private float velocidad_rigidbody_target;
	
	// Vector de distancia entre la camara y el target
	private Vector3 vector_distancia;

    // Diferencia entre los angulos de la camara y del coche
    private float diferencia_angulos_camara_target;
	
	// Variacion Giro Target de frame en frame
	private float variacion_giro_target_frame;
	
	private float giro_frame_anterior;


    public float aux;


    public CamaraCarSmooth()
    {
        // Runs in the constructor, before the inspector values are applied, so it copies the
        // field's default value and not the one set in the editor.
        this.smooth_rotacion_inicial = this.smooth_rotacion;
        
    }

	//  Inicializaciones
    public void Start () {	
		
		// Es captada en cascada la instanciacion primero del coche y despues de la camara
        target = GameObject.FindGameObjectWithTag("Player");


        // Starting yaw is copied from the car so the first lerp does not swing round from an
        // unrelated angle; needs an object tagged "Player" already in the scene.
        float origen_alpha = this.target.transform.eulerAngles.y;

        Vector3 originAngles = this.transform.eulerAngles;

        originAngles.y = origen_alpha;

        this.transform.eulerAngles = originAngles;



		
	}

    // Se ejecuta en la fsica
    public void FixedUpdate () {
		
		// Obtenemos la velocidad del coche 
        if (this.target == null) return;
        velocidad_rigidbody_target = this.target.rigidbody.velocity.magnitude;		
		
	}



    // Movimiento separado de los calculos de fsica
    // La camara no antes de que todas las otras actualizadoras se ejecuten
    public void LateUpdate () {

        // Sin objetivo (SetTarget(null)) la camara se queda donde esta.
        if (this.target == null) return;



        // Distancia existente entre los vectores directores de la camara y del 
        // target / coche
        diferencia_angulos_camara_target = Mathf.DeltaAngle(this.target.transform.eulerAngles.y, this.transform.eulerAngles.y);




        // UTILIZANDO LERP

            this.aux = (Mathf.Abs(diferencia_angulos_camara_target) * Time.deltaTime * 100) * this.smooth_rotacion;

            // Lerp clamps aux to 0..1; the difference is the shorter way round and counts whichever
            // way the car turns.
            // Example: diff 10, deltaTime 0.02, smooth 0.05 gives 10*0.02*100*0.05 = 1, a full
            // snap.
            this.transform.rotation = Quaternion.Lerp(this.transform.rotation, this.target.transform.rotation, aux);

            this.transform.position = new Vector3(this.target.transform.position.x, this.target.transform.position.y + this.altura, this.target.transform.position.z);

            // Moves back along the camera's own forward after the rotation, so the offset follows
            // the smoothed heading and not the car's.
            this.transform.position = this.transform.position - this.transform.rotation * Vector3.forward * this.distancia;
        
        
    }

    public Quaternion GiroSmoothMantis (Quaternion origen, Quaternion destino, float smooth) {

        Quaternion alpha = new Quaternion();

        return alpha;
    }
	
	public void SetAltura (float a) {
		this.altura = a;
	}

	public void SetDistancia (float d) {
		this.distancia = d;
	}

	public void SetTarget (Transform t) {
		this.target = t == null ? null : t.gameObject;
	}
	
	public void Main () {}
}
