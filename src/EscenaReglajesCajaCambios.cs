/*
 * Lets the player set the top speed of each of six gears with sliders and keeps the values in
 * PlayerPrefs. Awake loads default speeds and slider limits for the chosen car type from
 * ReglajesCoche and sizes the skin and layout to the screen. It then replaces each default with
 * any value saved under the keys Marcha_1 to Marcha_6. OnGUI draws one slider per gear and writes
 * the result back into the same array every frame. Update watches two touch buttons: save writes
 * all six values and loads the main menu, while restore reloads the defaults into memory without
 * saving.
 */
using System;
using UnityEngine;

[Serializable]
public class EscenaReglajesCajaCambios : MonoBehaviour
{
	/// <summary>
	/// Awake handles Formula_1 and Rally; the chosen type selects both the default speeds and the
	/// slider limits.
	/// </summary>
	public TipoReglajes tipo_reglajes;
	/// <summary>
	/// Current top speed in km/h for each gear, where index 0 is first gear; OnGUI reads and writes
	/// entries 0 to 5.
	/// </summary>
	private float[] array_velocidad_maxima_marchas;
	/// <summary>
	/// Slider limits in pairs: entries 2n and 2n+1 are the minimum and maximum for gear n+1, so
	/// gear 3 uses indices 4 and 5.
	/// </summary>
	private float[] array_reglajes;
	private float ancho_area;
	private float alto_area;
	private float pos_x_area;
	private float pos_y_area;
	public GUISkin mi_skin;
	private bool boton_guardar_configuracion_pulsado;
	public GUITexture boton_guardar_configuracion;
	public GUIText guitext_boton_guardar_configuracion;
	private bool boton_restaurar_reglajes_pulsado;
	public GUITexture boton_restaurar_reglajes;
	public GUIText titulo;
	
	public virtual void Awake ()
	{
		if(tipo_reglajes==TipoReglajes.Formula_1)
		{
			// Converted through UnityScript.Lang.Array into a built-in float[] so the indexed
			// reads and writes below work on a plain array.
			this.array_velocidad_maxima_marchas=((float[]) new UnityScript.Lang.Array(ReglajesCoche.array_velocidad_maxima_marchas_formula_1).ToBuiltin(typeof(float)));
			this.array_reglajes=((float[]) new UnityScript.Lang.Array(ReglajesCoche.array_reglajes_formula_1).ToBuiltin(typeof(float)));
		}
		else if(tipo_reglajes==TipoReglajes.Rally)
		{
			this.array_velocidad_maxima_marchas=((float[]) new UnityScript.Lang.Array(ReglajesCoche.array_velocidad_maxima_marchas_rally).ToBuiltin(typeof(float)));
			this.array_reglajes=((float[]) new UnityScript.Lang.Array(ReglajesCoche.array_reglajes_rally).ToBuiltin(typeof(float)));
		}
		
		// Skin sizes and the area rectangle must be set before the first OnGUI call draws with
		// them.
		EstablecerParametrosOnGUI();
		AjustarGUI();
		
		// Returns the saved speed if the key exists, otherwise the default already in the array;
		// both car types use the same keys, so a value saved under one type is loaded for the
		// other.
		this.array_velocidad_maxima_marchas[0]=PlayerPrefs.GetFloat("Marcha_1", this.array_velocidad_maxima_marchas[0]);
	    this.array_velocidad_maxima_marchas[1]=PlayerPrefs.GetFloat("Marcha_2", this.array_velocidad_maxima_marchas[1]);
	    this.array_velocidad_maxima_marchas[2]=PlayerPrefs.GetFloat("Marcha_3", this.array_velocidad_maxima_marchas[2]);
	    this.array_velocidad_maxima_marchas[3]=PlayerPrefs.GetFloat("Marcha_4", this.array_velocidad_maxima_marchas[3]);
	    this.array_velocidad_maxima_marchas[4]=PlayerPrefs.GetFloat("Marcha_5", this.array_velocidad_maxima_marchas[4]);
	    this.array_velocidad_maxima_marchas[5]=PlayerPrefs.GetFloat("Marcha_6", this.array_velocidad_maxima_marchas[5]);
	}
	
    public virtual void Update ()
	{
        Vector2 input_position;
        for (int i = 0; i < Input.touchCount ; ++i) 
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began) 
            {
                input_position = Input.GetTouch(i).position;
                // else-if means one touch can mark only one button, with save checked first.
                if(this.boton_guardar_configuracion.HitTest(input_position))
                    this.boton_guardar_configuracion_pulsado=true;
                else if(this.boton_restaurar_reglajes.HitTest(input_position))
                    this.boton_restaurar_reglajes_pulsado=true;
            }
        }
        // Buttons act on release, and if both were flagged during the same gesture, save runs and
        // restore is dropped.
        if(Input.touchCount==0)
        {
            if(this.boton_guardar_configuracion_pulsado==true)
            {
                this.boton_guardar_configuracion_pulsado=false;
			    // These are the values the sliders last wrote in OnGUI, including any fractional
			    // part.
			    PlayerPrefs.SetFloat("Marcha_1", this.array_velocidad_maxima_marchas[0]);
			    PlayerPrefs.SetFloat("Marcha_2", this.array_velocidad_maxima_marchas[1]);
			    PlayerPrefs.SetFloat("Marcha_3", this.array_velocidad_maxima_marchas[2]);
			    PlayerPrefs.SetFloat("Marcha_4", this.array_velocidad_maxima_marchas[3]);
			    PlayerPrefs.SetFloat("Marcha_5", this.array_velocidad_maxima_marchas[4]);
			    PlayerPrefs.SetFloat("Marcha_6", this.array_velocidad_maxima_marchas[5]);
			    Application.LoadLevel("MENU_PRINCIPAL");
            }
            else if(this.boton_restaurar_reglajes_pulsado==true)
            {
                this.boton_restaurar_reglajes_pulsado=false;
			    // Only the in-memory speeds return to the defaults; the stored PlayerPrefs keep
			    // the old values until save is pressed.
			    if(tipo_reglajes==TipoReglajes.Formula_1)
                    this.array_velocidad_maxima_marchas= (float[]) new UnityScript.Lang.Array(ReglajesCoche.array_velocidad_maxima_marchas_formula_1).ToBuiltin(typeof(float));
		        else if(tipo_reglajes==TipoReglajes.Rally)
                    this.array_velocidad_maxima_marchas=(float[])new UnityScript.Lang.Array(ReglajesCoche.array_velocidad_maxima_marchas_rally).ToBuiltin(typeof(float));
            }
        }
	}
	
	public virtual void OnGUI ()
	{
		GUI.skin=mi_skin;
		GUILayout.BeginArea(new Rect(pos_x_area, pos_y_area, ancho_area, alto_area));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha+" 1"  );
		// HorizontalSlider returns a value kept within array_reglajes[0]..[1], so a stored speed
		// outside that range snaps into it on the first draw.
		this.array_velocidad_maxima_marchas[0]=GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[0], this.array_reglajes[0], this.array_reglajes[1]);
		// The label floors the speed, so 87.9 shows as "87 Km/h" while the array keeps 87.9.
		GUILayout.Label( Mathf.FloorToInt(this.array_velocidad_maxima_marchas[0]).ToString()+" Km/h"  );
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha+" 2"  );
		this.array_velocidad_maxima_marchas[1]=GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[1], this.array_reglajes[2], this.array_reglajes[3]);
		GUILayout.Label( Mathf.FloorToInt(this.array_velocidad_maxima_marchas[1]).ToString()+" Km/h"  );
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha+" 3"  );
		this.array_velocidad_maxima_marchas[2]=GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[2], this.array_reglajes[4], this.array_reglajes[5]);
		GUILayout.Label( Mathf.FloorToInt(this.array_velocidad_maxima_marchas[2]).ToString()+" Km/h"  );
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha+" 4"  );
		this.array_velocidad_maxima_marchas[3]=GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[3], this.array_reglajes[6], this.array_reglajes[7]);
		GUILayout.Label( Mathf.FloorToInt(this.array_velocidad_maxima_marchas[3]).ToString()+" Km/h"  );
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();		
		GUILayout.Label(TextoJuego.marcha+" 5"  );
		this.array_velocidad_maxima_marchas[4]=GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[4], this.array_reglajes[8], this.array_reglajes[9]);
		GUILayout.Label( Mathf.FloorToInt(this.array_velocidad_maxima_marchas[4]).ToString()+" Km/h"  );
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();	
		GUILayout.Label(TextoJuego.marcha+" 6"  );
		this.array_velocidad_maxima_marchas[5]=GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[5], this.array_reglajes[10], this.array_reglajes[11]);
		GUILayout.Label( Mathf.FloorToInt(this.array_velocidad_maxima_marchas[5]).ToString()+" Km/h"  );
		GUILayout.EndHorizontal();
		
		mi_skin.label.normal.textColor=Color.white;
		
		GUILayout.Space(Screen.height*0.05f);
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
	public virtual void EstablecerParametrosOnGUI ()
	{
		mi_skin.label.alignment=TextAnchor.MiddleCenter;
		mi_skin.label.normal.textColor=Color.white;
		// Example for a 1280 by 720 screen: font 32 (integer division), label width 192, area 1152
		// wide and 640 high at x 128 and y 180, slider 576 by 42 with a 42 by 42 thumb.
		mi_skin.label.fontSize=Screen.width/40;
		mi_skin.label.fixedWidth=Screen.width * 0.15f;
		
		// A width of 90% starting at 10% makes the area end exactly at the right screen edge; its
		// height is derived from the screen width, not the height.
		ancho_area=Screen.width *0.9f;
		alto_area=Screen.width /2;		
		pos_x_area=Screen.width*0.1f;
		pos_y_area=Screen.height*0.25f;

		mi_skin.horizontalSlider.fixedWidth=ancho_area * 0.5f;
		mi_skin.horizontalSlider.fixedHeight=Screen.width/30;
		mi_skin.horizontalSliderThumb.fixedHeight=Screen.width/30;
		mi_skin.horizontalSliderThumb.fixedWidth=Screen.width/30;		
	}
	
    public virtual void AjustarGUI ()
	{
		// Both texts come from TextoJuego, so they follow the language it has set.
		titulo.text=TextoJuego.reglajes_caja_cambios;
		guitext_boton_guardar_configuracion.text=TextoJuego.boton_guardar_configuracion;
	}
	
	public virtual void Main ()
	{
	}
}
