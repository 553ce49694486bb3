/// <summary>
/// Links this waypoint to the next one through the next field. Awake logs a warning when that link
/// is unset. The link is drawn as an editor gizmo line, white normally and blue while this object
/// is selected.
/// </summary>
public class ConexionPuntoMuro : UnityEngine.MonoBehaviour
{
    public ConexionPuntoMuro next;
    public ConexionPuntoMuro() {}
    public virtual void Awake()
    {
        if (!next) UnityEngine.Debug.Log("This waypoint is not connected, you need to set the next waypoint!", this);
    }

    public virtual void OnDrawGizmos()
    {
        if (next)
        {
            UnityEngine.Gizmos.color = UnityEngine.Color.white;
            UnityEngine.Gizmos.DrawLine(transform.position, next.transform.position);
        }
    }

    public virtual void OnDrawGizmosSelected()
    {
        if (next)
        {
            UnityEngine.Gizmos.color = UnityEngine.Color.blue;
            UnityEngine.Gizmos.DrawLine(transform.position, next.transform.position);
        }
    }
}
