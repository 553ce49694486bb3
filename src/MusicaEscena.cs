/*
 * Starts this object's audio at volumen_inicio after retardo_desde_inicio_escena seconds. Update
 * then raises the volume by one unit per second until it reaches volumen_final; going from 0.2 to
 * 0.8 takes about 0.6 seconds.
 */
using System.Collections;

public class MusicaEscena : UnityEngine.MonoBehaviour
{
    public float retardo_desde_inicio_escena;
    public float volumen_inicio;
    public float volumen_final;
    private bool audio_iniciado;
    public MusicaEscena() {}
    public virtual void Start()
    {
        StartCoroutine(IniciarAudio());
    }

    public virtual IEnumerator IniciarAudio()
    {
        yield return new UnityEngine.WaitForSeconds(retardo_desde_inicio_escena);
        audio.volume = volumen_inicio;
        audio.Play();
        audio_iniciado = true;
    }

    public virtual void Update()
    {
        if(audio_iniciado && !(audio.volume >= volumen_final)) audio.volume = audio.volume + UnityEngine.Time.deltaTime;
    }
}
