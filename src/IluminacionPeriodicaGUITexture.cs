/*
 * Makes this GUITexture's alpha oscillate around its initial value. For example, a starting alpha
 * of 0.5 with rango 0.3 swings between 0.2 and 0.8.
 */
using System;
using UnityEngine;

[System.Serializable]
public class IluminacionPeriodicaGUITexture : MonoBehaviour {

	public float velocidad;
	public float rango;

	private float intensidad_inicial=0.0f;
	
	
	void Start () {
		
		intensidad_inicial=guiTexture.color.a;
		
	}
	
	
	void Update () {
		
		float a=Mathf.Sin(Time.time*velocidad)*rango+intensidad_inicial;
		
		Color c=guiTexture.color;
		c.a=a;
		guiTexture.color=c;
	}
	
}
