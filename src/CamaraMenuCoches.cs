/*
 * Holds a rotation speed and a pivot Transform set in the inspector.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CamaraMenuCoches : MonoBehaviour {
	
	public float velocidad_rotacion;
	public Transform eje_rotacion;
	
	
	void Update () {
		
	
	}
}
