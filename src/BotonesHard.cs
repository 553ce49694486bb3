using System;
using UnityEngine;

[System.Serializable]
public class BotonesHard : MonoBehaviour {
	
	void Start () {
		
		GameObject[] objetosbotonshard= GameObject.FindGameObjectsWithTag("BotonesHard");
		
		//Solo debe haber uno
		if(objetosbotonshard.Length>1){
			
			Destroy(gameObject);
		}
		
		
		DontDestroyOnLoad(gameObject);
	}
	
	void Update(){

		
		
		// GetKey is true every frame a key is held, so Escape reloads MENU_PRINCIPAL repeatedly
		// while held. Home and Menu quit.
		if(Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Menu)){
			Application.Quit();
		}else if(Input.GetKey(KeyCode.Escape)){
			
			Application.LoadLevel("MENU_PRINCIPAL");
		}
		
		
	}
	
}
