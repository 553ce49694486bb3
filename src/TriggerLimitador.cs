/// <summary>
/// When any collider enters this trigger, ends the race through GameLogic.FinalCarrera(true),
/// unless GetFinalCarrera already reports the race finished.
/// </summary>
public class TriggerLimitador : UnityEngine.MonoBehaviour
{
    private GameLogic script_gamelogic;

    public TriggerLimitador() { }
    public virtual void Start()
    {
        script_gamelogic = ((GameLogic)(UnityEngine.GameObject.Find("GameLogic").GetComponent(typeof(GameLogic))));
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (!script_gamelogic.GetFinalCarrera()) StartCoroutine(script_gamelogic.FinalCarrera(true));
    }
}
