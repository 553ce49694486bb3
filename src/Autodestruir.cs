/*
 * Destroys its own GameObject tiempo seconds after the component starts.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Autodestruir : MonoBehaviour {

	public float tiempo;

	void Start () {
	
		Destroy(gameObject,tiempo);
	}
	
}
