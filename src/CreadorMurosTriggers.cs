/*
 * At Start, places one trigger wall per consecutive pair of points in array_puntos, forming an
 * open chain; the last point is not joined back to the first. Each piece sits at the pair's
 * midpoint and faces from the earlier point to the later. It is stretched on local z to their
 * distance, takes anchura_muro_trigger and altura_muro_trigger as its x and y scale, and is
 * parented under this object.
 */
using System;

public class CreadorMurosTriggers : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject prefab_muro_trigger;
    public UnityEngine.GameObject[] array_puntos;
    private UnityEngine.Vector3 vector_distancia_puntos;
    private UnityEngine.Vector3 punto_medio;
    private UnityEngine.GameObject muro;
    public float altura_muro_trigger;
    public float anchura_muro_trigger;
    public CreadorMurosTriggers() {}
    public virtual void Start()
    {
        // The loop stops at Length - 1 so that i + 1 stays in range; with zero or one point, no
        // triggers are made.
        for (int i = 0; i < array_puntos.Length - 1; i++)
        {
            punto_medio.x = (array_puntos[i].transform.position.x + array_puntos[i + 1].transform.position.x) / 2;
            punto_medio.y = (array_puntos[i].transform.position.y + array_puntos[i + 1].transform.position.y) / 2;
            punto_medio.z = (array_puntos[i].transform.position.z + array_puntos[i + 1].transform.position.z) / 2;
            vector_distancia_puntos = array_puntos[i + 1].transform.position - array_puntos[i].transform.position;
            muro = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefab_muro_trigger, punto_medio, UnityEngine.Quaternion.LookRotation(vector_distancia_puntos));
            muro.transform.parent = transform;
            UnityEngine.Vector3 localScale = muro.transform.localScale;
            localScale.z = vector_distancia_puntos.magnitude;
            muro.transform.localScale = localScale;

            UnityEngine.Vector3 localScale_2 = muro.transform.localScale;
            localScale_2.x = anchura_muro_trigger;
            muro.transform.localScale = localScale_2;

            UnityEngine.Vector3 localScale_3 = muro.transform.localScale;
            localScale_3.y = altura_muro_trigger;
            muro.transform.localScale = localScale_3;
        }
    }
}
