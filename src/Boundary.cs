using System;

using UnityEngine;

/// <summary>
/// Both corners start at zero, an empty area until assigned.
/// </summary>
[Serializable]
public class Boundary
{
	//Min and Max values
		public Vector2 min;
		public Vector2 max;

		public Boundary ()
		{
			min = Vector2.zero;
			max = Vector2.zero;
		}
}
