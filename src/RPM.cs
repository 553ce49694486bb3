using UnityEngine;

/// <summary>
/// Engine revs from the car's speed inside the current gear's speed band (from the previous gear's
/// top speed to this one's): 1000 at the bottom of the band, 6000 at its top.
/// </summary>
public class RPM : MonoBehaviour {
	
	private ControlCochePlayer script_control_coche_player;
	
	public virtual void Awake() {
		script_control_coche_player = (ControlCochePlayer) GetComponent(typeof(ControlCochePlayer));
	}
	
	public virtual float GetRpm() {
		int marcha = script_control_coche_player.GetMarchaActual();
		
		//La primera marcha empieza en 0 Km/h.
		float velocidad_minima = 0;
		if(marcha > 0) {
			velocidad_minima = script_control_coche_player.GetVelocidadMaximaMarcha(marcha - 1);
		}
		float velocidad_maxima = script_control_coche_player.GetVelocidadMaximaMarcha(marcha);
		
		float velocidad_kmh = rigidbody.velocity.magnitude * 3.6f;
		float rpm = 1000 + (velocidad_kmh - velocidad_minima) / (velocidad_maxima - velocidad_minima) * 5000;
		
		return Mathf.Clamp(rpm, 1000, 6000);
	}
}
