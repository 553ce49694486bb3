using UnityEngine;
using System.Collections;

/// <summary>
/// Driving parameters of the player car: its four wheel colliders, engine torque, upgrade levels,
/// drift and skid thresholds, and one friction curve per surface that EfectosCoche puts on the
/// wheels.
/// </summary>
public class ParametrosCoche : MonoBehaviour {
	
	//Wheel colliders del coche.
	public WheelCollider wheel_collider_delantero_derecho;
	public WheelCollider wheel_collider_delantero_izquierdo;
	public WheelCollider wheel_collider_trasero_derecho;
	public WheelCollider wheel_collider_trasero_izquierdo;
	
	//Par motor base; ConfiguradorPartida le suma las mejoras y le resta la lluvia.
	public float engine_torque = 100;
	
	//Multiplicador del stiffness lateral de las ruedas traseras mientras se hace drifting.
	public float factor_drifting = 0.5f;
	
	//Sideways slip a partir del cual las ruedas derrapan o se cuenta un drifting.
	public float sideways_slip_minimo_derrape = 0.3f;
	public float sideways_slip_minimo_drifting = 0.5f;
	
	//Curvas de friccion por superficie (valores por defecto de un wheel collider de Unity 4, con menos agarre en tierra y nieve).
	public CurvaDeFriccion curva_asfalto = new CurvaDeFriccion {
		forward_friction_extremum_slip = 1, forward_friction_extremum_value = 20000,
		forward_friction_asymptote_slip = 2, forward_friction_asymptote_value = 10000, forward_friction_stiffness_factor = 1,
		sideways_friction_extremum_slip = 1, sideways_friction_extremum_value = 20000,
		sideways_friction_asymptote_slip = 2, sideways_friction_asymptote_value = 10000, sideways_friction_stiffness_factor = 1 };
	public CurvaDeFriccion curva_tierra = new CurvaDeFriccion {
		forward_friction_extremum_slip = 1, forward_friction_extremum_value = 20000,
		forward_friction_asymptote_slip = 2, forward_friction_asymptote_value = 10000, forward_friction_stiffness_factor = 0.8f,
		sideways_friction_extremum_slip = 1, sideways_friction_extremum_value = 20000,
		sideways_friction_asymptote_slip = 2, sideways_friction_asymptote_value = 10000, sideways_friction_stiffness_factor = 0.7f };
	public CurvaDeFriccion curva_nieve = new CurvaDeFriccion {
		forward_friction_extremum_slip = 1, forward_friction_extremum_value = 20000,
		forward_friction_asymptote_slip = 2, forward_friction_asymptote_value = 10000, forward_friction_stiffness_factor = 0.6f,
		sideways_friction_extremum_slip = 1, sideways_friction_extremum_value = 20000,
		sideways_friction_asymptote_slip = 2, sideways_friction_asymptote_value = 10000, sideways_friction_stiffness_factor = 0.5f };
	
	//Niveles de mejora del usuario.
	private int resistencia_impactos;
	private int resistencia_neumaticos;
	
	//True mientras dura el recorte de potencia tras un drifting.
	private bool salida_drifting_activa;
	
	public virtual WheelCollider GetWheelColliderDelanteroDerecho() {
		return wheel_collider_delantero_derecho;
	}
	
	public virtual WheelCollider GetWheelColliderDelanteroIzquierdo() {
		return wheel_collider_delantero_izquierdo;
	}
	
	public virtual WheelCollider GetWheelColliderTraseroDerecho() {
		return wheel_collider_trasero_derecho;
	}
	
	public virtual WheelCollider GetWheelColliderTraseroIzquierdo() {
		return wheel_collider_trasero_izquierdo;
	}
	
	public virtual float GetEngineTorque() {
		return engine_torque;
	}
	
	public virtual void SetEngineTorque(float torque) {
		engine_torque = torque;
	}
	
	public virtual void SetResistenciaImpactos(int nivel) {
		resistencia_impactos = nivel;
	}
	
	public virtual void SetResistenciaNeumaticos(int nivel) {
		resistencia_neumaticos = nivel;
	}
	
	public virtual float GetFactorDrifting() {
		return factor_drifting;
	}
	
	public virtual float GetSidewaysSlipMinimoDerrape() {
		return sideways_slip_minimo_derrape;
	}
	
	public virtual float GetSidewaysSlipMinimoDrifting() {
		return sideways_slip_minimo_drifting;
	}
	
	/// <summary>
	/// Puts the surface's forward and sideways curves on the four wheels; while drifting the rear
	/// wheels' sideways stiffness is multiplied by the drift factor. "BaseTierra" counts as dirt and
	/// "BaseNieve" as snow; any other surface, or null, leaves the wheels as they are.
	/// </summary>
	public virtual void EstablecerParametrosWheelColliders(string superficie, bool driftando) {
		CurvaDeFriccion curva;
		
		if(superficie == "Asfalto") {
			curva = curva_asfalto;
		}
		else if(superficie == "Tierra" || superficie == "BaseTierra") {
			curva = curva_tierra;
		}
		else if(superficie == "Nieve" || superficie == "BaseNieve") {
			curva = curva_nieve;
		}
		else {
			return;
		}
		
		WheelFrictionCurve forward = new WheelFrictionCurve();
		forward.extremumSlip = curva.forward_friction_extremum_slip;
		forward.extremumValue = curva.forward_friction_extremum_value;
		forward.asymptoteSlip = curva.forward_friction_asymptote_slip;
		forward.asymptoteValue = curva.forward_friction_asymptote_value;
		forward.stiffness = curva.forward_friction_stiffness_factor;
		
		WheelFrictionCurve sideways = new WheelFrictionCurve();
		sideways.extremumSlip = curva.sideways_friction_extremum_slip;
		sideways.extremumValue = curva.sideways_friction_extremum_value;
		sideways.asymptoteSlip = curva.sideways_friction_asymptote_slip;
		sideways.asymptoteValue = curva.sideways_friction_asymptote_value;
		sideways.stiffness = curva.sideways_friction_stiffness_factor;
		
		wheel_collider_delantero_derecho.forwardFriction = forward;
		wheel_collider_delantero_izquierdo.forwardFriction = forward;
		wheel_collider_trasero_derecho.forwardFriction = forward;
		wheel_collider_trasero_izquierdo.forwardFriction = forward;
		
		wheel_collider_delantero_derecho.sidewaysFriction = sideways;
		wheel_collider_delantero_izquierdo.sidewaysFriction = sideways;
		
		//Drifting: las ruedas traseras pierden agarre lateral.
		if(driftando) {
			sideways.stiffness = sideways.stiffness * factor_drifting;
		}
		
		wheel_collider_trasero_derecho.sidewaysFriction = sideways;
		wheel_collider_trasero_izquierdo.sidewaysFriction = sideways;
	}
	
	/// <summary>
	/// Started when a drift is broken off: halves the engine torque for that many seconds, then
	/// gives back the value it had. A second call while one runs changes nothing.
	/// </summary>
	public virtual IEnumerator SetEngineTorqueSalidaDrifting(float segundos) {
		if(salida_drifting_activa) {
			yield break;
		}
		
		salida_drifting_activa = true;
		float engine_torque_original = engine_torque;
		engine_torque = engine_torque / 2;
		
		yield return new WaitForSeconds(segundos);
		
		engine_torque = engine_torque_original;
		salida_drifting_activa = false;
	}
}
