/// <summary>
/// On Start, copies the three inspector values onto the active terrain's heightmap pixel error,
/// detail object distance and detail density. If no terrain is active, nothing changes.
/// </summary>
public class ConfiguracionTerrain : UnityEngine.MonoBehaviour
{
    public float pixel_error;
    public float distancia_detalles;
    public float densidad_detalles;
    public ConfiguracionTerrain() {}
    public virtual void Start()
    {
        if (UnityEngine.Terrain.activeTerrain)
        {
            UnityEngine.Terrain.activeTerrain.heightmapPixelError = pixel_error;
            UnityEngine.Terrain.activeTerrain.detailObjectDistance = distancia_detalles;
            UnityEngine.Terrain.activeTerrain.detailObjectDensity = densidad_detalles;
        }
    }
}
