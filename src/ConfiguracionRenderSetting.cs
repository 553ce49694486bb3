using UnityEngine;

//*** Este scripts se ejecuta por cada escena, establece parametros de render como color, luz... segun si llueve o no
// Tambien establece el SkyBox segun si llueve o no , ademas de que activa el sistema de particular en caso de que llueva
public class ConfiguracionRenderSetting : MonoBehaviour {

	// Parametros Tiempo Despejado
	public Color iluminacion_color_despejado;
	public Color color_niebla_despejado;
	public float intensidad_luz_despejado;
	
	// Parametros Tiempo Lluvia
	public Color iluminacion_color_lluvia;
	public Color color_niebla_lluvia;
	public float intensidad_luz_lluvia;
	// Particulas Lluvia. Para activar en caso de lluvia
	public GameObject particulas_lluvia;
	// SkyBox Lluvia. Para elegir si esta lloviendo
	public Material skybox_lluvia;	
	// SkyBox Despejado. Para elegir si no esta lloviendo
	public Material[] array_skybox_soleado;
	
	// Referencia a la propiedad light del objeto Luz_1
	Light luz;


    public ConfiguracionRenderSetting() { }
	
	// Obtenemos las referencias a los distintos objetos y preparamos
	// el render segun el tiempo meteorologico
	public void Start () {

		// Needs an object named "Luz_1" with a Light; otherwise this throws and none of the render
		// settings are applied.
		luz = GameObject.Find ("Luz_1").GetComponent(typeof(Light)) as Light;
		
		// Si hay lluvia activa
		if( VariablesGlobales.lluvia_activa == true) {
			
			// Exponential fog uses only fogDensity; the start and end distances matter only in
			// Linear mode.
			RenderSettings.fogMode = FogMode.Exponential;	
			RenderSettings.fogStartDistance = 20;
			RenderSettings.fogEndDistance = 100;
			RenderSettings.fogDensity = 0.003f;
			RenderSettings.fogColor = color_niebla_lluvia;
			RenderSettings.fog = true;
			RenderSettings.ambientLight = iluminacion_color_lluvia;
			
			// Le asignamos el material del skybox de la lluvia
			RenderSettings.skybox = skybox_lluvia;
			// Establecemos el brillo del sol en la metereologia de lluvia
			luz.light.intensity = intensidad_luz_lluvia;
			// Desactivamos en sombras que producen los objetos en el suelo para darle mas realismo
			luz.light.shadows = LightShadows.None;	
			// Activamos las particulas de lluvia para que se muestren
			if(particulas_lluvia)
				particulas_lluvia.SetActive (true);

		}
		else {
			
	        // Linear fog from 500 to 1500 units keeps clear weather nearly fog-free; here the
	        // density value is not used.
	        RenderSettings.fogMode = FogMode.Linear;
			RenderSettings.fogStartDistance = 500;
			RenderSettings.fogEndDistance = 1500;
			RenderSettings.fogDensity = 0.0001f;
			RenderSettings.fogColor = color_niebla_despejado;	
			RenderSettings.fog = true;
			RenderSettings.ambientLight = iluminacion_color_despejado;
			
			// Se cambia el skybox por uno despejado.
			CambiarSkyBoxSoleado();
			
			// luz del sol
			luz.light.intensity = intensidad_luz_despejado;
					
			// Shadows are off in both weathers, so the light never casts shadows from this script.
			luz.light.shadows = LightShadows.None;
		}
			
	}
	
	//  Establecemos el sklybox del circuito segun el modo de juego
	public void CambiarSkyBoxSoleado () {
		
		// Only these circuit scenes get a random sunny skybox; any other scene keeps the skybox it
		// was saved with.
		if(Application.loadedLevelName == "CIRCUITO_ABU_DHABI" || Application.loadedLevelName == "CIRCUITO_AUSTRALIA" || Application.loadedLevelName == "CIRCUITO_BAHRAIN" ||
			Application.loadedLevelName == "CIRCUITO_BELGICA" || Application.loadedLevelName == "CIRCUITO_BRASIL" || Application.loadedLevelName == "CIRCUITO_CANADA" ||
			Application.loadedLevelName == "CIRCUITO_CHINA" || Application.loadedLevelName == "CIRCUITO_COREA" || Application.loadedLevelName == "CIRCUITO_GRAN_BRETANA" ||
			Application.loadedLevelName == "CIRCUITO_HUNGRIA" || Application.loadedLevelName == "CIRCUITO_MALASIA" || Application.loadedLevelName == "CIRCUITO_MONACO" ||
			Application.loadedLevelName == "CIRCUITO_SPAIN" || Application.loadedLevelName == "CIRCUITO_TURQUIA" || Application.loadedLevelName == "CIRCUITO_USA")  {
		
				// The int overload of Random.Range excludes the upper bound, so the index stays
				// valid; an empty array gives 0 and throws on access.
				int cuenta = Random.Range (0, array_skybox_soleado.Length);
				
				RenderSettings.skybox = array_skybox_soleado[cuenta];
		}
	
		
	}
	
	public void Main () {}
}
