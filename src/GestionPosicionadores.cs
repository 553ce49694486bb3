/// <summary>
/// Activates the array's positioners one per call. The counter rises before use, so the first call
/// activates index 1, not 0.
/// </summary>
public class GestionPosicionadores : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] array_posicionadores;
    private int contador;
    public GestionPosicionadores() {}
    public virtual void ActivarSiguientePosicionador()
    {
        contador++;
        array_posicionadores[contador].SetActive(true);
    }
}
