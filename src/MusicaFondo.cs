/*
 * Background music object kept across scene loads. When more than one ObjetoMusicaFondo-tagged
 * object exists, the one running Awake destroys itself. The music loops sound_clip at half volume,
 * and each frame mutes or unmutes it from VariablesGlobales.reproducir_musica.
 */
using System;

public class MusicaFondo : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip sound_clip;
    private UnityEngine.AudioSource sound_source;
    public MusicaFondo() {}
    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        UnityEngine.GameObject[] objetos_musica_fondo = UnityEngine.GameObject.FindGameObjectsWithTag("ObjetoMusicaFondo");
        if (objetos_musica_fondo.Length > 1) UnityEngine.Object.Destroy(gameObject);
        // An existing AudioSource is reused, or one is added, so sound_source is set either way.
        if (!(UnityEngine.AudioSource)GetComponent(typeof(UnityEngine.AudioSource))) sound_source = (UnityEngine.AudioSource)gameObject.AddComponent(typeof(UnityEngine.AudioSource));
        else sound_source = (UnityEngine.AudioSource)GetComponent(typeof(UnityEngine.AudioSource));
    }

    public virtual void Start()
    {
        sound_source.audio.volume = 0.5f;
        sound_source.clip = sound_clip;
        sound_source.loop = true;
        if (!sound_source.isPlaying) sound_source.Play();
    }

    public virtual void Update()
    {
        if (VariablesGlobales.reproducir_musica) sound_source.mute = false;
        else sound_source.mute = true;
    }
}
