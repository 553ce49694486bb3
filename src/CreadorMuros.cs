/*
 * Builds a closed ring of wall segments at Start from the ordered points in array_puntos, one
 * segment per point, with the last point joined back to the first. Each segment is placed at the
 * midpoint of its two points, faces along the vector between them, is stretched on local z to that
 * vector's length, takes altura_muro as its y scale and is parented under this object.
 * muro_exterior reverses the facing, muro_derecha picks the tag, and the segment length picks
 * which sign prefab, if any, is attached.
 */
using System;

public class CreadorMuros : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject prefab_muro;
    public UnityEngine.GameObject prefab_letrero_20;
    public UnityEngine.GameObject prefab_letrero_70;
    public UnityEngine.GameObject prefab_letrero_200;
    public float altura_muro;
    public UnityEngine.GameObject[] array_puntos;
    private UnityEngine.Vector3 vector_distancia_puntos;
    private UnityEngine.Vector3 punto_medio;
    private UnityEngine.GameObject muro;
    private UnityEngine.GameObject letrero;
    public bool muro_exterior;
    public bool muro_derecha;
    public CreadorMuros() {}
    public virtual void Start()
    {
        // With n points this makes n segments. An empty array makes none, and a single point pairs
        // with itself, which gives a zero-length direction vector.
        for (int i = 0; i < array_puntos.Length; i++)
        {
            // The last index closes the ring by pairing with index 0 instead of i + 1.
            if (i == array_puntos.Length - 1)
            {
                punto_medio.x = (array_puntos[0].transform.position.x + array_puntos[i].transform.position.x) / 2;
                punto_medio.y = (array_puntos[0].transform.position.y + array_puntos[i].transform.position.y) / 2;
                punto_medio.z = (array_puntos[0].transform.position.z + array_puntos[i].transform.position.z) / 2;
                // The exterior case points from the segment's end back toward its start, in both
                // branches, so the whole ring faces the same way.
                if (muro_exterior) vector_distancia_puntos = array_puntos[i].transform.position - array_puntos[0].transform.position;
                else vector_distancia_puntos = array_puntos[0].transform.position - array_puntos[i].transform.position;
            }
            else
            {
                punto_medio.x = (array_puntos[i].transform.position.x + array_puntos[i + 1].transform.position.x) / 2;
                punto_medio.y = (array_puntos[i].transform.position.y + array_puntos[i + 1].transform.position.y) / 2;
                punto_medio.z = (array_puntos[i].transform.position.z + array_puntos[i + 1].transform.position.z) / 2;
                if (muro_exterior) vector_distancia_puntos = array_puntos[i].transform.position - array_puntos[i + 1].transform.position;
                else vector_distancia_puntos = array_puntos[i + 1].transform.position - array_puntos[i].transform.position;
            }

            // LookRotation turns the wall's local z along the segment, which is why the length
            // goes into localScale.z.
            muro = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefab_muro, punto_medio, UnityEngine.Quaternion.LookRotation(vector_distancia_puntos));
            muro.transform.parent = transform;
            // Transform scale is a struct, so it is read, edited and written back.
            UnityEngine.Vector3 localScale = muro.transform.localScale;
            localScale.z = vector_distancia_puntos.magnitude;
            muro.transform.localScale = localScale;

            UnityEngine.Vector3 localScale_2 = muro.transform.localScale;
            localScale_2.y = altura_muro;
            muro.transform.localScale = localScale_2;

            if (muro_derecha) muro.gameObject.tag = "MuroDerecha"; else muro.gameObject.tag = "MuroIzquierda";

            // A segment of 210 or more gets the 200 sign, 80 up to 210 gets the 70 sign, and 30 up
            // to 80 gets the 20 sign. Anything under 30 gets no sign, so a 95-unit segment gets
            // the 70 sign.
            if (vector_distancia_puntos.magnitude >= 210)
            {
                letrero = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefab_letrero_200, muro.transform.position, muro.transform.rotation);
                // The sign is parented to the wall and shifted 2 units on the wall's local x,
                // which moves it sideways from the wall's centre line.
                letrero.transform.parent = muro.transform;
                UnityEngine.Vector3 localPosition = letrero.transform.localPosition;
                localPosition.x = letrero.transform.localPosition.x + 2;
                letrero.transform.localPosition = localPosition;
            }
            else if (vector_distancia_puntos.magnitude >= 80 && vector_distancia_puntos.magnitude < 210)
            {
                letrero = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefab_letrero_70, muro.transform.position, muro.transform.rotation);
                letrero.transform.parent = muro.transform;
                UnityEngine.Vector3 localPosition_2 = letrero.transform.localPosition;
                localPosition_2.x = letrero.transform.localPosition.x + 2;
                letrero.transform.localPosition = localPosition_2;
            }
            else if (vector_distancia_puntos.magnitude >= 30 && vector_distancia_puntos.magnitude < 80)
            {
                letrero = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefab_letrero_20, muro.transform.position, muro.transform.rotation);
                letrero.transform.parent = muro.transform;
                UnityEngine.Vector3 localPosition_3 = letrero.transform.localPosition;
                localPosition_3.x = letrero.transform.localPosition.x + 2;
                letrero.transform.localPosition = localPosition_3;
            }
        }
    }
}
