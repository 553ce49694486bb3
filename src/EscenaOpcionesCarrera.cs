/*
 * Lets the player pick the number of laps and the rival difficulty, storing each choice in
 * PlayerPrefs under NumeroVueltasCarreras and Dificultad. Update records which option a touch
 * began on and applies it only after all fingers lift. MostrarSimboloBotonesActivos then rereads
 * the saved values to light the matching marker. Awake draws the markers from the saved values
 * before any input, so the screen opens showing the current settings.
 */
using System;
using UnityEngine;
using System.Text;

[Serializable]
public class EscenaOpcionesCarrera : MonoBehaviour
{   
    /// <summary>
    /// Pressed flags: set when a touch begins on the button, then consumed and cleared by the
    /// second pass of Update, so each press applies once.
    /// </summary>
    private bool boton_1_vuelta_pulsado = false;
    private bool boton_3_vuelta_pulsado = false;
    private bool boton_5_vuelta_pulsado = false;
    private bool boton_10_vuelta_pulsado = false;
    private bool boton_dificultad_easy_pulsado = false;
    private bool boton_dificultad_medium_pulsado = false;
    private bool boton_dificultad_hard_pulsado = false;

    //Variables para conectar los GUITexture del editor
    public GUITexture boton_1_vuelta;//Texture de dicho boton
    public GUITexture boton_3_vuelta;//Texture de dicho boton
    public GUITexture boton_5_vuelta;//Texture de dicho boton
    public GUITexture boton_10_vuelta;//Texture de dicho boton
    public GUITexture boton_dificultad_easy;
    public GUITexture boton_dificultad_medium;
    public GUITexture boton_dificultad_hard;
    /// <summary>
    /// Markers for the selected option; for a known saved value, exactly one per group is enabled.
    /// </summary>
    public GUITexture simbolo_activo_1_vuelta;
    public GUITexture simbolo_activo_3_vuelta;
    public GUITexture simbolo_activo_5_vuelta;
    public GUITexture simbolo_activo_10_vuelta;
    public GUITexture simbolo_activo_easy;
    public GUITexture simbolo_activo_medium;
    public GUITexture simbolo_activo_hard;

    /// <summary>
    /// Read from this object's AudioSource in Awake; the calls before it in Awake do not use it.
    /// </summary>
    private AudioSource efecto_sonido_boton; //Opciones boton


    //Variables para conectar los GUIText del editor
    public GUIText titulo;                 //GUIText para el nombre de esta pantalla  
    public GUIText guitext_dificultad;
    public GUIText guitext_numero_vueltas;

    private Vector2 input_position;    //Donde se pulsa en la pantalla  


    public virtual void Awake()
    {
        //Activamos los Texture2D de flecha y seta necesarios
        MostrarSimboloBotonesActivos();
        //Volcamos textos en la interface               
        AjustarGUI();

        //Asignamos los Audioclip
        efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
    }



    /// <summary>
    /// Touches count only in the phase they begin, and the else-if chain credits each touch to the
    /// first button in this order whose area holds it.
    /// </summary>
    public virtual void Update()
    {    
        //1ª pasada --> Controlo si se han tocado los botones del menú
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                input_position = Input.GetTouch(i).position;

                if (boton_1_vuelta.HitTest(input_position))
                {
                    boton_1_vuelta_pulsado = true;
                }
                else if (boton_3_vuelta.HitTest(input_position))
                {
                    boton_3_vuelta_pulsado = true;
                }
                else if (boton_5_vuelta.HitTest(input_position))
                {
                    boton_5_vuelta_pulsado = true;
                }
                else if (boton_10_vuelta.HitTest(input_position))
                {
                    boton_10_vuelta_pulsado = true;
                }
                else if (boton_dificultad_easy.HitTest(input_position))
                {
                    boton_dificultad_easy_pulsado = true;
                }
                else if (boton_dificultad_medium.HitTest(input_position))
                {
                    boton_dificultad_medium_pulsado = true;
                }
                else if (boton_dificultad_hard.HitTest(input_position))
                {
                    boton_dificultad_hard_pulsado = true;
                }
            }
        }

        //2ª pasada --> Comproeba si se han tocado los botones    
        if (Input.touchCount == 0)
        {
            // Handled only in a frame without touches, and one flag is served per frame. If a
            // multi-touch set both 1 lap and Hard, this frame saves 1 lap and clears its flag, and
            // the next touchless frame saves Hard.
            if (boton_1_vuelta_pulsado == true)
            {
                // Each choice plays the click at full volume right away, with no scene change or
                // delay.
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
                boton_1_vuelta_pulsado = false;

                // The values written are exactly 1, 3, 5 or 10, the only ones
                // MostrarSimboloBotonesActivos recognizes.
                PlayerPrefs.SetInt("NumeroVueltasCarreras", 1);
                MostrarSimboloBotonesActivos();
            }
            else if (boton_3_vuelta_pulsado == true)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
                boton_3_vuelta_pulsado = false;

                PlayerPrefs.SetInt("NumeroVueltasCarreras", 3);
                MostrarSimboloBotonesActivos();
            }
            else if (boton_5_vuelta_pulsado == true)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
                boton_5_vuelta_pulsado = false;

                PlayerPrefs.SetInt("NumeroVueltasCarreras", 5);
                MostrarSimboloBotonesActivos();
            }
            else if (boton_10_vuelta_pulsado == true)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
                boton_10_vuelta_pulsado = false;

                PlayerPrefs.SetInt("NumeroVueltasCarreras", 10);
                MostrarSimboloBotonesActivos();
            }
            else if (boton_dificultad_easy_pulsado == true)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
                boton_dificultad_easy_pulsado = false;

                // Difficulty is saved as the strings Easy, Medium or Hard, and read back by exact,
                // case-sensitive comparison.
                PlayerPrefs.SetString("Dificultad", "Easy");
                MostrarSimboloBotonesActivos();
            }
            else if (boton_dificultad_medium_pulsado == true)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
                boton_dificultad_medium_pulsado = false;

                PlayerPrefs.SetString("Dificultad", "Medium");
                MostrarSimboloBotonesActivos();
            }
            else if (boton_dificultad_hard_pulsado == true)
            {
                efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
                boton_dificultad_hard_pulsado = false;

                PlayerPrefs.SetString("Dificultad", "Hard");
                MostrarSimboloBotonesActivos();
            }
        }

    }


    /// <summary>
    /// Only fixed labels are set here; the chosen values are shown through the markers.
    /// </summary>
    public virtual void AjustarGUI()
    {
        titulo.text = TextoJuego.opciones_carrera;
        
        guitext_numero_vueltas.text = TextoJuego.numero_vueltas;
        guitext_dificultad.text = TextoJuego.dificultad;
    }



    /// <summary>
    /// Reads the saved values with defaults of 3 laps and Easy, so with nothing stored the 3-lap
    /// and Easy markers light. A stored value outside these sets, such as 4 laps, matches no branch
    /// and leaves that group's markers as they were.
    /// </summary>
    public virtual void MostrarSimboloBotonesActivos()
    {
        //Animamos lo oportuno         

        //NUMERO VUELTAS CARRERA
        if (PlayerPrefs.GetInt("NumeroVueltasCarreras", 3) == 1)
        {
            simbolo_activo_1_vuelta.enabled = true;
            simbolo_activo_3_vuelta.enabled = false;
            simbolo_activo_5_vuelta.enabled = false;
            simbolo_activo_10_vuelta.enabled = false;
        }
        else if (PlayerPrefs.GetInt("NumeroVueltasCarreras", 3) == 3)
        {
            simbolo_activo_1_vuelta.enabled = false;
            simbolo_activo_3_vuelta.enabled = true;
            simbolo_activo_5_vuelta.enabled = false;
            simbolo_activo_10_vuelta.enabled = false;
        }
        else if (PlayerPrefs.GetInt("NumeroVueltasCarreras", 3) == 5)
        {
            simbolo_activo_1_vuelta.enabled = false;
            simbolo_activo_3_vuelta.enabled = false;
            simbolo_activo_5_vuelta.enabled = true;
            simbolo_activo_10_vuelta.enabled = false;
        }
        else if (PlayerPrefs.GetInt("NumeroVueltasCarreras", 3) == 10)
        {
            simbolo_activo_1_vuelta.enabled = false;
            simbolo_activo_3_vuelta.enabled = false;
            simbolo_activo_5_vuelta.enabled = false;
            simbolo_activo_10_vuelta.enabled = true;
        }


        //NIVEL DIFICULTAD RIVALES
        if (PlayerPrefs.GetString("Dificultad", "Easy") == "Easy")
        {
            simbolo_activo_easy.enabled = true;
            simbolo_activo_medium.enabled = false;
            simbolo_activo_hard.enabled = false;
        }
        else if (PlayerPrefs.GetString("Dificultad", "Easy") == "Medium")
        {
            simbolo_activo_easy.enabled = false;
            simbolo_activo_medium.enabled = true;
            simbolo_activo_hard.enabled = false;
        }
        else if (PlayerPrefs.GetString("Dificultad", "Easy") == "Hard")
        {
            simbolo_activo_easy.enabled = false;
            simbolo_activo_medium.enabled = false;
            simbolo_activo_hard.enabled = true;
        }

    }



    public virtual void Main() { }


}
