/// <summary>
/// Keeps rain particles on the Player-tagged object while it moves at 20 units per second or less,
/// and hides them when it is faster. Speed is sampled in FixedUpdate and acted on in Update.
/// </summary>
public class Lluvia : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject player;
    private float velocidad_rigidbody;
    public UnityEngine.GameObject particulas_lluvia;
    public Lluvia() {}
    public virtual void OnEnable()
    {
        // The player is looked up again on each enable; if nothing is tagged Player, both updates
        // do nothing.
        player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
    }

    public virtual void FixedUpdate()
    {
        // Reads physics speed at the fixed step, with the same null check that Update has.
        if (player)
            velocidad_rigidbody = player.rigidbody.velocity.magnitude;
    }

    public virtual void Update()
    {
        if (player)
        {
            if (velocidad_rigidbody > 20)
            {
                particulas_lluvia.SetActive(false);
            }
            else
            {
                particulas_lluvia.SetActive(true);
                transform.position = player.transform.position;
            }
        }
    }
}
