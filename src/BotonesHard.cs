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

		
		
		// GetKeyDown is true only in the frame the key goes down, so Escape loads MENU_PRINCIPAL
		// once however long it is held. Home and Menu quit.
		if(Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Menu)){
			Application.Quit();
		}else if(Input.GetKeyDown(KeyCode.Escape)){
			
			Application.LoadLevel("MENU_PRINCIPAL");
		}
		
		
	}
	
}
