/// <summary>
/// Statistics screen. AjustarGUI fills the championships-won and total-points values from
/// PlayerPrefs; every other field keeps its scene text.
/// </summary>
public class EscenaLogrosYEstadisticas : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Caption texts, one per statistic; the guitext_datos_ fields below hold the matching values.
    /// </summary>
    public UnityEngine.GUIText guitext_carreras_disputadas;
    public UnityEngine.GUIText guitext_campeonatos_ganados;
    public UnityEngine.GUIText guitext_grandes_premios_ganados;
    public UnityEngine.GUIText guitext_segundos_puestos;
    public UnityEngine.GUIText guitext_terceros_puestos;
    public UnityEngine.GUIText guitext_abandonos;
    public UnityEngine.GUIText guitext_total_puntos_conseguidos;
    public UnityEngine.GUIText guitext_media_puntos_carrera;
    public UnityEngine.GUIText guitext_categoria_piloto;
    /// <summary>
    /// Value texts, paired by name with the caption texts above.
    /// </summary>
    public UnityEngine.GUIText guitext_datos_carreras_disputadas;
    public UnityEngine.GUIText guitext_datos_campeonatos_ganados;
    public UnityEngine.GUIText guitext_datos_grandes_premios_ganados;
    public UnityEngine.GUIText guitext_datos_segundos_puestos;
    public UnityEngine.GUIText guitext_datos_terceros_puestos;
    public UnityEngine.GUIText guitext_datos_abandonos;
    public UnityEngine.GUIText guitext_datos_total_puntos_conseguidos;
    public UnityEngine.GUIText guitext_datos_media_puntos_carrera;
    public UnityEngine.GUIText guitext_datos_categoria_piloto;
    public UnityEngine.GUIText titulo;
    public UnityEngine.GUIText guitext_informacion_estadisticas;
    private float media_puntos_totales;
    public EscenaLogrosYEstadisticas() {}
    /// <summary>
    /// The statistics are read once on Start, and nothing here refreshes them afterwards.
    /// </summary>
    public virtual void Start()
    {
        AjustarGUI();
    }

    /// <summary>
    /// Public and virtual, so it can be called again to re-read both values after they change.
    /// </summary>
    public virtual void AjustarGUI()
    {
        // GetInt returns 0 for a missing key, so a player with no saved data sees 0 in both
        // fields.
        guitext_datos_campeonatos_ganados.text = UnityEngine.PlayerPrefs.GetInt("CampeonatosGanados").ToString();
        // The value is shown as a plain integer with no digit grouping, so 1250 prints as 1250.
        guitext_datos_total_puntos_conseguidos.text = UnityEngine.PlayerPrefs.GetInt("PuntosTotalesGlobales").ToString();
    }
}
