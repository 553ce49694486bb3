/*
 * Runs the start-light sequence and reports when the race may begin. Awake hides the five lights.
 * Start schedules them to appear 2, 3, 4, 5 and 6 seconds after Start, with the start at 7
 * seconds. Update switches each light on once its time has passed, and at the start time hides
 * them all and makes GetSalidaPermitida return true from then on; GameLogic polls this to start
 * its stopwatch.
 */
using System;
using UnityEngine;

[Serializable]
public class GestionarSalida : MonoBehaviour
{
    public GUITexture semaforo_1;

    public GUITexture semaforo_2;

    public GUITexture semaforo_3;

    public GUITexture semaforo_4;

    public GUITexture semaforo_5;

    private float tiempo_semaforo_1;

    private float tiempo_semaforo_2;

    private float tiempo_semaforo_3;

    private float tiempo_semaforo_4;

    private float tiempo_semaforo_5;

    private float tiempo_salida;

    /// <summary>
    /// Each flag is set once its light has been switched on, so SetActive(true) runs only once per
    /// light.
    /// </summary>
    private bool semaforo_1_desactivado;

    private bool semaforo_2_desactivado;

    private bool semaforo_3_desactivado;

    private bool semaforo_4_desactivado;

    private bool semaforo_5_desactivado;

    private bool salida_permitida;

    public GestionarSalida()
    {
    }

    public virtual bool GetSalidaPermitida()
    {
        return this.salida_permitida;
    }

    public virtual void Awake()
    {
        this.DesactivarSemaforos();
    }

    public virtual void Start()
    {
        this.salida_permitida = false;
        // These are absolute Time.time values. For example, if Start runs at 1.5 s, the first
        // light shows after 3.5 s and the start comes after 8.5 s.
        this.tiempo_semaforo_1 = 2 + Time.time;
        this.tiempo_semaforo_2 = 3 + Time.time;
        this.tiempo_semaforo_3 = 4 + Time.time;
        this.tiempo_semaforo_4 = 5 + Time.time;
        this.tiempo_semaforo_5 = 6 + Time.time;
        this.tiempo_salida = 7 + Time.time;
    }

    public virtual void Update()
    {
        // Once the start is allowed, Update does nothing more.
        if (!this.salida_permitida)
        {
            if (this.tiempo_semaforo_1 < Time.time && !this.semaforo_1_desactivado)
            {
                this.semaforo_1.gameObject.SetActive(true);
                this.semaforo_1_desactivado = true;
            }

            if (this.tiempo_semaforo_2 < Time.time && !this.semaforo_2_desactivado)
            {
                this.semaforo_2.gameObject.SetActive(true);
                this.semaforo_2_desactivado = true;
            }

            if (this.tiempo_semaforo_3 < Time.time && !this.semaforo_3_desactivado)
            {
                this.semaforo_3.gameObject.SetActive(true);
                this.semaforo_3_desactivado = true;
            }

            if (this.tiempo_semaforo_4 < Time.time && !this.semaforo_4_desactivado)
            {
                this.semaforo_4.gameObject.SetActive(true);
                this.semaforo_4_desactivado = true;
            }

            if (this.tiempo_semaforo_5 < Time.time && !this.semaforo_5_desactivado)
            {
                this.semaforo_5.gameObject.SetActive(true);
                this.semaforo_5_desactivado = true;
            }

            // The start also requires the fifth light to have been shown. Because the checks run
            // in order within one frame, the lights are always switched on before the start hides
            // them.
            if (this.tiempo_salida < Time.time && this.semaforo_5_desactivado)
            {
                this.salida_permitida = true;
                this.DesactivarSemaforos();
            }
        }
    }

    public virtual void DesactivarSemaforos()
    {
        this.semaforo_1.gameObject.SetActive(false);
        this.semaforo_2.gameObject.SetActive(false);
        this.semaforo_3.gameObject.SetActive(false);
        this.semaforo_4.gameObject.SetActive(false);
        this.semaforo_5.gameObject.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
