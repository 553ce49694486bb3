/*
 * Once at Start, moves this GUIText vertically to the vertical centre of the background
 * GUITexture's inset, leaving x unchanged.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PosicionadorGUITextRelativoFondo : MonoBehaviour {

	public GUITexture fondo_guitexture;

	void Start () {

		float n_y=fondo_guitexture.guiTexture.pixelInset.y+(fondo_guitexture.guiTexture.pixelInset.height/2);
		
		Vector2 o_gt=guiText.pixelOffset;
		
		o_gt.y=n_y;
		
		guiText.pixelOffset=o_gt;
	}
	
}
