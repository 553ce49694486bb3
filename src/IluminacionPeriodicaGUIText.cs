/*
 * Pulses the GUIText alpha as the starting alpha plus rango times sin(time times velocidad), with
 * a period of 2π divided by velocidad seconds.
 */
using System;
using UnityEngine;

[System.Serializable]
public class IluminacionPeriodicaGUIText : MonoBehaviour {

	public float velocidad;
	public float rango;

	private float intensidad_inicial=0.0f;


	void Start () {

		intensidad_inicial=guiText.color.a;

	}
	

	void Update () {

		float a=Mathf.Sin(Time.time*velocidad)*rango+intensidad_inicial;
	
		Color c=guiText.color;
		c.a=a;
		guiText.color=c;
	}

}
