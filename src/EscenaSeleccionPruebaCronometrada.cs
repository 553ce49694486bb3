/*
 * Drives the timed-stage selection screen. Each frame it reads touches and marks which of 24 stage
 * buttons a finger landed on. Once every finger is lifted, it stores the matching circuit name in
 * VariablesGlobales and starts a coroutine that plays a click sound, shows a loading label and
 * then loads the preload scene. Awake fills in the title text, caches the AudioSource and, in the
 * lite version, dims the labels of the locked stages; Start hides the loading label. The private
 * pressed flags and cargando_escena are the state shared by the touch pass, the release pass and
 * the coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaSeleccionPruebaCronometrada : MonoBehaviour{
	/// <summary>
	/// Hit areas for the 24 stage buttons, two per rally (a and b). Update tests touches against
	/// them in this declared order and calls HitTest on them directly, so each one the chain
	/// reaches must be assigned.
	/// </summary>
	public GUITexture boton_rally_0_a_gran_bretana;
	public GUITexture boton_rally_0_b_gran_bretana;
	public GUITexture boton_rally_1_a_finlandia;
	public GUITexture boton_rally_1_b_finlandia;
	public GUITexture boton_rally_2_a_mexico;
	public GUITexture boton_rally_2_b_mexico;
	public GUITexture boton_rally_3_a_nueva_zelanda;
	public GUITexture boton_rally_3_b_nueva_zelanda;
	public GUITexture boton_rally_4_a_corcega;
	public GUITexture boton_rally_4_b_corcega;
	public GUITexture boton_rally_5_a_portugal;
	public GUITexture boton_rally_5_b_portugal;
	public GUITexture boton_rally_6_a_spain;
	public GUITexture boton_rally_6_b_spain;
	public GUITexture boton_rally_7_a_suecia;
	public GUITexture boton_rally_7_b_suecia;
	public GUITexture boton_rally_8_a_kenya;
	public GUITexture boton_rally_8_b_kenya;
	public GUITexture boton_rally_9_a_argentina;
	public GUITexture boton_rally_9_b_argentina;
	public GUITexture boton_rally_10_a_australia;
	public GUITexture boton_rally_10_b_australia;
	public GUITexture boton_rally_11_a_marruecos;
	public GUITexture boton_rally_11_b_marruecos;
	
	/// <summary>
	/// Labels paired one to one with the buttons above. AjustarParametrosVersion dims them in the
	/// lite version and turns off their IluminacionPeriodicaGUIText component. It casts and uses
	/// that component without a check, so each dimmed label is expected to carry it.
	/// </summary>
	public GUIText guitext_boton_rally_0_a_gran_bretana;
	public GUIText guitext_boton_rally_0_b_gran_bretana;
	public GUIText guitext_boton_rally_1_a_finlandia;
	public GUIText guitext_boton_rally_1_b_finlandia;
	public GUIText guitext_boton_rally_2_a_mexico;
	public GUIText guitext_boton_rally_2_b_mexico;
	public GUIText guitext_boton_rally_3_a_nueva_zelanda;
	public GUIText guitext_boton_rally_3_b_nueva_zelanda;
	public GUIText guitext_boton_rally_4_a_corcega;
	public GUIText guitext_boton_rally_4_b_corcega;
	public GUIText guitext_boton_rally_5_a_portugal;
	public GUIText guitext_boton_rally_5_b_portugal;
	public GUIText guitext_boton_rally_6_a_spain;
	public GUIText guitext_boton_rally_6_b_spain;
	public GUIText guitext_boton_rally_7_a_suecia;
	public GUIText guitext_boton_rally_7_b_suecia;
	public GUIText guitext_boton_rally_8_a_kenya;
	public GUIText guitext_boton_rally_8_b_kenya;
	public GUIText guitext_boton_rally_9_a_argentina;
	public GUIText guitext_boton_rally_9_b_argentina;
	public GUIText guitext_boton_rally_10_a_australia;
	public GUIText guitext_boton_rally_10_b_australia;
	public GUIText guitext_boton_rally_11_a_marruecos;
	public GUIText guitext_boton_rally_11_b_marruecos;
	
	/// <summary>
	/// One pressed flag per button, set by the touch pass in Update and read by the release pass.
	/// Nothing in this class sets them back to false, so once one is true it stays true. If several
	/// are true, the release pass picks the one earliest in declaration order.
	/// </summary>
	private bool boton_rally_0_a_gran_bretana_pulsado = false;
	private bool boton_rally_0_b_gran_bretana_pulsado = false;
	private bool boton_rally_1_a_finlandia_pulsado = false;
	private bool boton_rally_1_b_finlandia_pulsado = false;
	private bool boton_rally_2_a_mexico_pulsado = false;
	private bool boton_rally_2_b_mexico_pulsado = false;
	private bool boton_rally_3_a_nueva_zelanda_pulsado = false;
	private bool boton_rally_3_b_nueva_zelanda_pulsado = false;
	private bool boton_rally_4_a_corcega_pulsado = false;
	private bool boton_rally_4_b_corcega_pulsado = false;
	private bool boton_rally_5_a_portugal_pulsado = false;
	private bool boton_rally_5_b_portugal_pulsado = false;
	private bool boton_rally_6_a_spain_pulsado = false;
	private bool boton_rally_6_b_spain_pulsado = false;
	private bool boton_rally_7_a_suecia_pulsado = false;
	private bool boton_rally_7_b_suecia_pulsado = false;
	private bool boton_rally_8_a_kenya_pulsado = false;
	private bool boton_rally_8_b_kenya_pulsado = false;
	private bool boton_rally_9_a_argentina_pulsado = false;
	private bool boton_rally_9_b_argentina_pulsado = false;
	private bool boton_rally_10_a_australia_pulsado = false;
	private bool boton_rally_10_b_australia_pulsado = false;
	private bool boton_rally_11_a_marruecos_pulsado = false;
	private bool boton_rally_11_b_marruecos_pulsado = false;
	
	/// <summary>
	/// Cached in Awake from this GameObject. CargarEscena uses both its clip and the clip's length,
	/// so the object needs an AudioSource with a clip assigned.
	/// </summary>
	private AudioSource efecto_sonido_boton;
	/// <summary>
	/// Set by the first CargarEscena run. After that, the touch pass ignores new touches and later
	/// CargarEscena calls do nothing.
	/// </summary>
	private bool cargando_escena = false;
	/// <summary>
	/// Screen position of the touch being tested, reused by every HitTest in the chain for that
	/// touch.
	/// </summary>
	private Vector2 input_position;
	
	/// <summary>
	/// Loading label, hidden in Start and shown by CargarEscena while the click sound plays.
	/// </summary>
	public GUIText gui_loading;
	
	/// <summary>
	/// Title label whose text AjustarGUI sets.
	/// </summary>
	public GUIText titulo;
	
	/// <summary>
	/// Group of signs that AjustarParametrosVersion enables only in the lite version; in any other
	/// version it keeps whatever state the scene gives it.
	/// </summary>
	public GameObject letreros_full_version;

	// Use this for initialization
	public void Awake (){
		AjustarGUI();
		
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
		
		AjustarParametrosVersion();
	}
	
	/// <summary>
	/// Hides the loading label at the start, so it only appears once CargarEscena shows it.
	/// </summary>
	public void Start (){
		gui_loading.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Works in two passes per frame: a touch pass that only records which button was pressed, and
	/// a release pass that acts once no finger is on screen. A stage therefore starts on lift, not
	/// on touch. Since only TouchPhase.Began is checked, sliding the finger off the button before
	/// lifting does not cancel the choice.
	/// </summary>
	public void Update (){

		// Every touch in this frame is scanned, but only the frame where a finger lands
		// (TouchPhase.Began) marks a button, and none once a stage is loading. The stage loads
		// later, once all fingers are lifted.
		for(int i = 0; i < Input.touchCount; i++){
			if(Input.GetTouch(i).phase == TouchPhase.Began && cargando_escena == false){
				input_position = Input.GetTouch(i).position;
				// The else-if chain stops at the first button whose area contains the touch, so
				// where areas overlap, the earlier button in this list wins. Buttons 0_a, 1_a and
				// 2_a respond in any version. Every other button also needs
				// VariablesGlobales.version to equal "Version_COMPLETA".
				if(boton_rally_0_a_gran_bretana.HitTest(input_position)){
					boton_rally_0_a_gran_bretana_pulsado = true;
				} else if(boton_rally_0_b_gran_bretana.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_0_b_gran_bretana_pulsado = true;
				} else if(boton_rally_1_a_finlandia.HitTest(input_position)){
					boton_rally_1_a_finlandia_pulsado = true;
				} else if(boton_rally_1_b_finlandia.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_1_b_finlandia_pulsado = true;
				} else if(boton_rally_2_a_mexico.HitTest(input_position)){
					boton_rally_2_a_mexico_pulsado = true;
				} else if(boton_rally_2_b_mexico.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_2_b_mexico_pulsado = true;
				} else if(boton_rally_3_a_nueva_zelanda.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_3_a_nueva_zelanda_pulsado = true;
				} else if(boton_rally_3_b_nueva_zelanda.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_3_b_nueva_zelanda_pulsado = true;
				} else if(boton_rally_4_a_corcega.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_4_a_corcega_pulsado = true;
				} else if(boton_rally_4_b_corcega.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){					
					boton_rally_4_b_corcega_pulsado = true;
				} else if(boton_rally_5_a_portugal.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_5_a_portugal_pulsado = true;
				} else if(boton_rally_5_b_portugal.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_5_b_portugal_pulsado = true;
				} else if(boton_rally_6_a_spain.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_6_a_spain_pulsado = true;
				} else if(boton_rally_6_b_spain.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_6_b_spain_pulsado = true;
				} else if(boton_rally_7_a_suecia.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_7_a_suecia_pulsado = true;
				} else if(boton_rally_7_b_suecia.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_7_b_suecia_pulsado = true;
				} else if(boton_rally_8_a_kenya.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_8_a_kenya_pulsado = true;
				} else if(boton_rally_8_b_kenya.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_8_b_kenya_pulsado = true;
				} else if(boton_rally_9_a_argentina.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_9_a_argentina_pulsado = true;
				} else if(boton_rally_9_b_argentina.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_9_b_argentina_pulsado = true;
				} else if(boton_rally_10_a_australia.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_10_a_australia_pulsado = true;
				} else if(boton_rally_10_b_australia.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_10_b_australia_pulsado = true;
				} else if(boton_rally_11_a_marruecos.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_11_a_marruecos_pulsado = true;
				} else if(boton_rally_11_b_marruecos.HitTest(input_position) && VariablesGlobales.version == "Version_COMPLETA"){
					boton_rally_11_b_marruecos_pulsado = true;
				}
			}
		}
		
		// Release pass. It runs on every frame with no touches, including frames before any touch;
		// on those frames all flags are false and nothing happens.
		if(Input.touchCount == 0){
			// Each flag maps to circuito_mundial_N, with N = 2 × rally number, plus 0 for a or 1
			// for b. For example, boton_rally_4_b_corcega gives 2 × 4 + 1 = 9. Because the flag
			// stays true, this branch runs again on each later touch-free frame, calling
			// SetCircuito and starting another coroutine. The cargando_escena check in
			// CargarEscena makes each of those later runs a no-op.
			if(boton_rally_0_a_gran_bretana_pulsado == true){
				// The circuit name is stored before the coroutine starts, so it is already set
				// when the scene load begins.
				VariablesGlobales.SetCircuito("circuito_mundial_0");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_0_b_gran_bretana_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_1");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_1_a_finlandia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_2");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));		
			} else if(boton_rally_1_b_finlandia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_3");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));		
			} else if(boton_rally_2_a_mexico_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_4");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));		
			} else if(boton_rally_2_b_mexico_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_5");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));		
			} else if(boton_rally_3_a_nueva_zelanda_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_6");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));		
			} else if(boton_rally_3_b_nueva_zelanda_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_7");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_4_a_corcega_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_8");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_4_b_corcega_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_9");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_5_a_portugal_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_10");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_5_b_portugal_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_11");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_6_a_spain_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_12");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));		
			} else if(boton_rally_6_b_spain_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_13");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));		
			} else if(boton_rally_7_a_suecia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_14");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_7_b_suecia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_15");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_8_a_kenya_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_16");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_8_b_kenya_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_17");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_9_a_argentina_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_18");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_9_b_argentina_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_19");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));			
			} else if(boton_rally_10_a_australia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_20");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));		
			} else if(boton_rally_10_b_australia_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_21");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));		
			} else if(boton_rally_11_a_marruecos_pulsado == true){
				VariablesGlobales.SetCircuito("circuito_mundial_22");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));	
			} else if(boton_rally_11_b_marruecos_pulsado == true){
				// Last of the 24 mappings: N reaches 2 × 11 + 1 = 23, so the names run from
				// circuito_mundial_0 to circuito_mundial_23.
				VariablesGlobales.SetCircuito("circuito_mundial_23");
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}	
		}
	}
	
	/// <summary>
	/// Applies the lite-version look. It shows the full-version signs, sets the label alpha of the
	/// 21 locked stages to 0.3 and disables their IluminacionPeriodicaGUIText components; labels
	/// 0_a, 1_a and 2_a are left untouched. For any version string other than "Version_LITE",
	/// nothing here runs and the labels keep the look set in the scene.
	/// </summary>
	public void AjustarParametrosVersion(){
		if(VariablesGlobales.version == "Version_LITE"){
			
			letreros_full_version.SetActive(true);
			
			// Color is a struct, so the label's color is copied, its alpha changed to 0.3 and the
			// copy assigned back. Assigning .color.a directly through the property would not
			// compile.
			float nuevaOpacidad0 = 0.3f;
			Color nuevoColor0 = guitext_boton_rally_0_b_gran_bretana.color;
			
			nuevoColor0.a = nuevaOpacidad0;
			guitext_boton_rally_0_b_gran_bretana.color = nuevoColor0;
			
			float nuevaOpacidad1 = 0.3f;
			Color nuevoColor1 = guitext_boton_rally_1_b_finlandia.color;
			
			nuevoColor1.a = nuevaOpacidad1;
			guitext_boton_rally_1_b_finlandia.color = nuevoColor1;
			
			float nuevaOpacidad2 = 0.3f;
			Color nuevoColor2 = guitext_boton_rally_2_b_mexico.color;
			
			nuevoColor2.a = nuevaOpacidad2;
			guitext_boton_rally_2_b_mexico.color = nuevoColor2;
			
			// Both nueva_zelanda labels are dimmed, unlike rallies 0 to 2, where only the b label
			// is.
			float nuevaOpacidad3 = 0.3f;
			Color nuevoColor3 = guitext_boton_rally_3_a_nueva_zelanda.color;
			
			nuevoColor3.a = nuevaOpacidad3;
			guitext_boton_rally_3_a_nueva_zelanda.color = nuevoColor3;

			float nuevaOpacidad4 = 0.3f;
			Color nuevoColor4 = guitext_boton_rally_3_b_nueva_zelanda.color;
			
			nuevoColor4.a = nuevaOpacidad4;
			guitext_boton_rally_3_b_nueva_zelanda.color = nuevoColor4;
			
			float nuevaOpacidad5 = 0.3f;
			Color nuevoColor5 = guitext_boton_rally_4_a_corcega.color;
				
			nuevoColor5.a = nuevaOpacidad5;
			guitext_boton_rally_4_a_corcega.color = nuevoColor5;

			float nuevaOpacidad6 = 0.3f;
			Color nuevoColor6 = guitext_boton_rally_4_b_corcega.color;
			
			nuevoColor6.a = nuevaOpacidad6;
			guitext_boton_rally_4_b_corcega.color = nuevoColor6;
			
			float nuevaOpacidad7 = 0.3f;
			Color nuevoColor7 = guitext_boton_rally_5_a_portugal.color;
				
			nuevoColor7.a = nuevaOpacidad7;
			guitext_boton_rally_5_a_portugal.color = nuevoColor7;
			
			float nuevaOpacidad8 = 0.3f;
			Color nuevoColor8 = guitext_boton_rally_5_b_portugal.color;
				
			nuevoColor8.a = nuevaOpacidad8;
			guitext_boton_rally_5_b_portugal.color = nuevoColor8;
			
			float nuevaOpacidad9 = 0.3f;
			Color nuevoColor9 = guitext_boton_rally_6_a_spain.color;
				
			nuevoColor9.a = nuevaOpacidad9;
			guitext_boton_rally_6_a_spain.color = nuevoColor9;
			
			float nuevaOpacidad10 = 0.3f;
			Color nuevoColor10 = guitext_boton_rally_6_b_spain.color;
				
			nuevoColor10.a = nuevaOpacidad10;
			guitext_boton_rally_6_b_spain.color = nuevoColor10;
			
			float nuevaOpacidad11 = 0.3f;
			Color nuevoColor11 = guitext_boton_rally_7_a_suecia.color;
				
			nuevoColor11.a = nuevaOpacidad11;
			guitext_boton_rally_7_a_suecia.color = nuevoColor11;

			float nuevaOpacidad12 = 0.3f;
			Color nuevoColor12 = guitext_boton_rally_7_b_suecia.color;
				
			nuevoColor12.a = nuevaOpacidad12;
			guitext_boton_rally_7_b_suecia.color = nuevoColor12;
			
			float nuevaOpacidad13 = 0.3f;
			Color nuevoColor13 = guitext_boton_rally_8_a_kenya.color;
				
			nuevoColor13.a = nuevaOpacidad13;
			guitext_boton_rally_8_a_kenya.color = nuevoColor13;
			
			float nuevaOpacidad14 = 0.3f;
			Color nuevoColor14 = guitext_boton_rally_8_b_kenya.color;
				
			nuevoColor14.a = nuevaOpacidad14;
			guitext_boton_rally_8_b_kenya.color = nuevoColor14;

			float nuevaOpacidad15 = 0.3f;
			Color nuevoColor15 = guitext_boton_rally_9_a_argentina.color;
				
			nuevoColor15.a = nuevaOpacidad15;
			guitext_boton_rally_9_a_argentina.color = nuevoColor15;
			
			float nuevaOpacidad16 = 0.3f;
			Color nuevoColor16 = guitext_boton_rally_9_b_argentina.color;
				
			nuevoColor16.a = nuevaOpacidad16;
			guitext_boton_rally_9_b_argentina.color = nuevoColor16;
			
			float nuevaOpacidad17 = 0.3f;
			Color nuevoColor17 = guitext_boton_rally_10_a_australia.color;
				
			nuevoColor17.a = nuevaOpacidad17;
			guitext_boton_rally_10_a_australia.color = nuevoColor17;
			
			float nuevaOpacidad18 = 0.3f;
			Color nuevoColor18 = guitext_boton_rally_10_b_australia.color;
				
			nuevoColor18.a = nuevaOpacidad18;
			guitext_boton_rally_10_b_australia.color = nuevoColor18;
			
			float nuevaOpacidad19 = 0.3f;
			Color nuevoColor19 = guitext_boton_rally_11_a_marruecos.color;
				
			nuevoColor19.a = nuevaOpacidad19;
			guitext_boton_rally_11_a_marruecos.color = nuevoColor19;
			
			float nuevaOpacidad20 = 0.3f;
			Color nuevoColor20 = guitext_boton_rally_11_b_marruecos.color;
				
			nuevoColor20.a = nuevaOpacidad20;
			guitext_boton_rally_11_b_marruecos.color = nuevoColor20;
			
			((IluminacionPeriodicaGUIText)guitext_boton_rally_0_b_gran_bretana.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_1_b_finlandia.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_2_b_mexico.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_3_a_nueva_zelanda.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_3_b_nueva_zelanda.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_4_a_corcega.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_4_b_corcega.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_5_a_portugal.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_5_b_portugal.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_6_a_spain.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_6_b_spain.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_7_a_suecia.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_7_b_suecia.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_8_a_kenya.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_8_b_kenya.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_9_a_argentina.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_9_b_argentina.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_10_a_australia.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_10_b_australia.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_11_a_marruecos.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
			((IluminacionPeriodicaGUIText)guitext_boton_rally_11_b_marruecos.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
		}
	}
	
	/// <summary>
	/// Coroutine started from Update's release pass. The check and the setting of cargando_escena
	/// happen before the first yield, so a call started on a later frame sees true and ends without
	/// playing a sound or loading again.
	/// </summary>
	public IEnumerator CargarEscena(string escena){
		if(cargando_escena == false){
			cargando_escena = true;
			
			// Plays the click once at volume 1. PlayOneShot does not stop other sounds already
			// playing on the same source.
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
			// Shows the loading label before the wait, so it is visible for the whole length of
			// the click.
			gui_loading.gameObject.SetActive(true);
			// Waits the clip's length in scaled game time, so the click can finish before the
			// scene is replaced. For a 0.5 second clip, the load starts about half a second after
			// the fingers are lifted.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			// Loads the scene by name. This object and its loading label go away with the old
			// scene, which is why cargando_escena is never set back to false.
			Application.LoadLevel(escena);
		}
	}
	
	/// <summary>
	/// Sets the title from the static TextoJuego string. Awake calls it, so the title is in place
	/// before the first frame is drawn.
	/// </summary>
	public void AjustarGUI(){
		titulo.text = TextoJuego.seleccionar_circuito_prueba_crono;
	}
}
