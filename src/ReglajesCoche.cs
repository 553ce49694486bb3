using UnityEngine;

/// <summary>
/// Gearbox setup type; the gearbox screen copies the matching defaults of ReglajesCoche.
/// </summary>
public enum TipoReglajes { Formula_1, Rally }

/// <summary>
/// Default gearbox settings: six rising top speeds in km/h per setup type, and twelve slider
/// limits, a minimum and a maximum per gear (gear n uses indices 2(n-1) and 2(n-1)+1). Each
/// default lies inside its gear's limits, and the limits of one gear end below the next one's.
/// </summary>
public class ReglajesCoche : MonoBehaviour {
	
	//Velocidades maximas por marcha (Km/h).
	public static float[] array_velocidad_maxima_marchas_formula_1 = { 100, 150, 200, 250, 300, 350 };
	public static float[] array_velocidad_maxima_marchas_rally = { 50, 80, 110, 140, 170, 200 };
	
	//Limites de los sliders: minimo y maximo de cada marcha.
	public static float[] array_reglajes_formula_1 = { 70, 125, 126, 175, 176, 225, 226, 275, 276, 325, 326, 380 };
	public static float[] array_reglajes_rally = { 30, 65, 66, 95, 96, 125, 126, 155, 156, 185, 186, 220 };
}
