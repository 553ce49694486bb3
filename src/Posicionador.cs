/// <summary>
/// Trigger checkpoint that deactivates itself once an object tagged tag_coche enters it. When that
/// tag is Player, it increments GameLogic.contador_posicionadores. In RALLY_DRIFT mode, while that
/// count is below 9, it also asks the GestionPosicionadoresDrifting manager to activate the next
/// checkpoint.
/// </summary>
public class Posicionador : UnityEngine.MonoBehaviour
{
    private UnityEngine.Collider col;
    public string tag_coche;
    private GestionPosicionadores script_gestion_posicionadores;
    public Posicionador() {}
    public virtual void Start()
    {
        // The manager is looked up only in RALLY_DRIFT mode, the only mode that uses it.
        if(VariablesGlobales.modo_juego=="RALLY_DRIFT") script_gestion_posicionadores = ((GestionPosicionadores)(UnityEngine.GameObject.Find("GestionPosicionadoresDrifting").GetComponent(typeof(GestionPosicionadores))));
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.gameObject.tag == tag_coche)
        {
            if (tag_coche == "Player")
            {
                GameLogic.contador_posicionadores = GameLogic.contador_posicionadores + 1;
                if(VariablesGlobales.modo_juego == "RALLY_DRIFT")
                {
                    if (GameLogic.contador_posicionadores < 9)
                    {
                        script_gestion_posicionadores.ActivarSiguientePosicionador();
                    }
                }
            }

            gameObject.SetActive(false);
        }
    }
}
