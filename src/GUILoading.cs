/*
 * Sets this object's GUIText to the loading text from TextoJuego when it starts.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GUILoading : MonoBehaviour {

	void Start () {
		guiText.text=TextoJuego.cargando;
	}
	
}
