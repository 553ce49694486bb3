/*
 * Lets the player choose one of four control schemes, saved as the PlayerPrefs string Control. A
 * touch that began on an option is applied after all fingers lift: the scheme is saved, then
 * EstablecerTextoInfo and MostrarSimboloBotonesActivos read it back to update the description text
 * and the selected marker. Both readers fall back to Botones_0 when nothing is stored.
 */
using System;
using UnityEngine;
using System.Text;

[Serializable]
public class EscenaOpcionesControlSetting : MonoBehaviour
{
    //Variables para conectar los GUITexture del editor
    public GUITexture boton_control_botones_0;//Texture de dicho boton
    public GUITexture boton_control_botones_1;//Texture de dicho boton
    public GUITexture boton_control_volante_joystick;//Texture de dicho boton
    public GUITexture boton_control_acelerometro;//Texture de dicho boton
    /// <summary>
    /// Pressed flags, set in the first pass of Update and cleared when the second pass applies
    /// them.
    /// </summary>
    private bool boton_control_botones_0_pulsado = false;
    private bool boton_control_botones_1_pulsado = false;
    private bool boton_control_volante_joystick_pulsado = false;
    private bool boton_control_acelerometro_pulsado = false;
    public GUITexture simbolo_activo_buttons_0;
    public GUITexture simbolo_activo_buttons_1;
    public GUITexture simbolo_activo_joystick;
    public GUITexture simbolo_activo_accelerometer;
    public GUIText info_control;


    private AudioSource efecto_sonido_boton; //Opciones boton

    //Variables para conectar los GUIText del editor
    public GUIText titulo;                 //GUIText para el nombre de esta pantalla  

    private Vector2 input_position;    //Donde se pulsa en la pantalla  


    public virtual void Awake()
    {

        // The raw stored value is shown first; EstablecerTextoInfo below replaces it with a
        // readable label, so only an unrecognized stored value stays visible as raw text.
        info_control.text = PlayerPrefs.GetString("Control", "Botones_0");

        //Volcamos textos en la interface               
        AjustarGUI();
        //Mostramos simbolo de opcion seleccionada
        MostrarSimboloBotonesActivos();
        EstablecerTextoInfo();

        //Asignamos los AudioClip
        efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
    }



    /// <summary>
    /// Touches are recorded only when they begin, on the first matching button in this order, and
    /// acted on in a frame with no touches.
    /// </summary>
    public virtual void Update()
    {        
        //1ª pasada --> Controlo si se han tocado los botones del menú
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                input_position = Input.GetTouch(i).position;

                if (boton_control_botones_0.HitTest(input_position))
                {
                    boton_control_botones_0_pulsado = true;
                }
                else if (boton_control_botones_1.HitTest(input_position))
                {
                    boton_control_botones_1_pulsado = true;
                }
                else if (boton_control_volante_joystick.HitTest(input_position))
                {
                    boton_control_volante_joystick_pulsado = true;
                }
                else if (boton_control_acelerometro.HitTest(input_position))
                {
                    boton_control_acelerometro_pulsado = true;
                }
            }
        }

        //2ª pasada --> Comproeba si se han tocado los botones    
        if (Input.touchCount == 0)//Si han dejado de tocar el botón
        {
            // Only one flag is handled per touchless frame; any other flag that is set is applied
            // in a following one.
            if (boton_control_botones_0_pulsado == true)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

                boton_control_botones_0_pulsado = false;

                // Saving comes before the two refresh calls, because both read the value back from
                // PlayerPrefs rather than taking it as an argument.
                PlayerPrefs.SetString("Control", "Botones_0");
                EstablecerTextoInfo();
                MostrarSimboloBotonesActivos();
            }
            else if (boton_control_botones_1_pulsado == true)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

                boton_control_botones_1_pulsado = false;

                PlayerPrefs.SetString("Control", "Botones_1");
                EstablecerTextoInfo();
                MostrarSimboloBotonesActivos();
            }
            else if (boton_control_volante_joystick_pulsado == true)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

                boton_control_volante_joystick_pulsado = false;

                PlayerPrefs.SetString("Control", "Volante");
                EstablecerTextoInfo();
                MostrarSimboloBotonesActivos();
            }
            else if (boton_control_acelerometro_pulsado == true)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

                boton_control_acelerometro_pulsado = false;

                PlayerPrefs.SetString("Control", "Acelerometro");
                EstablecerTextoInfo();
                MostrarSimboloBotonesActivos();
            }
        }
    }




    /// <summary>
    /// Maps each known scheme to an English label written here in code rather than taken from
    /// TextoJuego; an unknown value leaves the text unchanged.
    /// </summary>
    public virtual void EstablecerTextoInfo()
    {
        if (PlayerPrefs.GetString("Control", "Botones_0") == "Botones_0")
            info_control.text = "Buttons mode 1 - Accelerator Manual";
        else if (PlayerPrefs.GetString("Control", "Botones_0") == "Botones_1")
            info_control.text = "Buttons mode 2 - Accelerator Auto";
        else if (PlayerPrefs.GetString("Control", "Botones_0") == "Volante")
            info_control.text = "Steering Wheel";
        else if (PlayerPrefs.GetString("Control", "Botones_0") == "Acelerometro")
            info_control.text = "Accelerometer";
    }



 
    public virtual void AjustarGUI()
    {
        titulo.text = TextoJuego.ajustes_control;
    }



    /// <summary>
    /// Enables exactly one of the four markers for a known scheme; with nothing saved, the
    /// Botones_0 marker is lit, and an unknown value changes nothing.
    /// </summary>
    public virtual void MostrarSimboloBotonesActivos()
    {
        //Animamos lo oportuno     
        if (PlayerPrefs.GetString("Control", "Botones_0") == "Botones_0")
        {
            simbolo_activo_buttons_0.enabled = true;
            simbolo_activo_buttons_1.enabled = false;
            simbolo_activo_joystick.enabled = false;
            simbolo_activo_accelerometer.enabled = false;
        }
        else if (PlayerPrefs.GetString("Control", "Botones_0") == "Botones_1")
        {
            simbolo_activo_buttons_0.enabled = false;
            simbolo_activo_buttons_1.enabled = true;
            simbolo_activo_joystick.enabled = false;
            simbolo_activo_accelerometer.enabled = false;
        }
        else if (PlayerPrefs.GetString("Control", "Botones_0") == "Volante")
        {
            simbolo_activo_buttons_0.enabled = false;
            simbolo_activo_buttons_1.enabled = false;
            simbolo_activo_joystick.enabled = true;
            simbolo_activo_accelerometer.enabled = false;
        }
        else if (PlayerPrefs.GetString("Control", "Botones_0") == "Acelerometro")
        {
            simbolo_activo_buttons_0.enabled = false;
            simbolo_activo_buttons_1.enabled = false;
            simbolo_activo_joystick.enabled = false;
            simbolo_activo_accelerometer.enabled = true;
        }
    }


    public virtual void Main() { }



}
