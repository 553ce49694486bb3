using UnityEngine;

/// <summary>
/// General state of the car; EfectosCoche fetches it and calls nothing on it.
/// </summary>
public class StatusCoche : MonoBehaviour {
}
