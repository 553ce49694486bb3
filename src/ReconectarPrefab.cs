/*
 * Edit-mode component holding a replacement prefab reference; its Start method does nothing.
 */
using UnityEngine;

[ExecuteInEditMode ()]
[System.Serializable]
public class ReconectarPrefab : MonoBehaviour {
	
public GameObject prefab_sustitucion;

private GameObject clone;


public ReconectarPrefab () { }

public void Start ()
	{
	
	}
	public void Main () {}
}
