/// <summary>
/// Race stopwatch. IniciarCronometro records the start time, and Cronometro must then be called
/// repeatedly to recompute the elapsed seconds and both display strings. The getters return
/// whatever the last Cronometro call stored, so until it runs they return zero and the initial
/// text.
/// </summary>
public class CronometroCarrera : UnityEngine.MonoBehaviour
{
    private float start_time;
    private float tiempo_crono;
    private string text_time;
    private string text_time_exacto;
    private int minutos;
    private int segundos;
    private int fraccion;
    public CronometroCarrera()
    {
        text_time = "00:00";
        text_time_exacto = "00:00:00";
    }

    public virtual void Cronometro()
    {
        tiempo_crono = UnityEngine.Time.time - start_time;
        minutos = (int)(tiempo_crono / 60);
        segundos = (int)(tiempo_crono % 60);
        // This gives hundredths of a second. For 83.456 s the result is 1 minute, 23 seconds and
        // fraction 45, shown as 01:23 and 01:23:45.
        fraccion = (int)(tiempo_crono * 100 % 100);
        text_time = string.Format("{0:00}:{1:00}", minutos, segundos);
        text_time_exacto = string.Format("{0:00}:{1:00}:{2:00}", minutos, segundos, fraccion);
    }

    public virtual float TiempoCronoNumerico()
    {
        return tiempo_crono;
    }

    public virtual string TiempoCronoTexto()
    {
        return text_time;
    }

    public virtual string TiempoCronoTextoExacto()
    {
        return text_time_exacto;
    }

    public virtual void IniciarCronometro()
    {
        start_time = UnityEngine.Time.time;
    }
}
