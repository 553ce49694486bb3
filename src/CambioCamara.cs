using UnityEngine;
using System.Collections;

/// <summary>
/// Cycles the outside camera through four height and distance presets with one on-screen button.
/// </summary>
public class CambioCamara : MonoBehaviour {
	
    public GUITexture boton_cambio_camara;
    private bool boton_cambio_camara_pulsado;
    private int estado_camara;
	
	private CamaraCarSmooth script_camara_exterior;
    private GameObject camara_exterior;
	

	// Constructor vacio por defecto
	public CambioCamara () {}
	
	public int GetEstadoCamara () {
		return this.estado_camara;
	}
	
	// Se ejecuta cada vez que se añade el script
	// a la escena
	public void Awake () {
	
		this.camara_exterior = GameObject.Find ("CamaraExterior");
		
	}
	
	// Se ejecuta al cargar la escena
	public void Start () {
		
		camara_exterior.SetActive (true);
		// Needs "CamaraExterior" to have a CamaraCarSmooth; Awake found the object while it was
		// active, since Find skips inactive objects.
		this.script_camara_exterior = camara_exterior.GetComponent (typeof (CamaraCarSmooth)) as CamaraCarSmooth;
		this.estado_camara = 0;
        //  Movemos la camara a su posicion inicial
		this.script_camara_exterior.SetAltura (0.8f);
		this.script_camara_exterior.SetDistancia (5);
            //  activacion de la camara inicial
        camara_exterior.SetActive(true);
	}
	
	// MIentras se esté ejecutando el juego
	public void Update () {

        //--------------------------------------------------
        // Control táctil de la interfaz
        //--------------------------------------------------

        //  Obtenemos el numero de toques
        var count = Input.touchCount;

        for (int i = 0; i < count; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                // A hidden button takes no touches, even though HitTest itself would still report
                // a hit.
                if (boton_cambio_camara.HitTest(Input.GetTouch(i).position) && boton_cambio_camara.gameObject.activeSelf == true)
                { //  Ha pulsado el boton de cambio de cámara
                    this.boton_cambio_camara_pulsado = true;
                }
            }
        }

        //  Esperamos a que no se este tocando la pantalla para comprobar las siguientes condiciones
        if (Input.touchCount == 0)
        {
            //  Ha pulsado el boton de cambio de cámara
            if (this.boton_cambio_camara_pulsado == true)
            {
                // Cleared first so one press advances exactly one view.
                this.boton_cambio_camara_pulsado = false;
                this.CambiarSiguienteVistaCamara();
            }
        }
		
	}


    public void CambiarSiguienteVistaCamara()
    {
        //  Desactivamos y activamos el audio para evitar falsos ticks en el sonido del motor
        StopAllCoroutines();
        StartCoroutine(this.DesactivarActivarAudioJuego());

		// Views go 0→1→2→3→0. Heights 0.8/1.2 and distances 5/6 make every pair once.
		this.estado_camara++;
		if (this.estado_camara > 3)
            this.estado_camara = 0;
		
		if(this.estado_camara == 0) {
	        //  Movemos la camara a su posicion inicial
			this.script_camara_exterior.SetAltura (0.8f);
			this.script_camara_exterior.SetDistancia (5);
            this.camara_exterior.SetActive(true);
		}
		else if(this.estado_camara == 1) {
	        //  Ajustamos altura y distancia de la camara
			this.script_camara_exterior.SetAltura (1.2f);
			this.script_camara_exterior.SetDistancia (5);
            this.camara_exterior.SetActive(true);
		}
		else if(this.estado_camara == 2) {
	        //  Ajustamos altura y distancia de la camara
			this.script_camara_exterior.SetAltura (0.8f);
			this.script_camara_exterior.SetDistancia (6);
            this.camara_exterior.SetActive(true);
		}
		else if(this.estado_camara == 3) {
	        //  Ajustamos altura y distancia de la camara
			this.script_camara_exterior.SetAltura (1.2f);
			this.script_camara_exterior.SetDistancia (6);
            this.camara_exterior.SetActive(true);
		}
    }
		

    //  Desactivamos el audio del juego y lo reactivamos tras un breve periodo para evitar los falsos tic que se producen 
    //  al cambiar de camara con el sonido del motor activado
    public IEnumerator DesactivarActivarAudioJuego ()
    {
        // This mutes all audio globally for 0.3 s; pressing again stops the earlier coroutine and
        // restarts the mute.
        AudioListener.volume = 0;

        yield return new WaitForSeconds(0.3f);

        // Sets the volume to 1 and not to the level it had before, so any other master volume
        // setting is lost.
        AudioListener.volume = 1;		
	}	
	public void Main () {}
}
