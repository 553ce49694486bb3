/*
 * Keeps game-wide state in static fields and maps circuit keys to display text, image indices and
 * scene names, with championship progress stored in PlayerPrefs. A circuit is chosen with
 * SetCircuito, either directly or through SetCircuitoTextoEscenaMundial, which reads the saved
 * world index; this fills circuito_texto_escenas, imagen_circuito and circuito_texto_bbdd.
 * CargarEscenaCircuito then loads a scene by matching circuito_texto_escenas, so it must run after
 * SetCircuito. GestionarCargaSiguienteCircuitoMundial loads a scene straight from the saved index,
 * and ReiniciarCampeonato zeroes the saved championship counters, per-circuit scores and upgrade
 * levels.
 */
using System;

using UnityEngine;

/// <summary>
/// Every member is static, so values live on the type rather than on any component instance: they
/// survive scene loads within one run but are lost on quit, unlike the PlayerPrefs keys written
/// below.
/// </summary>
[Serializable]
public class VariablesGlobales : MonoBehaviour
{
	/// <summary>
	/// Holds the display text that SetCircuito writes and CargarEscenaCircuito compares against;
	/// the initial "CANADA" matches none of the branches there, so loading before any SetCircuito
	/// call changes no scene.
	/// </summary>
	[NonSerialized]
	public static string circuito_texto_escenas = "CANADA";
	
	/// <summary>
	/// Receives the raw key passed to SetCircuito, such as "circuito_mundial_5", even when that key
	/// matched no branch.
	/// </summary>
	[NonSerialized]
	public static string circuito_texto_bbdd = "CANADA";

	[NonSerialized]
	public static bool reproducir_musica = true;

	/// <summary>
	/// Nothing in this class reads or changes this mode string; other scripts share it through the
	/// type.
	/// </summary>
	[NonSerialized]
	public static string modo_juego = "RALLY_CRONO";

	/// <summary>
	/// Default 4 indexes the fifth name below, "EVO 10"; valid indices are 0 to 5 for the six
	/// names.
	/// </summary>
	[NonSerialized]
	public static int coche_seleccionado = 4;
	
	[NonSerialized]
	public static string[] nombre_coche_seleccionado = new string[] {"Lancer 250","270 S","320 TURBO","EVO 8","EVO 10","550 INJECTION"};
	
	/// <summary>
	/// Twelve slots, the same count as the positions cleared in ReiniciarCampeonato; unset entries
	/// start at 0.
	/// </summary>
	[NonSerialized]
	public static float[] array_tiempos_players=new float[12];
	
	/// <summary>
	/// Holds 24 values, as many as the world circuit indices 0 to 23 handled below; nothing in this
	/// class reads it.
	/// </summary>
	[NonSerialized]
	public static float[] tiempos_primeros_puestos = new float[] {118,118,120,120,105,110,99,99,78,78,95,94,100,85,100,100,98,97,108,106,148,148,82,81};
	
	/// <summary>
	/// Set only by SetCircuito: 0 to 23 for the world stages and 24 to 29 for the six drift tests;
	/// it stays 0 until the first matching call.
	/// </summary>
	[NonSerialized]
	public static int imagen_circuito;
	
	[NonSerialized]
	public static string version="Version_COMPLETA";

	/// <summary>
	/// This and the fields below have no initializer, so they start at false or 0 until another
	/// script assigns them.
	/// </summary>
	[NonSerialized]
	public static bool lluvia_activa;
	
	[NonSerialized]
	public static float tiempo_rally;
	
	[NonSerialized]
	public static int puntuacion_drifting;

	[NonSerialized]
	public static int posicion_player_ultima_carrera;

	/// <summary>
	/// Writes zero to every championship key rather than deleting it, so later GetInt calls read 0
	/// whether or not a default is passed.
	/// </summary>
	public static void ReiniciarCampeonato () 
	{
		// One counter per difficulty; all three are cleared together, whichever mode is active.
		PlayerPrefs.SetInt ("CarrerasGanadasCampeonatoActual_Modo_EASY",0);
		PlayerPrefs.SetInt ("CarrerasGanadasCampeonatoActual_Modo_MEDIUM",0);
		PlayerPrefs.SetInt ("CarrerasGanadasCampeonatoActual_Modo_HARD",0);

		PlayerPrefs.SetInt("Estado_Mundial",0);
		// Putting the world index back to 0 makes the next SetCircuitoTextoEscenaMundial or
		// GestionarCargaSiguienteCircuitoMundial call start at Gran Bretana stage 1.
		PlayerPrefs.SetInt("CircuitoActualMundial",0);
		PlayerPrefs.SetInt("BotonContinuarMundialActivado",0);

		// Reused by each pass of the nested loop below.
		string clave=null;
   		// 12 positions by 24 circuits clears 288 keys, from PUNTUACION_PLAYER_0_CIRCUITO_0 to
   		// PUNTUACION_PLAYER_11_CIRCUITO_23.
   		for(int puestos=0;puestos<12;puestos++)
			  {
			  // The inner loop runs over circuits for each position.
			  for(int contador=0;contador<24;contador++)
					{
					// For example, puestos 3 and contador 10 build
					// "PUNTUACION_PLAYER_3_CIRCUITO_10".
					clave="PUNTUACION_PLAYER_"+puestos+"_CIRCUITO_"+contador;
					PlayerPrefs.SetInt(clave,0);
     				}
			  }

		// Upgrade levels go back to 0 along with the championship, so a reset also removes bought
		// improvements.
		PlayerPrefs.SetInt ("MejorasEngine",0);
		PlayerPrefs.SetInt ("MejorasAerodinamica",0);
		PlayerPrefs.SetInt ("MejorasResistenciaImpactos",0);
		PlayerPrefs.SetInt ("MejorasResistenciaNeumaticos",0);
	}
	
	/// <summary>
	/// Plain accessor; the value only changes through SetCircuito.
	/// </summary>
	public static string GetCircuitoTextoEscenas()
	{		
		return circuito_texto_escenas;
	}
	
	public static string GetCircuitoTextoBBDD()
	{		
		return circuito_texto_bbdd;
	}
	
	/// <summary>
	/// Turns the saved world index into a SetCircuito call; each branch reads the key again, and a
	/// missing key reads as 0.
	/// </summary>
	public static void SetCircuitoTextoEscenaMundial()
	{
		// Index n picks "circuito_mundial_n"; for n = 5 SetCircuito gives "Rally Mexico - Etapa 2"
		// and imagen_circuito 5. An index outside 0 to 23 matches no branch and leaves every field
		// as it was.
		if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 0) 
		{
      		SetCircuito ("circuito_mundial_0");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 1) 
      	{
      		SetCircuito ("circuito_mundial_1");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 2) 
      	{
      		SetCircuito ("circuito_mundial_2");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 3) 
      	{
      		SetCircuito ("circuito_mundial_3");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 4) 
      	{
      		SetCircuito ("circuito_mundial_4");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 5) 
      	{
      		SetCircuito ("circuito_mundial_5");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 6) 
      	{
      		SetCircuito ("circuito_mundial_6");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 7) 
      	{
      		SetCircuito ("circuito_mundial_7");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 8) 
      	{
      		SetCircuito ("circuito_mundial_8");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 9) 
      	{
      		SetCircuito ("circuito_mundial_9");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 10) 
      	{
      		SetCircuito ("circuito_mundial_10");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 11) 
      	{
      		SetCircuito ("circuito_mundial_11");
      	}
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 12) 
      	{
      		SetCircuito ("circuito_mundial_12");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 13) 
      	{
      		SetCircuito ("circuito_mundial_13");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 14) 
      	{
      		SetCircuito ("circuito_mundial_14");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 15) 
      	{
      		SetCircuito ("circuito_mundial_15");
      	}
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 16) 
      	{
      		SetCircuito ("circuito_mundial_16");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 17) 
      	{
      		SetCircuito ("circuito_mundial_17");
      	} 
      
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 18) 
      	{
      		SetCircuito ("circuito_mundial_18");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 19) 
      	{
      		SetCircuito ("circuito_mundial_19");
      	}
		
		else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 20) 
		{
			SetCircuito ("circuito_mundial_20");
		} 
		else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 21) 
		{
			SetCircuito ("circuito_mundial_21");
		} 
      
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 22) 
      	{
      		SetCircuito ("circuito_mundial_22");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 23) 
      	{
      		SetCircuito ("circuito_mundial_23");
      	}	
	}

	/// <summary>
	/// Loads the world stage from the saved index without touching circuito_texto_escenas or
	/// imagen_circuito, so code that needs those for the same stage must also call
	/// SetCircuitoTextoEscenaMundial.
	/// </summary>
	public static void GestionarCargaSiguienteCircuitoMundial()
	{
		// Index n maps to rally n / 2 and stage n % 2 + 1; index 7 gives 3 and 2, hence
		// RALLY_3_ETAPA_2_NUEVA_ZELANDA. Indices outside 0 to 23 load nothing.
		if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 0) 
		{
			Application.LoadLevel ("RALLY_0_ETAPA_1_GRAN_BRETANA");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 1) 
      	{
      		Application.LoadLevel ("RALLY_0_ETAPA_2_GRAN_BRETANA");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 2) 
      	{
			Application.LoadLevel ("RALLY_1_ETAPA_1_FINLANDIA");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 3) 
      	{
			Application.LoadLevel ("RALLY_1_ETAPA_2_FINLANDIA");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 4) 
      	{
			Application.LoadLevel ("RALLY_2_ETAPA_1_MEXICO");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 5) 
      	{
			Application.LoadLevel ("RALLY_2_ETAPA_2_MEXICO");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 6) 
      	{
			Application.LoadLevel ("RALLY_3_ETAPA_1_NUEVA_ZELANDA");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 7) 
      	{
			Application.LoadLevel ("RALLY_3_ETAPA_2_NUEVA_ZELANDA");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 8) 
      	{
			Application.LoadLevel ("RALLY_4_ETAPA_1_CORCEGA");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 9) 
      	{
			Application.LoadLevel ("RALLY_4_ETAPA_2_CORCEGA");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 10) 
      	{
			Application.LoadLevel ("RALLY_5_ETAPA_1_PORTUGAL");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 11) 
      	{
			Application.LoadLevel ("RALLY_5_ETAPA_2_PORTUGAL");
      	}
      
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 12) 
      	{
			Application.LoadLevel ("RALLY_6_ETAPA_1_SPAIN");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 13) 
      	{
			Application.LoadLevel ("RALLY_6_ETAPA_2_SPAIN");
      	} 
      
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 14) 
      	{
			Application.LoadLevel ("RALLY_7_ETAPA_1_SUECIA");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 15) 
      	{
			Application.LoadLevel ("RALLY_7_ETAPA_2_SUECIA");
      	}
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 16) 
      	{
			Application.LoadLevel ("RALLY_8_ETAPA_1_KENYA");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 17) 
      	{
			Application.LoadLevel ("RALLY_8_ETAPA_2_KENYA");
      	} 
      
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 18) 
      	{
			Application.LoadLevel ("RALLY_9_ETAPA_1_ARGENTINA");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 19) 
      	{
			Application.LoadLevel ("RALLY_9_ETAPA_2_ARGENTINA");
      	} 
      	
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 20) 
      	{
			Application.LoadLevel ("RALLY_10_ETAPA_1_AUSTRALIA");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 21) 
      	{
			Application.LoadLevel ("RALLY_10_ETAPA_2_AUSTRALIA");
      	}
      
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 22) 
      	{
			Application.LoadLevel ("RALLY_11_ETAPA_1_MARRUECOS");
      	} 
      	else if (PlayerPrefs.GetInt ("CircuitoActualMundial",0) == 23) 
      	{
			Application.LoadLevel ("RALLY_11_ETAPA_2_MARRUECOS");
      	} 
	}

	/// <summary>
	/// Recognises 30 keys, "circuito_mundial_0" to "_23" and "circuito_drift_0" to "_5", and sets
	/// the display text and image index for each; the key is then copied into circuito_texto_bbdd
	/// unconditionally, so an unknown key updates only that field.
	/// </summary>
	public static void SetCircuito(string c)
	{
		// World keys map image index n to stage n, two stages per rally in the same order as the
		// scene names in GestionarCargaSiguienteCircuitoMundial.
		if (c == "circuito_mundial_0")
		{
			circuito_texto_escenas = "Rally Gran Bretana - Etapa 1";		
			imagen_circuito = 0;
		}
		else if (c == "circuito_mundial_1")
		{
			circuito_texto_escenas = "Rally Gran Bretana - Etapa 2";		
			imagen_circuito = 1;
		}

		else if (c == "circuito_mundial_2")
		{
			circuito_texto_escenas = "Rally Finlandia - Etapa 1";		
			imagen_circuito = 2;
		}
		else if (c == "circuito_mundial_3")
		{
			circuito_texto_escenas = "Rally Finlandia - Etapa 2";		
			imagen_circuito = 3;
		}

		else if (c == "circuito_mundial_4")
		{
			circuito_texto_escenas = "Rally Mexico - Etapa 1";		
			imagen_circuito = 4;
		}
		else if (c == "circuito_mundial_5")
		{
			circuito_texto_escenas = "Rally Mexico - Etapa 2";		
			imagen_circuito = 5;
		} 

		else if (c == "circuito_mundial_6")
		{
			circuito_texto_escenas = "Rally Nueva Zelanda - Etapa 1";		
			imagen_circuito = 6;
		}
		else if (c == "circuito_mundial_7")
		{
			circuito_texto_escenas = "Rally Nueva Zelanda - Etapa 2";		
			imagen_circuito = 7;
		} 

		else if (c == "circuito_mundial_8")
		{
			circuito_texto_escenas = "Rally Corcega - Etapa 1";		
			imagen_circuito = 8;
		}
		else if (c == "circuito_mundial_9")
		{
			circuito_texto_escenas = "Rally Corcega - Etapa 2";		
			imagen_circuito = 9;
		} 

		else if (c == "circuito_mundial_10")
		{
			circuito_texto_escenas = "Rally Portugal - Etapa 1";		
			imagen_circuito = 10;
		}
		else if (c == "circuito_mundial_11")
		{
			circuito_texto_escenas = "Rally Portugal - Etapa 2";		
			imagen_circuito = 11;
		} 

		else if (c == "circuito_mundial_12")
		{
			circuito_texto_escenas = "Rally Spain - Etapa 1";		
			imagen_circuito = 12;
		}
		else if (c == "circuito_mundial_13")
		{
			circuito_texto_escenas = "Rally Spain - Etapa 2";		
			imagen_circuito = 13;
		} 

		else if (c == "circuito_mundial_14")
		{
			circuito_texto_escenas = "Rally Suecia - Etapa 1";		
			imagen_circuito = 14;
		}
		else if (c == "circuito_mundial_15")
		{
			circuito_texto_escenas = "Rally Suecia - Etapa 2";		
			imagen_circuito = 15;
		} 

		else if (c == "circuito_mundial_16")
		{
			circuito_texto_escenas = "Rally Kenya - Etapa 1";		
			imagen_circuito = 16;
		}
		else if (c == "circuito_mundial_17")
		{
			circuito_texto_escenas = "Rally Kenya - Etapa 2";		
			imagen_circuito = 17;
		} 

		else if (c == "circuito_mundial_18")
		{
			circuito_texto_escenas = "Rally Argentina - Etapa 1";		
			imagen_circuito = 18;
		}
		else if (c == "circuito_mundial_19")
		{
			circuito_texto_escenas = "Rally Argentina - Etapa 2";		
			imagen_circuito = 19;
		} 

		else if (c == "circuito_mundial_20")
		{
			circuito_texto_escenas = "Rally Australia - Etapa 1";		
			imagen_circuito = 20;
		}
		else if (c == "circuito_mundial_21")
		{
			circuito_texto_escenas = "Rally Australia - Etapa 2";		
			imagen_circuito = 21;
		} 

		else if (c == "circuito_mundial_22")
		{
			circuito_texto_escenas = "Rally Marruecos - Etapa 1";		
			imagen_circuito = 22;
		}
		else if (c == "circuito_mundial_23")
		{
			circuito_texto_escenas = "Rally Marruecos - Etapa 2";		
			imagen_circuito = 23;
		} 
		
		else if(c=="circuito_drift_0")
		{
			// Drift key k sets image index 24 + k, continuing after the 24 world stages.
			circuito_texto_escenas = "Prueba Drift 1 - New York";		
			imagen_circuito = 24;
		}
		
		else if(c=="circuito_drift_1")
		{
			circuito_texto_escenas = "Prueba Drift 2 - Kenya";		
			imagen_circuito = 25;
		}

		else if(c=="circuito_drift_2")
		{
			circuito_texto_escenas = "Prueba Drift 3 - Suecia";		
			imagen_circuito = 26;
		}

		else if(c=="circuito_drift_3")
		{
			circuito_texto_escenas = "Prueba Drift 4 - Finlandia";		
			imagen_circuito = 27;
		}

		else if(c=="circuito_drift_4")
		{
			circuito_texto_escenas = "Prueba Drift 5 - Marruecos";		
			imagen_circuito = 28;
		}

		else if(c=="circuito_drift_5")
		{
			circuito_texto_escenas = "Prueba Drift 6 - Circuito Carreras";		
			imagen_circuito = 29;
		}
		
		
		//Seteamos variable para la bbdd
		circuito_texto_bbdd=c;	
	}
	
	/// <summary>
	/// Dispatches on the display text set by SetCircuito, so each string here must match that text
	/// exactly, including case and spacing; a text with no match, such as the initial "CANADA",
	/// loads nothing.
	/// </summary>
	public static void CargarEscenaCircuito()
	{
		
		// The world branches load the same scene that GestionarCargaSiguienteCircuitoMundial loads
		// for the matching index.
		if (circuito_texto_escenas == "Rally Gran Bretana - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_0_ETAPA_1_GRAN_BRETANA");
		} 
		else if (circuito_texto_escenas == "Rally Gran Bretana - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_0_ETAPA_2_GRAN_BRETANA");
		} 


		else if (circuito_texto_escenas == "Rally Finlandia - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_1_ETAPA_1_FINLANDIA");
		} 
		else if (circuito_texto_escenas == "Rally Finlandia - Etapa 2") 
		{	
			Application.LoadLevel("RALLY_1_ETAPA_2_FINLANDIA");
		} 


		else if (circuito_texto_escenas == "Rally Mexico - Etapa 1") 
		{		
			Application.LoadLevel("RALLY_2_ETAPA_1_MEXICO");
		} 
		else if (circuito_texto_escenas == "Rally Mexico - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_2_ETAPA_2_MEXICO");
		} 


		else if (circuito_texto_escenas == "Rally Nueva Zelanda - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_3_ETAPA_1_NUEVA_ZELANDA");
		} 
		else if (circuito_texto_escenas == "Rally Nueva Zelanda - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_3_ETAPA_2_NUEVA_ZELANDA");
		} 


		else if (circuito_texto_escenas == "Rally Corcega - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_4_ETAPA_1_CORCEGA");
		} 
		else if (circuito_texto_escenas == "Rally Corcega - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_4_ETAPA_2_CORCEGA");
		} 


		else if (circuito_texto_escenas == "Rally Portugal - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_5_ETAPA_1_PORTUGAL");
		} 
		else if (circuito_texto_escenas == "Rally Portugal - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_5_ETAPA_2_PORTUGAL");
		} 


		else if (circuito_texto_escenas == "Rally Spain - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_6_ETAPA_1_SPAIN");
		} 
		else if (circuito_texto_escenas == "Rally Spain - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_6_ETAPA_2_SPAIN");
		} 


		else if (circuito_texto_escenas == "Rally Suecia - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_7_ETAPA_1_SUECIA");
		} 
		else if (circuito_texto_escenas == "Rally Suecia - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_7_ETAPA_2_SUECIA");
		} 


		else if (circuito_texto_escenas == "Rally Kenya - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_8_ETAPA_1_KENYA");
		} 
		else if (circuito_texto_escenas == "Rally Kenya - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_8_ETAPA_2_KENYA");
		} 


		else if (circuito_texto_escenas == "Rally Argentina - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_9_ETAPA_1_ARGENTINA");
		} 
		else if (circuito_texto_escenas == "Rally Argentina - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_9_ETAPA_2_ARGENTINA");
		} 


		else if (circuito_texto_escenas == "Rally Australia - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_10_ETAPA_1_AUSTRALIA");
		} 
		else if (circuito_texto_escenas == "Rally Australia - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_10_ETAPA_2_AUSTRALIA");
		}


		else if (circuito_texto_escenas == "Rally Marruecos - Etapa 1") 
		{		
			Application.LoadLevel ("RALLY_11_ETAPA_1_MARRUECOS");
		} 
		else if (circuito_texto_escenas == "Rally Marruecos - Etapa 2") 
		{	
			Application.LoadLevel ("RALLY_11_ETAPA_2_MARRUECOS");
		} 

		//Drift

	    else if(circuito_texto_escenas=="Prueba Drift 1 - New York")
	    {		
	    	// Drift scene names do not follow the drift key one to one: keys 0 and 1 load
	    	// CIRCUITO_DRIFT_0 and _1, key 2 loads CIRCUITO_DRIFT_1_2, key 3 CIRCUITO_DRIFT_2, key
	    	// 4 CIRCUITO_DRIFT_2_2 and key 5 CIRCUITO_DRIFT_3.
	    	Application.LoadLevel("CIRCUITO_DRIFT_0");
		}
	    
	    else if(circuito_texto_escenas=="Prueba Drift 2 - Kenya")
	    {		
	    	Application.LoadLevel("CIRCUITO_DRIFT_1");
		}

		else if(circuito_texto_escenas=="Prueba Drift 3 - Suecia")
	    {		
	    	Application.LoadLevel("CIRCUITO_DRIFT_1_2");
		}

		else if(circuito_texto_escenas=="Prueba Drift 4 - Finlandia")
	    {		
	    	Application.LoadLevel("CIRCUITO_DRIFT_2");
		}

		else if(circuito_texto_escenas=="Prueba Drift 5 - Marruecos")
	    {		
	    	Application.LoadLevel("CIRCUITO_DRIFT_2_2");
		}

	    
	    else if(circuito_texto_escenas=="Prueba Drift 6 - Circuito Carreras")
	    {		
	    	// Last branch of the chain; with no final else, any other text falls through without
	    	// loading a scene.
	    	Application.LoadLevel("CIRCUITO_DRIFT_3");
		}
	}
	
}
