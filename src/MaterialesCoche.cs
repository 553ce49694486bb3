using UnityEngine;

/// <summary>
/// Applies the chosen car's body and wing materials.
/// </summary>
[System.Serializable]
public class MaterialesCoche : MonoBehaviour {

	public GameObject carroceria;
	public GameObject aleron_delantero;
	public GameObject aleron_trasero;
	
	//Material que contendrá los 4 diseños.
	public Material[] array_materiales;
	
	void Awake() {
		//Según el modelo escogido, llamamos a una función o a otra.
		EstablecerMateriales(VariablesGlobales.coche_seleccionado);
	}
	
	public void EstablecerMateriales(int m) {
		carroceria.renderer.material = array_materiales[m];
		aleron_delantero.renderer.material = array_materiales[m];
		aleron_trasero.renderer.material = array_materiales[m];
	}
}
