/*
 * Empty component: runs in edit mode but defines no behaviour.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class EstableceSombras : MonoBehaviour {
//  Constructor
public EstableceSombras () {}

	public void Main () {}
}
