/// <summary>
/// Marker that copies the target's X/Z position and yaw, so the icon keeps its own height above the
/// map.
/// </summary>
public class ObjetoMiniMap : UnityEngine.MonoBehaviour
{
    public string TagObjetivo;
    private UnityEngine.GameObject Target;
    private bool SeguirObjetivo;
    public ObjetoMiniMap() {}
    public virtual void Start()
    {
        SeguirObjetivo = true;
        // Found once by tag; if no object has the tag, the accesses below throw.
        Target = UnityEngine.GameObject.FindGameObjectWithTag(TagObjetivo);
        float pos_x = Target.transform.position.x;
        UnityEngine.Vector3 position = transform.position;
        position.x = pos_x;
        UnityEngine.Vector3 _tmp0 = position;
        transform.position = _tmp0;

        float pos_z = Target.transform.position.z;
        UnityEngine.Vector3 position_2 = transform.position;
        position_2.z = pos_z;
        UnityEngine.Vector3 _tmp1 = position_2;
        transform.position = _tmp1;

        float tarjet_y_euler_angle = Target.transform.eulerAngles.y;
        UnityEngine.Vector3 eulerAngles = transform.eulerAngles;
        eulerAngles.y = tarjet_y_euler_angle;
        UnityEngine.Vector3 _tmp2 = eulerAngles;
        transform.eulerAngles = _tmp2;
    }

    /// <summary>
    /// SeguirObjetivo is never cleared in this class, so the marker follows every frame.
    /// </summary>
    public virtual void Update()
    {
        if (SeguirObjetivo)
        {
            float pos_x = Target.transform.position.x;
            UnityEngine.Vector3 position = transform.position;
            position.x = pos_x;
            UnityEngine.Vector3 _tmp0 = position;
            transform.position = _tmp0;

            float pos_z = Target.transform.position.z;
            UnityEngine.Vector3 position_2 = transform.position;
            position_2.z = pos_z;
            UnityEngine.Vector3 _tmp1 = position_2;
            transform.position = _tmp1;

            float tarjet_y_euler_angle = Target.transform.eulerAngles.y;
            UnityEngine.Vector3 eulerAngles = transform.eulerAngles;
            eulerAngles.y = tarjet_y_euler_angle;
            UnityEngine.Vector3 _tmp2 = eulerAngles;
            transform.eulerAngles = _tmp2;
        }
    }
}
