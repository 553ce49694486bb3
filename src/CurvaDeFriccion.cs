using UnityEngine;

/// <summary>
/// Values for the forward and sideways curves of a wheel collider's friction; the grip peaks at the
/// extremum and settles at the asymptote.
/// </summary>
[System.Serializable]
public class CurvaDeFriccion {
		//Configuración de valores para Forward Friction
		public float forward_friction_extremum_slip; //Valor de la esquina de la curva de fricción, el valor de fricción aqui es BUENO.
		
		public float forward_friction_extremum_value; //Grado de fricción que aqui se logra en la esquina de la curva de fricción.
		
		/// <summary>
		/// Slip past this point grips at the asymptote value, usually less than at the extremum.
		/// </summary>
		public float forward_friction_asymptote_slip; //Slip a partir del cual, el coche no es que pierda tracción por completo, sino que 
													  //hace el amago por ello y "pierde el culo".
		
		public float forward_friction_asymptote_value; //Grado de fricción que aqui se logra pasado el punto "final" de la curva de fricción.
		
		/// <summary>
		/// The editor keeps it from 0 to 1; at 0 the wheel has no grip in that direction.
		/// </summary>
		[Range(0,1)]
		public float forward_friction_stiffness_factor; //Multiplicador por el cuál se obtendrá la curva de fricción.

		//Configuración de valores para Sideways Friction.
		public float sideways_friction_extremum_slip; //Valor de la esquina de la curva de fricción, el valor de fricción aqui es BUENO.
		
		public float sideways_friction_extremum_value; //Grado de fricción que aqui se logra en la esquina de la curva de fricción.
		
		public float sideways_friction_asymptote_slip; //Slip a partir del cual, el coche no es que pierda tracción por completo, sino que 
													  //hace el amago por ello y "pierde el culo".
		
		public float sideways_friction_asymptote_value; //Grado de fricción que aqui se logra pasado el punto "final" de la curva de fricción.
		
		[Range(0,1)]
		public float sideways_friction_stiffness_factor; //Multiplicador por el cuál se obtendrá la curva de fricción.
}
