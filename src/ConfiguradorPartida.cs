using UnityEngine;

/// <summary>
/// Spawns the selected player car at "PuntoInstanciarPlayer" and applies the rain penalty and the
/// upgrades.
/// </summary>
public class ConfiguradorPartida : MonoBehaviour {
	
	private GameObject puntos_instanciar_coche;
	private GameObject prefab_coche_player; 
	private GameObject player;	
	
	// Referencia Scripts Coche
	private ControlCochePlayer script_control_coche_player;
	private ParametrosCoche script_parametros_coche;	

	//  Constructor de objetos
	public void Awake () {
		
		// The prefab has to be chosen before Instantiate; a coche_seleccionado outside 0..7 leaves
		// it null.
		EstablecerCoche();
		
		// Cogemos la referencia a los puntos donde se instanciara el coche y su orientacion por dechado
		puntos_instanciar_coche = GameObject.Find ("PuntoInstanciarPlayer");
		
		// Instanciacion del coche 
		player = (GameObject) Instantiate(prefab_coche_player, puntos_instanciar_coche.transform.position, puntos_instanciar_coche.transform.rotation);
		
		// Cogemos la referencia del SCRIP del coche para establecer sus parametros
		script_parametros_coche = player.GetComponent (typeof(ParametrosCoche)) as ParametrosCoche;
		
		// Sumamos la potencia definida por los datos de mejoras del usuario
		// Establecemos las mejoras a los valores correspondientes 
		
		AjustarParametrosLluviaPlayer();
		// Runs after the rain penalty; both only add or subtract, so the order does not change the
		// final torque. Example: base 100, 2 engine, 1 aero, rain gives 100-15+5+2.5 = 92.5.
		EstablecerConfiguracionMonoplazaPlayer();
	}
	
	//  Actuaiizamos la fisica del coche player con las mejoras hechas por el usuario
	public void EstablecerConfiguracionMonoplazaPlayer () {
		
		// Each engine or aerodynamic upgrade level adds 2.5 torque; with no saved key the level is
		// 0.
		script_parametros_coche.SetEngineTorque (script_parametros_coche.GetEngineTorque () + (PlayerPrefs.GetInt ("MejorasEngine", 0) * 2.5f) +  (PlayerPrefs.GetInt ("MejorasAerodinamica", 0) * 2.5f) );  
		script_parametros_coche.SetResistenciaImpactos (PlayerPrefs.GetInt ("MejorasResistenciaImpactos", 0));
		script_parametros_coche.SetResistenciaNeumaticos (PlayerPrefs.GetInt ("MejorasResistenciaNeumaticos", 0));	
	}
	
	//  Ajustamos los parametros del player segun el tiempo meteorologico actual
	public void AjustarParametrosLluviaPlayer () {
		
		if(VariablesGlobales.lluvia_activa == true) {
			// Restamos potencia por la superficie baja de grip que se produce en un circuito al llover
			script_parametros_coche.SetEngineTorque(script_parametros_coche.GetEngineTorque() - 15);
		}
		
	}
	
	//  Establecemos el coche que se instanciara en la partida
	public void EstablecerCoche () {
		
		if(VariablesGlobales.coche_seleccionado == 0) {
			prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_Rally_0", typeof(GameObject));	
		}	
		else if(VariablesGlobales.coche_seleccionado == 1) {
			prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_Rally_1", typeof(GameObject));
		}
		else if(VariablesGlobales.coche_seleccionado == 2) {
			prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_Rally_2", typeof(GameObject));
		}		
		else if(VariablesGlobales.coche_seleccionado == 3) {
			prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_Rally_3", typeof(GameObject));
		}
		else if(VariablesGlobales.coche_seleccionado == 4) {
			prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_Rally_4", typeof(GameObject));
		}
		else if(VariablesGlobales.coche_seleccionado == 5) {
			prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_Rally_5", typeof(GameObject));
		}
        else if (VariablesGlobales.coche_seleccionado == 6)
        {
            prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_Rally_6", typeof(GameObject));
        }
        else if (VariablesGlobales.coche_seleccionado == 7)
        {
            prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_Rally_7", typeof(GameObject));
        }
	}
		
	public void Main () {}
}
