/// <summary>
/// Makes this object track the object tagged TagObjetivo across the horizontal plane. Start and
/// every Update copy the target's x and z position and its y rotation. This object's own height and
/// its other rotation axes stay unchanged.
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
        // The tag must match an object that exists at Start, because the target is never looked up
        // again.
        Target = UnityEngine.GameObject.FindGameObjectWithTag(TagObjetivo);
        UnityEngine.Vector3 position = transform.position;
        position.x = Target.transform.position.x;
        transform.position = position;

        UnityEngine.Vector3 position_2 = transform.position;
        position_2.z = Target.transform.position.z;
        transform.position = position_2;

        UnityEngine.Vector3 eulerAngles = transform.eulerAngles;
        eulerAngles.y = Target.transform.eulerAngles.y;
        transform.eulerAngles = eulerAngles;
    }

    public virtual void Update()
    {
        // SeguirObjetivo is set true in Start, and nothing here turns it off.
        if (SeguirObjetivo)
        {
            UnityEngine.Vector3 position = transform.position;
            position.x = Target.transform.position.x;
            transform.position = position;

            UnityEngine.Vector3 position_2 = transform.position;
            position_2.z = Target.transform.position.z;
            transform.position = position_2;

            UnityEngine.Vector3 eulerAngles = transform.eulerAngles;
            eulerAngles.y = Target.transform.eulerAngles.y;
            transform.eulerAngles = eulerAngles;
        }
    }
}
