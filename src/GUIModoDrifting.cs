/*
 * Shows the drift HUD in RALLY_DRIFT mode. In that mode it hides the minimap; in any other mode it
 * hides the drift texts and disables itself. Each frame it asks the GameLogic on the same object
 * whether the car is drifting, then shows the combo level, the provisional score and the total
 * from VariablesGlobales.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GUIModoDrifting : MonoBehaviour {

	public GUIText guitext_puntuacion_provisional_drifting;
	public GUIText guitext_puntuacion_drifting;
	public GUIText guitext_combo;

	public GameObject minimap;

	private GameLogic script_gamelogic;
	// Use this for initialization
	void Start () {
		if(VariablesGlobales.modo_juego!="RALLY_DRIFT"){
			guitext_puntuacion_provisional_drifting.gameObject.SetActive(false);
			guitext_puntuacion_drifting.gameObject.SetActive(false);
			guitext_combo.gameObject.SetActive(false);
			// Disabling the component stops Update, but the rest of Start still runs.
			this.enabled=false;
			
		}else
			minimap.SetActive(false);
		
		// GameLogic must be on this same GameObject, because Update calls it every frame.
		script_gamelogic=GetComponent<GameLogic>();

		guitext_puntuacion_drifting.text="Puntuacion Drift: 0";
		guitext_combo.text="DRIFT level 1";
	}
	
	void Update () {

		if(script_gamelogic.GetVehiculoDriftando()){	
			
			guitext_puntuacion_provisional_drifting.gameObject.SetActive(true);
			guitext_combo.gameObject.SetActive(true);
			
			// The combo levels are checked from highest to lowest, so level 3 wins whenever more
			// than one level is flagged.
			if(script_gamelogic.GetCombo3Sumado()){

				guitext_combo.text="DRIFT level 3(x2)";
				guitext_puntuacion_provisional_drifting.text=script_gamelogic.GetPuntuacionProvisionalDrifting()+"";
			}else if(script_gamelogic.GetCombo2Sumado()){

				guitext_combo.text="DRIFT level 2";
				guitext_puntuacion_provisional_drifting.text=script_gamelogic.GetPuntuacionProvisionalDrifting()+"";
			}else if(script_gamelogic.GetCombo1Sumado()){
				
				guitext_combo.text="DRIFT level 1";
				guitext_puntuacion_provisional_drifting.text=script_gamelogic.GetPuntuacionProvisionalDrifting()+"";
			}else{

				guitext_combo.text="DRIFT";

				guitext_puntuacion_provisional_drifting.text=script_gamelogic.GetPuntuacionProvisionalDrifting()+"";
			}


			// The running total is refreshed only while the car is drifting.
			guitext_puntuacion_drifting.text="Puntuacion Drift: "+VariablesGlobales.puntuacion_drifting;
		
		}else{
			//Desactivar texto mientras no esta driftando. 
			guitext_puntuacion_provisional_drifting.gameObject.SetActive(false);
			guitext_combo.gameObject.SetActive(false);
			
		}

	}

	/// <summary>
	/// Hides both score texts but leaves the combo text as it is; Update shows it again the next
	/// time the car drifts.
	/// </summary>
	public void DesactivarGUITextDrifting(){
		guitext_puntuacion_provisional_drifting.gameObject.SetActive(false);
		guitext_puntuacion_drifting.gameObject.SetActive(false);
	}
	
}
