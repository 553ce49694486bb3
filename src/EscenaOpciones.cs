using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Options hub screen. It uses the same record-on-touch, act-on-release pattern as the main menu.
/// </summary>
[Serializable]
public class EscenaOpciones : MonoBehaviour
{
    private bool boton_control_settings_pulsado = false;
    private bool boton_options_racing_pulsado = false;

    //Variables para conectar los GUITexture del editor
    public GUITexture boton_control_settings;//Texture de dicho boton
    public GUITexture boton_options_racing;//Texture de dicho boton
    //Variables para conectar los GUIText del editor
    public GUIText titulo;                 //GUIText para el nombre de esta pantalla  

    private bool cargando_escena = false;

    private AudioSource efecto_sonido_boton; //Opciones boton

    private Vector2 input_position;    //Donde se pulsa en la pantalla  


    public virtual void Awake()
    {
        AjustesGUI();

        //Asignamos los Audioclips
        efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
    }



    public virtual void Update()
    {        
        //1ª pasada --> Controlo si se han tocado los botones del menú
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                input_position = Input.GetTouch(i).position;

                // Control settings responds only while its object is active, so hiding it in the
                // editor disables the option.
                if (boton_control_settings.HitTest(input_position) && (boton_control_settings.gameObject.activeSelf))
                {
                    boton_control_settings_pulsado = true;
                }
                else if (boton_options_racing.HitTest(input_position))
                {
                    boton_options_racing_pulsado = true;
                }
            }
        }

        //2ª pasada --> Comproeba si se han tocado los botones    
        if (Input.touchCount == 0)//Si han dejado de tocar el botón
        {
            if (boton_control_settings_pulsado == true)
            {
                // The flag is cleared before the coroutine starts, so later frames with no touches
                // do not start it again.
                boton_control_settings_pulsado = false;

                StartCoroutine(CargarEscena("MENU_OPTIONS_CONTROL_SETTINGS"));
            }
            else if (boton_options_racing_pulsado == true)
            {
                boton_options_racing_pulsado = false;

                StartCoroutine(CargarEscena("MENU_OPTIONS_RACING"));
            }
            
        }

    }


    public virtual void AjustesGUI()
    {
        titulo.text = TextoJuego.opciones;
    }





    //CargarEscena
    public virtual IEnumerator CargarEscena(string escena)
    {
        // Guard so only one scene load happens. The scene change makes resetting unnecessary.
        if (!cargando_escena)
        {
            cargando_escena = true;

            //Nos aseguramos de que se reproduzca el efecto sonoro correctamente y que espere para cambiar de escena
            efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);

            //Cargamos escena
            yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
            // Loads after the click clip has finished, so the sound is heard in full.
            Application.LoadLevel(escena);
        }

    }


    public virtual void Main() { }


}
