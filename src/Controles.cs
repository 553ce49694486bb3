/*
 * Places the on-screen driving buttons according to the control scheme saved in PlayerPrefs, and
 * in the "Volante" scheme draws a steering-wheel image that turns with the player's front wheel.
 * Awake reads the scheme and calls SituarControles, which sets button transparency and pixel
 * rectangles from the screen size and turns off buttons the scheme does not use. Start finds the
 * wheel collider and computes the wheel image's square in the lower-left corner. OnGUI needs both
 * of those values, so it relies on Start having run first.
 */
using UnityEngine;

[System.Serializable]
public class Controles : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Scheme name compared against "Botones_0", "Botones_1", "Acelerometro" and "Volante". Any
    /// other value skips every placement branch, so the buttons keep their scene layout and stay
    /// active.
    /// </summary>
    private string control;
    public GameObject boton_acelerador;
    public GameObject boton_frenar;
    public GameObject boton_izquierda;
    public GameObject boton_derecha;
    public GameObject boton_mitad_izquierda;
    public GameObject boton_mitad_derecha;
    public GameObject boton_mitad_inferior;
    public GameObject boton_freno_mano;
    /// <summary>
    /// Its steerAngle sets the on-screen wheel's rotation in OnGUI.
    /// </summary>
    private WheelCollider collider_rueda_direccion_player;
    public Texture2D textura_volante;
    private Vector2 centro;
    private float posicion_x_hud_volante;
    private float posicion_y_hud_volante;
    private float ancho_hud_volante;
    private float alto_hud_volante;
    /// <summary>
    /// Square where the wheel texture is drawn. centro is its midpoint and serves as the rotation
    /// pivot.
    /// </summary>
    private Rect encuadre;
    private float smooth = 10;
    private Matrix4x4 matrix_backup;
    /// <summary>
    /// Displayed wheel angle in degrees. It carries over between OnGUI calls so the rotation can
    /// ease toward the target, and it stays within ±75.
    /// </summary>
    private float giro_volante_gui;
    
    private ControlCochePlayer script_control_coche_player;
    
	// LOS METODOS AWAKE SE EJECUTAN E INICIALIZAN ELEMENTOS ANTES DE QUE SE INICIEN LOS MODELOS Y TEXTURAS DEL JUEGO
	// ASI QUE SON CONSIDERADOS COMO UN ACTO PREVIO A CUALQUIER BLOQUE DE CODIGO CONSIDERADO MAS COMO UN CONJUNTO DE 'PRE-PROCESOS'.
	public virtual void  Awake (){	
		script_control_coche_player=(ControlCochePlayer)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(ControlCochePlayer));
		// With no saved preference, the first button layout is used.
		control=PlayerPrefs.GetString("Control","Botones_0");
		//SITUAMOS Y DESACTIVAMOS LOS CONTROLES
		SituarControles ();
		DesactivarControles ();
	}
	
	public virtual void  Start (){
		// Looked up by exact object name. OnGUI dereferences this collider in the "Volante"
		// scheme.
		collider_rueda_direccion_player=(WheelCollider)GameObject.Find("FrontRightWheelColliderPlayer").GetComponent(typeof(WheelCollider));
		// Screen.width/50 is integer division. At 1280x720 the square is about 365.7 wide, x is
		// 25, and y is 720 - 25 - 365.7 = 329.3. GUI y runs from the top, so the square sits 25
		// pixels above the bottom-left corner.
		ancho_hud_volante=Screen.width/3.5f;
		alto_hud_volante=ancho_hud_volante;
		posicion_x_hud_volante=Screen.width/50;
		posicion_y_hud_volante=Screen.height-Screen.width/50-alto_hud_volante;
		encuadre= new Rect(posicion_x_hud_volante,posicion_y_hud_volante,ancho_hud_volante,alto_hud_volante);
		// At 1280x720 this gives a pivot of about (207.9, 512.2).
		centro=new Vector2 (posicion_x_hud_volante+(ancho_hud_volante/2),posicion_y_hud_volante+(alto_hud_volante/2));
	}
	
	public virtual void  DesactivarControles (){
	}
	
	/// <summary>
	/// The handbrake gets alpha 0.35 and the four pedal and arrow buttons get 0.15. The half-screen
	/// and lower-strip buttons keep their own colour. In each branch, position and scale are zeroed
	/// so that pixelInset alone, measured in pixels from the bottom-left, sets the button's
	/// rectangle.
	/// </summary>
	public virtual void  SituarControles (){
		
		float opaca;
		Rect inset;
		
		// Color is a struct, so the copy must be assigned back for the new alpha to take effect.
		Color color = boton_acelerador.guiTexture.color;
		opaca=0.15f;
		color.a=opaca;
		boton_acelerador.guiTexture.color = color;
		
		color = boton_frenar.guiTexture.color;
		opaca=0.15f;
		color.a=opaca;
		boton_frenar.guiTexture.color = color;
		
		color = boton_izquierda.guiTexture.color;
		opaca=0.15f;
		color.a=opaca;
		boton_izquierda.guiTexture.color = color;
		
		color = boton_derecha.guiTexture.color;
		opaca=0.15f;
		color.a=opaca;
		boton_derecha.guiTexture.color = color;
		
		color = boton_freno_mano.guiTexture.color;
		opaca=0.35f;
		color.a=opaca;
		boton_freno_mano.guiTexture.color = color;
		
		if(control=="Botones_0"){
	
			boton_frenar.transform.position=Vector3.zero;
			boton_frenar.transform.localScale=Vector3.zero;
			inset=boton_frenar.guiTexture.pixelInset;
			// Screen.width/7 is integer division: at 1280 wide that gives 182. So x is 1098, flush
			// with the right edge, and y is 720/50 = 14, near the bottom.
			inset.width=Screen.width/7;
			inset.height=inset.width;
			inset.x=Screen.width-inset.width;
			inset.y=Screen.height/50;
			boton_frenar.guiTexture.pixelInset=inset;
			
			boton_freno_mano.transform.position=Vector3.zero;
			boton_freno_mano.transform.localScale=Vector3.zero;
			inset=boton_freno_mano.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width*0.5f;
			// Half-height button (182x91) at x = 1280 - 382.2 = 897.8, just left of the
			// accelerator column, at y = 720/3.5 ≈ 205.7.
			inset.x=Screen.width-inset.width*2.1f;
			inset.y=Screen.height/3.5f;
			boton_freno_mano.guiTexture.pixelInset=inset;
			
			boton_acelerador.transform.position=Vector3.zero;
			boton_acelerador.transform.localScale=Vector3.zero;
			inset=boton_acelerador.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			inset.x=Screen.width-inset.width;
			inset.y=Screen.height/3.5f;
			boton_acelerador.guiTexture.pixelInset=inset;
			
			boton_derecha.transform.position=Vector3.zero;
			boton_derecha.transform.localScale=Vector3.zero;
			inset=boton_derecha.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			// At 182 wide this gives x = 236.6, leaving a gap of about 30 after the left button,
			// which starts at x = 25.
			inset.x=inset.width+inset.width*0.3f;
			inset.y=Screen.height/50;
			boton_derecha.guiTexture.pixelInset=inset;
			
			boton_izquierda.transform.position=Vector3.zero;
			boton_izquierda.transform.localScale=Vector3.zero;
			inset=boton_izquierda.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			inset.x=Screen.width/50;
			inset.y=Screen.height/50;
			boton_izquierda.guiTexture.pixelInset=inset;
			
			//DESACTIVAR BOTONES INNECESARIOS
			boton_mitad_izquierda.SetActive(false);
			boton_mitad_derecha.SetActive(false);
			
		}else if(control=="Botones_1"){

			boton_frenar.transform.position=Vector3.zero;
			boton_frenar.transform.localScale=Vector3.zero;
			inset=boton_frenar.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			// The brake and accelerator start at the top-right corner, off screen, and both are
			// switched off at the end of this branch.
			inset.x=Screen.width;
			inset.y=Screen.height;
			boton_frenar.guiTexture.pixelInset=inset;
			
			boton_freno_mano.transform.position=Vector3.zero;
			boton_freno_mano.transform.localScale=Vector3.zero;
			inset=boton_freno_mano.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width*0.5f;
			inset.x=Screen.width-2.1f*inset.width;
			inset.y=Screen.height/3.5f;
			boton_freno_mano.guiTexture.pixelInset=inset;
			
			boton_acelerador.transform.position=Vector3.zero;
			boton_acelerador.transform.localScale=Vector3.zero;
			inset=boton_acelerador.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			inset.x=Screen.width;
			inset.y=Screen.height;
			boton_acelerador.guiTexture.pixelInset=inset;
			
			boton_derecha.transform.position=Vector3.zero;
			boton_derecha.transform.localScale=Vector3.zero;
			inset=boton_derecha.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			// Uses the accelerator width just set, giving x = 1280 - 200.2 = 1079.8 at y = 240.
			// The left button mirrors it at x = 19.2.
			inset.x=Screen.width-(boton_acelerador.guiTexture.pixelInset.width*1.1f);
			inset.y=Screen.height/3;
			boton_derecha.guiTexture.pixelInset=inset;
			
			boton_izquierda.transform.position=Vector3.zero;
			boton_izquierda.transform.localScale=Vector3.zero;
			inset=boton_izquierda.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			inset.x=Screen.width*0.015f;
			inset.y=Screen.height/3;
			boton_izquierda.guiTexture.pixelInset=inset;
			
			boton_mitad_inferior.transform.position=Vector3.zero;
			boton_mitad_inferior.transform.localScale=Vector3.zero;
			inset=boton_mitad_inferior.guiTexture.pixelInset;
			// A strip across the full width and the bottom 30% of the screen (1280x216). Only this
			// branch places it, and no branch switches it off.
			inset.width=Screen.width;
			inset.height=Screen.height*0.3f;
			inset.x=0;
			inset.y=0;
			boton_mitad_inferior.guiTexture.pixelInset=inset;
			
			//DESACTIVAMOS LOS BOTONES INADECUADOS PARA EL ESTILO DE CONTROL SELECCIONADO.
			boton_mitad_izquierda.SetActive(false);
			boton_mitad_derecha.SetActive(false);
			boton_acelerador.SetActive(false);
			boton_frenar.SetActive(false);
		}else if(control=="Acelerometro"){

			// The screen splits into two full-height halves, 0 to 640 and 640 to 1280 at 1280
			// wide. The brake then sits at the left edge and the accelerator at the right, both at
			// y = 240.
			boton_mitad_derecha.transform.position=Vector3.zero;
			boton_mitad_derecha.transform.localScale=Vector3.zero;
			inset=boton_mitad_derecha.guiTexture.pixelInset;
			inset.width=Screen.width/2;
			inset.height=Screen.height;
			inset.x=Screen.width/2;
			inset.y=0;
			boton_mitad_derecha.guiTexture.pixelInset=inset;
			
			boton_mitad_izquierda.transform.position=Vector3.zero;
			boton_mitad_izquierda.transform.localScale=Vector3.zero;
			inset=boton_mitad_izquierda.guiTexture.pixelInset;
			inset.width=Screen.width/2;
			inset.height=Screen.height;
			inset.x=0;
			inset.y=0;
			boton_mitad_izquierda.guiTexture.pixelInset=inset;
			
			boton_frenar.transform.position=Vector3.zero;
			boton_frenar.transform.localScale=Vector3.zero;
			inset=boton_frenar.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			inset.x=Screen.width*0.015f;
			inset.y=Screen.height/3;
			boton_frenar.guiTexture.pixelInset=inset;
			
			boton_freno_mano.transform.position=Vector3.zero;
			boton_freno_mano.transform.localScale=Vector3.zero;
			inset=boton_freno_mano.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width*0.5f;
			inset.x=Screen.width-2.1f*inset.width;
			inset.y=Screen.height/3.5f;
			boton_freno_mano.guiTexture.pixelInset=inset;
			
			boton_acelerador.transform.position=Vector3.zero;
			boton_acelerador.transform.localScale=Vector3.zero;
			inset=boton_acelerador.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			inset.x=Screen.width-inset.width*1.1f;
			inset.y=Screen.height/3;
			boton_acelerador.guiTexture.pixelInset=inset;
			
			boton_izquierda.SetActive(false);
			boton_derecha.SetActive(false);
			
		}else if(control=="Volante"){
			
			// Each box is 182x364 at 1280 wide, starting 25 pixels from the left and bottom. The
			// two boxes together span 25 to 389 on both axes, nearly the same square as the 365.7
			// wheel image drawn in OnGUI.
			boton_mitad_izquierda.transform.position=Vector3.zero;
			boton_mitad_izquierda.transform.localScale=Vector3.zero;
			inset=boton_mitad_izquierda.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width*2;
			inset.x=Screen.width/50;
			inset.y=Screen.width/50;
			boton_mitad_izquierda.guiTexture.pixelInset=inset;
			
			boton_mitad_derecha.transform.position=Vector3.zero;
			boton_mitad_derecha.transform.localScale=Vector3.zero;
			inset=boton_mitad_derecha.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width*2;
			// Starts exactly where the left box ends (x = 207), so the two boxes share an edge.
			inset.x=boton_mitad_izquierda.guiTexture.pixelInset.x+inset.width;
			inset.y=Screen.width/50;
			boton_mitad_derecha.guiTexture.pixelInset=inset;
			
			boton_frenar.transform.position=Vector3.zero;
			boton_frenar.transform.localScale=Vector3.zero;
			inset=boton_frenar.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			inset.x=Screen.width-inset.width;
			inset.y=Screen.height/50;
			boton_frenar.guiTexture.pixelInset=inset;
			
			boton_freno_mano.transform.position=Vector3.zero;
			boton_freno_mano.transform.localScale=Vector3.zero;
			inset=boton_freno_mano.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width*0.5f;
			inset.x=Screen.width-2.1f*inset.width;
			inset.y=Screen.height/3.5f;
			boton_freno_mano.guiTexture.pixelInset=inset;
			
			boton_acelerador.transform.position=Vector3.zero;
			boton_acelerador.transform.localScale=Vector3.zero;
			inset=boton_acelerador.guiTexture.pixelInset;
			inset.width=Screen.width/7;
			inset.height=inset.width;
			inset.x=Screen.width-inset.width;
			inset.y=Screen.height/3.5f;
			boton_acelerador.guiTexture.pixelInset=inset;
			
			boton_izquierda.SetActive(false);
			boton_derecha.SetActive(false);
		}
	}
	
	public virtual void OnGUI ()
	{ // is called for rendering and handling GUI events.
	
		if(control=="Volante"){
			// RotateAroundPivot changes GUI.matrix. Restoring the saved matrix afterwards keeps
			// any later GUI drawing unrotated.
			matrix_backup=GUI.matrix;
			// Moves halfway toward five times the steer angle on each call. For a steer angle of
			// 10, the target is 50, so the angle goes 25, 37.5, 43.75 and so on. Because OnGUI can
			// run several times per frame, the easing speed depends on how many GUI events arrive.
			giro_volante_gui=Mathf.Lerp(giro_volante_gui,collider_rueda_direccion_player.steerAngle*5,0.5f);
			// Any steer angle beyond ±15 degrees reaches the ±75 limit.
			giro_volante_gui=Mathf.Clamp(giro_volante_gui,-75,+75);
			GUIUtility.RotateAroundPivot(giro_volante_gui,centro);
			GUI.DrawTexture(encuadre,textura_volante);
			GUI.matrix=matrix_backup;
		}
	}
	
	public virtual void Main (){}
	
}
