using UnityEngine;

/// <summary>
/// Tells whether the car moves against the track: against the direction from the nearest
/// ConexionPuntoMuro waypoint to its next one.
/// </summary>
public class ControlSentidoVehiculo : MonoBehaviour {
	
	/// <summary>
	/// No waypoints, a nearest waypoint with no next, or a car standing still give false.
	/// </summary>
	public virtual bool GetCocheSentidoContrario() {
		ConexionPuntoMuro punto_cercano = null;
		float distancia_minima = 0;
		
		//Los waypoints se buscan en cada llamada, ya que el coche se crea antes que la escena.
		foreach(Object objeto in FindObjectsOfType(typeof(ConexionPuntoMuro))) {
			ConexionPuntoMuro punto = (ConexionPuntoMuro) objeto;
			float distancia = Vector3.Distance(punto.transform.position, transform.position);
			if(punto_cercano == null || distancia < distancia_minima) {
				punto_cercano = punto;
				distancia_minima = distancia;
			}
		}
		
		if(punto_cercano == null || punto_cercano.next == null) {
			return false;
		}
		
		//Sentido contrario si la velocidad va en contra del tramo punto -> next.
		Vector3 sentido_pista = punto_cercano.next.transform.position - punto_cercano.transform.position;
		return Vector3.Dot(rigidbody.velocity, sentido_pista) < 0;
	}
}
