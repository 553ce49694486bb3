/// <summary>
/// Swings this object's local yaw back and forth as sin(time × velocidad_rotacion) × angulo_maximo,
/// keeping it within ±angulo_maximo degrees.
/// </summary>
public class GiroPeriodico : UnityEngine.MonoBehaviour
{
    public float velocidad_rotacion;
    public float angulo_maximo;
    public GiroPeriodico() {}
    public virtual void Update()
    {
        transform.localRotation = UnityEngine.Quaternion.Euler(0, UnityEngine.Mathf.Sin(UnityEngine.Time.time * velocidad_rotacion) * angulo_maximo, 0);
    }
}
