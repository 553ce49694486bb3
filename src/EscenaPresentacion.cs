using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class EscenaPresentacion : MonoBehaviour
{
	public GUIText subtitulo;
	
	/// <summary>
	/// The language must be set before AjustarGUI reads the translated strings.
	/// </summary>
	public virtual void Awake ()
	{
		TextoJuego.EstablecerIdioma();
		AjustarGUI();
	}
	
	// Wait 3 seconds and go to the main menu, or to the name entry scene if no name is stored
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds( 3 );
		
		// An empty stored name counts as no name. GetString returns empty when the key is missing,
		// so a first run goes to name entry.
		if (PlayerPrefs.GetString("NombrePiloto")!=string.Empty)
			Application.LoadLevel ("MENU_PRINCIPAL");
		else
			Application.LoadLevel ("ESCENA_INTRODUCIR_NOMBRE_SESION");
	}
	
    public virtual void AjustarGUI ()
	{
    	subtitulo.text = TextoJuego.presenta;
	}
	
	public virtual void Main ()
	{
	}
}
