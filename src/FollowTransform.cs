using System;

using UnityEngine;

/// <summary>
/// targetTransform must be assigned before Update runs. faceForward copies heading only; roll is
/// rebuilt against world up.
/// </summary>
[Serializable]
public class FollowTransform : MonoBehaviour
{
	//Target Transform reference
		public Transform targetTransform;
		//Check this to turn with the target
		public bool faceForward;

		// local Transform
		private Transform thisTransform;

		// Use this for initialization
		public virtual void Start ()
		{
		thisTransform = transform;
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
		// Copy the target's position
		thisTransform.position = targetTransform.position;
	
		// Copy the target's orientation, if appropriate
		if (faceForward)
			thisTransform.forward = targetTransform.forward;
		}
}
