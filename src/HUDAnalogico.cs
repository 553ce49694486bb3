/*
 * Draws a tachometer dial in the top-right corner of the screen, with a needle rotated from the
 * player's RPM component.
 */
using System;
using UnityEngine;

[System.Serializable]
public class HUDAnalogico : MonoBehaviour {

	public Texture2D textura_fondo;
	public Texture2D textura_aguja;
	public float angulo=0.0f;

	public float porcentaje_size;

	//Para mostrar la velocidad en texto en el interior de la carcasa
	private string velocidad;
	
	private string marcha;
	
	
	private float velocidad_rigidbody;

	private Vector2 size_fondo;
    private Rect rect_fondo;
	private Rect rect_aguja;
	private Rect rect_velocidad;
	private Rect rect_marcha;
	private Vector2 pivot;
	
	
	private RPM script_rpm;

	void Start () {

		script_rpm=(RPM) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(RPM));


		// The dial is square, with a side equal to a fraction of the screen width; for example,
		// 0.25 on a 1280-pixel-wide screen gives 320 pixels.
		size_fondo=new Vector2(Screen.width*porcentaje_size,Screen.width*porcentaje_size);
		
		// GUI coordinates start at the top-left, so x = width - size and y = 0 place the dial in
		// the top-right corner.
		rect_fondo=new Rect(Screen.width-size_fondo.x,0,size_fondo.x,size_fondo.y);
		rect_aguja=new Rect(Screen.width-size_fondo.x,0,size_fondo.x,size_fondo.y);


		pivot=new Vector2(rect_aguja.xMin+rect_aguja.width*0.5f,rect_aguja.yMin+rect_aguja.height*0.5f);

	}
	

	void Update () {

		// The needle turns 0.03 degrees per RPM, so 6000 RPM turns it 180 degrees.
		angulo=script_rpm.GetRpm()*0.03f;

	}
	
	void OnGUI(){
		

		GUI.DrawTexture(rect_fondo,textura_fondo);
	
		// The matrix is restored after the needle is drawn, so later GUI drawing is not rotated.
		Matrix4x4 matrizBackup=GUI.matrix;
		GUIUtility.RotateAroundPivot(angulo,pivot);
		GUI.DrawTexture(rect_aguja,textura_aguja);

		GUI.matrix=matrizBackup;


	}
	
}
