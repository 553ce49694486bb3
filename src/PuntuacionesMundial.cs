/*
 * Converts the player's championship stage time into a finishing place and points, and generates
 * results for eleven rivals around the circuit's reference time. EstablecerPuntuaciones compares
 * VariablesGlobales.tiempo_rally with time bands around the reference in
 * VariablesGlobales.tiempos_primeros_puestos. It stores the place and the player's points for the
 * circuit, then takes those points out of an 11-entry pool. It shuffles the pool with
 * DesordenarArrayPuntuaciones and hands the entries to rivals 1 to 11, each with a time drawn from
 * the band that matches their points. Last, it adds the player's points to a running total in
 * PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class PuntuacionesMundial : MonoBehaviour
{
    /// <summary>
    /// EstablecerPuntuaciones zeroes one entry and shuffles this array in place. A second call on
    /// the same instance therefore starts from the already altered pool.
    /// </summary>
    private int[] array_puntuaciones_a_repartir;

    public PuntuacionesMundial()
    {
        // Holds 25 down to 1 for places 1 to 9, then two zero entries, giving 11 values, one per
        // rival.
        this.array_puntuaciones_a_repartir = new int[]
        {
            25,
            18,
            15,
            10,
            8,
            6,
            4,
            2,
            1,
            0,
            0
        };
    }

    public virtual void EstablecerPuntuaciones()
    {
        // GetInt returns 0 for a missing key, so a fresh save reads circuit 0. The value must be a
        // valid index into tiempos_primeros_puestos.
        int circuito_actual = PlayerPrefs.GetInt("CircuitoActualMundial");
        int indice_puntuacion_player = 0;
        // The win threshold is drawn on each call, between the reference time minus 2 s and plus
        // 1.9 s. This makes the second-place band, from the threshold to reference + 2 s, anywhere
        // from 0.1 s to 4 s wide.
        float tiempo_limite_victoria = UnityEngine.Random.Range(VariablesGlobales.tiempos_primeros_puestos[circuito_actual] - 2f, VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 1.9f);
        // Any time at or under the threshold wins, even one far below the reference. Each branch
        // sets the place (1 to 10), the player's points for this circuit, and the pool index,
        // which is the place minus one.
        if (VariablesGlobales.tiempo_rally <= tiempo_limite_victoria)
        {
            VariablesGlobales.posicion_player_ultima_carrera = 1;
            PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + circuito_actual, 25);
            indice_puntuacion_player = 0;
        }
        else
        {
            if (VariablesGlobales.tiempo_rally > tiempo_limite_victoria && VariablesGlobales.tiempo_rally <= VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 2f)
            {
                VariablesGlobales.posicion_player_ultima_carrera = 2;
                PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + circuito_actual, 18);
                indice_puntuacion_player = 1;
            }
            else
            {
                // From here on the bands are one second wide and include their upper end: over
                // reference + 2 s up to + 3 s is 3rd, up to + 4 s is 4th, and so on to + 9 s for
                // 9th.
                if (VariablesGlobales.tiempo_rally > VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 2f && VariablesGlobales.tiempo_rally <= VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 3f)
                {
                    VariablesGlobales.posicion_player_ultima_carrera = 3;
                    PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + circuito_actual, 15);
                    indice_puntuacion_player = 2;
                }
                else
                {
                    // Worked example: reference 120 s, threshold drawn as 119.4 s, player time
                    // 123.5 s. The time is over 119.4, 122 and 123 but not over 124, so the player
                    // is 4th with 10 points and index 3.
                    if (VariablesGlobales.tiempo_rally > VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 3f && VariablesGlobales.tiempo_rally <= VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 4f)
                    {
                        VariablesGlobales.posicion_player_ultima_carrera = 4;
                        PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + circuito_actual, 10);
                        indice_puntuacion_player = 3;
                    }
                    else
                    {
                        if (VariablesGlobales.tiempo_rally > VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 4f && VariablesGlobales.tiempo_rally <= VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 5f)
                        {
                            VariablesGlobales.posicion_player_ultima_carrera = 5;
                            PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + circuito_actual, 8);
                            indice_puntuacion_player = 4;
                        }
                        else
                        {
                            if (VariablesGlobales.tiempo_rally > VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 5f && VariablesGlobales.tiempo_rally <= VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 6f)
                            {
                                VariablesGlobales.posicion_player_ultima_carrera = 6;
                                PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + circuito_actual, 6);
                                indice_puntuacion_player = 5;
                            }
                            else
                            {
                                if (VariablesGlobales.tiempo_rally > VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 6f && VariablesGlobales.tiempo_rally <= VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 7f)
                                {
                                    VariablesGlobales.posicion_player_ultima_carrera = 7;
                                    PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + circuito_actual, 4);
                                    indice_puntuacion_player = 6;
                                }
                                else
                                {
                                    if (VariablesGlobales.tiempo_rally > VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 7f && VariablesGlobales.tiempo_rally <= VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 8f)
                                    {
                                        VariablesGlobales.posicion_player_ultima_carrera = 8;
                                        PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + circuito_actual, 2);
                                        indice_puntuacion_player = 7;
                                    }
                                    else
                                    {
                                        if (VariablesGlobales.tiempo_rally > VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 8f && VariablesGlobales.tiempo_rally <= VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 9f)
                                        {
                                            VariablesGlobales.posicion_player_ultima_carrera = 9;
                                            PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + circuito_actual, 1);
                                            indice_puntuacion_player = 8;
                                        }
                                        else
                                        {
                                            // Any time over reference + 9 s places 10th with no
                                            // points. Index 9 is already 0 in the pool, so all of
                                            // 25 down to 1 remain for the rivals.
                                            VariablesGlobales.posicion_player_ultima_carrera = 10;
                                            PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + circuito_actual, 0);
                                            indice_puntuacion_player = 9;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Exactly one entry matches, because the index is 0 to 9 and the pool has 11 entries.
        // Zeroing it takes the player's points out of the pool. For example, a win leaves 0, 18,
        // 15, 10, 8, 6, 4, 2, 1, 0, 0, so three rivals score nothing.
        for (int i = 0; i < this.array_puntuaciones_a_repartir.Length; i++)
        {
            if (i == indice_puntuacion_player)
            {
                this.array_puntuaciones_a_repartir[i] = 0;
                VariablesGlobales.array_tiempos_players[0] = VariablesGlobales.tiempo_rally;
            }
        }

        // Rivals 1..11 read entries 0..10 after the shuffle.
        this.DesordenarArrayPuntuaciones();
        // Together with the player's time in slot 0, this fills array_tiempos_players slots 0 to
        // 11.
        for (int j = 1; j < 12; j++)
        {
            // Rival j's points go under the same key pattern as the player's, which uses j = 0.
            PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + j + "_CIRCUITO_" + circuito_actual, this.array_puntuaciones_a_repartir[j - 1]);
            // Each rival's time is drawn from the band in which the player's time earns the same
            // points (the winner's at or under the win threshold), so the times, the player's
            // included, sort in the same order as the points. Zero-point rivals fall in leader+10
            // to +11.
            if (this.array_puntuaciones_a_repartir[j - 1] == 25)
            {
                VariablesGlobales.array_tiempos_players[j] = UnityEngine.Random.Range(VariablesGlobales.tiempos_primeros_puestos[circuito_actual] - 2f, tiempo_limite_victoria);
            }
            else
            {
                if (this.array_puntuaciones_a_repartir[j - 1] == 18)
                {
                    VariablesGlobales.array_tiempos_players[j] = UnityEngine.Random.Range(tiempo_limite_victoria, VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 2f);
                }
                else
                {
                    if (this.array_puntuaciones_a_repartir[j - 1] == 15)
                    {
                        VariablesGlobales.array_tiempos_players[j] = UnityEngine.Random.Range(VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 2f, VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 3f);
                    }
                    else
                    {
                        if (this.array_puntuaciones_a_repartir[j - 1] == 10)
                        {
                            VariablesGlobales.array_tiempos_players[j] = UnityEngine.Random.Range(VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 3f, VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 4f);
                        }
                        else
                        {
                            if (this.array_puntuaciones_a_repartir[j - 1] == 8)
                            {
                                VariablesGlobales.array_tiempos_players[j] = UnityEngine.Random.Range(VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 4f, VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 5f);
                            }
                            else
                            {
                                if (this.array_puntuaciones_a_repartir[j - 1] == 6)
                                {
                                    VariablesGlobales.array_tiempos_players[j] = UnityEngine.Random.Range(VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 5f, VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 6f);
                                }
                                else
                                {
                                    if (this.array_puntuaciones_a_repartir[j - 1] == 4)
                                    {
                                        VariablesGlobales.array_tiempos_players[j] = UnityEngine.Random.Range(VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 6f, VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 7f);
                                    }
                                    else
                                    {
                                        if (this.array_puntuaciones_a_repartir[j - 1] == 2)
                                        {
                                            VariablesGlobales.array_tiempos_players[j] = UnityEngine.Random.Range(VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 7f, VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 8f);
                                        }
                                        else
                                        {
                                            if (this.array_puntuaciones_a_repartir[j - 1] == 1)
                                            {
                                                VariablesGlobales.array_tiempos_players[j] = UnityEngine.Random.Range(VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 8f, VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 9f);
                                            }
                                            else
                                            {
                                                // Two or three rivals end up here: the two trailing
                                                // zero entries, plus the player's zeroed entry when
                                                // the player placed 1st to 9th.
                                                if (this.array_puntuaciones_a_repartir[j - 1] == 0)
                                                {
                                                    VariablesGlobales.array_tiempos_players[j] = UnityEngine.Random.Range(VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 10f, VariablesGlobales.tiempos_primeros_puestos[circuito_actual] + 11f);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Reads CircuitoActualMundial again, which still equals circuito_actual because GameLogic
        // advances it only after this call. A total that has never been saved reads as 0.
        PlayerPrefs.SetInt("PuntosTotalesGlobales", PlayerPrefs.GetInt("PuntosTotalesGlobales") + PlayerPrefs.GetInt("PUNTUACION_PLAYER_0_CIRCUITO_" + PlayerPrefs.GetInt("CircuitoActualMundial")));
    }

    /// <summary>
    /// Swaps each position from 10 down to 2 with a random index from 0 to 10. Positions 0 and 1
    /// are never the loop position, but any index can be a target.
    /// </summary>
    public virtual void DesordenarArrayPuntuaciones()
    {
        for (int i = this.array_puntuaciones_a_repartir.Length - 1; i > 1; i--)
        {
            // The int overload of Range excludes its upper bound, so the swap target is always a
            // valid index.
            int indice_aleatorio = UnityEngine.Random.Range(0, this.array_puntuaciones_a_repartir.Length);
            int puntuacion_intercambio = this.array_puntuaciones_a_repartir[i];
            this.array_puntuaciones_a_repartir[i] = this.array_puntuaciones_a_repartir[indice_aleatorio];
            this.array_puntuaciones_a_repartir[indice_aleatorio] = puntuacion_intercambio;
        }
    }

    public virtual void Main()
    {
    }
}
