// The car's rules, each through the classes as the car joins them: a stage loaded as the game loads
// it, the car spawned from its prefab, the scene's Controles buttons pressed by the host.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its car through Etapa, then reads the four wheel colliders' torque, brake,
/// steering and friction after host commands and short waits.
/// </summary>
public class CocheTests : Juego
{
    /// <summary>
    /// The Control setting and the mode are written before Abrir, so the stage loads with them.
    /// Drift mode opens the first drift circuit and every other mode opens the first British stage;
    /// the car is then found by its Player tag.
    /// </summary>
    private static GameObject Etapa(string modo, string control = "Botones_0")
    {
        PlayerPrefs.SetString("Control", control);
        VariablesGlobales.modo_juego = modo;
        VariablesGlobales.coche_seleccionado = 0;
        Abrir(modo == "RALLY_DRIFT" ? "CIRCUITO_DRIFT_0" : "RALLY_0_ETAPA_1_GRAN_BRETANA");
        return GameObject.FindGameObjectWithTag("Player");
    }

    private static WheelCollider Rueda(string nombre) { return GameObject.Find(nombre + "WheelColliderPlayer").GetComponent<WheelCollider>(); }
    /// <summary>
    /// The name order FrontRight, FrontLeft, RearRight, RearLeft is what lets Take(2) return the
    /// front wheels and Skip(2) the rear ones.
    /// </summary>
    private static WheelCollider[] Ruedas() { return new[] { "FrontRight", "FrontLeft", "RearRight", "RearLeft" }.Select(Rueda).ToArray(); }
    private static WheelCollider[] Delanteras() { return Ruedas().Take(2).ToArray(); }
    private static WheelCollider[] Traseras() { return Ruedas().Skip(2).ToArray(); }

    private static string MarchaEnHud(float kmh)
    {
        // InvariantCulture keeps the decimal point, so 80.01 is sent as '80.01' whatever the
        // machine's locale. The 0.05 s wait lets the HUD update before its text is read.
        Orden("speed " + kmh.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Anfitrion.Esperar(0.05f);
        return Texto("hud_marchas");
    }

    // Gears and revs.

    [Fact]
    public void LaMarchaEsLaPrimeraCuyaVelocidadMaximaNoSeSuperaConLosValoresDeRally()
    {
        // The gear is the first one whose rally top speed is not exceeded, using the 50, 80, 110,
        // 140, 170, 200 the gearbox screen shows by default. 30 is 1st, 79 is within 80 so 2nd, 81
        // passes it so 3rd, and 260, past every limit, stays in 6th.
        Etapa("RALLY_CRONO");
        Assert.Equal("1 Gear", MarchaEnHud(30));
        Assert.Equal("2 Gear", MarchaEnHud(79));
        Assert.Equal("3 Gear", MarchaEnHud(81));
        Assert.Equal("6 Gear", MarchaEnHud(260));
    }

    [Fact]
    public void LaMarchaUsaLasVelocidadesGuardadasPorLaCajaDeCambios()
    {
        // The saved limits are written before Etapa. With 60, 100, 130, 160, 190, 230, a speed of
        // 55 stays in 1st and 95 in 2nd, while 185 passes 160 but not 190, so 5th.
        float[] guardadas = { 60, 100, 130, 160, 190, 230 };
        for (int i = 0; i < 6; i++) PlayerPrefs.SetFloat("Marcha_" + (i + 1), guardadas[i]);
        Etapa("RALLY_CRONO");
        Assert.Equal("1 Gear", MarchaEnHud(55));
        Assert.Equal("2 Gear", MarchaEnHud(95));
        Assert.Equal("5 Gear", MarchaEnHud(185));
    }

    [Fact]
    public void LasVueltasVanDe1000A6000DentroDeLaBandaDeLaMarcha()
    {
        // Within a gear the revs fit a straight line from 1000 at its lower limit to 6000 at its
        // upper one. Third gear spans 80 to 110, so 95 gives 1000 + 5000 * 15 / 30 = 3500; past
        // the last gear the revs stay at exactly 6000.
        RPM rpm = Etapa("RALLY_CRONO").GetComponent<RPM>();
        MarchaEnHud(80.01f);
        Assert.Equal(1000f, rpm.GetRpm(), 5f);
        MarchaEnHud(95);
        Assert.Equal(3500f, rpm.GetRpm(), 5f);
        Assert.Equal("3 Gear", MarchaEnHud(109.99f));
        Assert.Equal(6000f, rpm.GetRpm(), 5f);
        MarchaEnHud(260);
        Assert.Equal(6000f, rpm.GetRpm());
    }

    // What each scheme's buttons do.

    [Fact]
    public void Botones0AceleraFrenaYGiraConSusBotones()
    {
        // With Botones_0 there is no torque until a button is held. The throttle drives all four
        // wheels without braking, and the brake cuts drive and brakes all four. Left and right
        // turn only the front wheels, negative to the left.
        Etapa("RALLY_CRONO");
        Anfitrion.Esperar(0.1f);
        Assert.All(Ruedas(), r => Assert.Equal(0, r.motorTorque));
        Orden("hold boton_acelerador 0.2");
        Assert.All(Ruedas(), r => { Assert.True(r.motorTorque > 0); Assert.Equal(0, r.brakeTorque); });
        Orden("hold boton_frenar 0.2");
        Assert.All(Ruedas(), r => { Assert.Equal(0, r.motorTorque); Assert.True(r.brakeTorque > 0); });
        Orden("hold boton_izquierda 0.2");
        Assert.All(Delanteras(), r => Assert.True(r.steerAngle < 0));
        Orden("hold boton_derecha 0.2");
        Assert.All(Delanteras(), r => Assert.True(r.steerAngle > 0));
        Assert.All(Traseras(), r => Assert.Equal(0, r.steerAngle));
    }

    [Fact]
    public void Botones1AceleraSinTocarYFrenaConLaFranjaInferior()
    {
        // Botones_1 drives all four wheels with no input at all; holding the lower strip swaps
        // that drive for braking.
        Etapa("RALLY_CRONO", "Botones_1");
        Anfitrion.Esperar(0.1f);
        Assert.All(Ruedas(), r => Assert.True(r.motorTorque > 0));
        Orden("hold boton_mitad_inferior 0.2");
        Assert.All(Ruedas(), r => { Assert.Equal(0, r.motorTorque); Assert.True(r.brakeTorque > 0); });
    }

    [Fact]
    public void VolanteGiraConLasMitadesIzquierdaYDerecha()
    {
        // The Volante scheme steers by holding the left or right half of the screen.
        Etapa("RALLY_CRONO", "Volante");
        Orden("hold boton_mitad_izquierda 0.2");
        Assert.All(Delanteras(), r => Assert.True(r.steerAngle < 0));
        Orden("hold boton_mitad_derecha 0.2");
        Assert.All(Delanteras(), r => Assert.True(r.steerAngle > 0));
    }

    [Fact]
    public void AcelerometroGiraConLaInclinacion()
    {
        Etapa("RALLY_CRONO", "Acelerometro");
        // The accelerometer's x tilt picks the steering side: -0.5 steers left and 0.5 right. Each
        // value needs a 0.1 s wait before the wheels show it.
        Input.acceleration = new Vector3(-0.5f, 0, 0);
        Anfitrion.Esperar(0.1f);
        Assert.All(Delanteras(), r => Assert.True(r.steerAngle < 0));
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Anfitrion.Esperar(0.1f);
        Assert.All(Delanteras(), r => Assert.True(r.steerAngle > 0));
    }

    // Handbrake and throttle cut.

    [Fact]
    public void FrenoDeManoFrenaLasTraserasEnDrifting()
    {
        // In drift mode the handbrake reports itself on and brakes the rear wheels only.
        ControlCochePlayer control = Etapa("RALLY_DRIFT").GetComponent<ControlCochePlayer>();
        Orden("hold ControlFRENO_MANO 0.2");
        Assert.True(control.GetFrenoDeManoActivado());
        Assert.All(Traseras(), r => Assert.True(r.brakeTorque > 0));
        Assert.All(Delanteras(), r => Assert.Equal(0, r.brakeTorque));
    }

    [Fact]
    public void FrenoDeManoDeshabilitadoEnPruebaCronometrada()
    {
        // In a time trial the same hold leaves the handbrake off and no wheel braking.
        ControlCochePlayer control = Etapa("RALLY_CRONO").GetComponent<ControlCochePlayer>();
        Orden("hold ControlFRENO_MANO 0.2");
        Assert.False(control.GetFrenoDeManoActivado());
        Assert.All(Ruedas(), r => Assert.Equal(0, r.brakeTorque));
    }

    [Fact]
    public void SinParMotorPasadaLaUltimaMarchaNiConElControlDeshabilitado()
    {
        // Botones_1 is used so that torque needs no held button. At 210 km/h, past the last gear's
        // 200, drive is cut, and at 100 it returns. With the control component disabled, torque
        // drops to zero.
        ControlCochePlayer control = Etapa("RALLY_CRONO", "Botones_1").GetComponent<ControlCochePlayer>();
        Orden("speed 210");
        Anfitrion.Esperar(0.1f);
        Assert.All(Ruedas(), r => Assert.Equal(0, r.motorTorque));
        Orden("speed 100");
        Anfitrion.Esperar(0.1f);
        Assert.All(Ruedas(), r => Assert.True(r.motorTorque > 0));
        control.enabled = false;
        Anfitrion.Esperar(0.1f);
        Assert.All(Ruedas(), r => Assert.Equal(0, r.motorTorque));
    }

    // Friction curves per surface and while drifting.

    private static void Suelo(string tag)
    {
        // Retags the object under the front right wheel's contact, then waits so the car can pick
        // up the new surface.
        Rueda("FrontRight").contacto.collider.gameObject.tag = tag;
        Anfitrion.Esperar(0.1f);
    }

    [Fact]
    public void LaSuperficieDelSueloPoneSuCurvaEnLasCuatroRuedas()
    {
        ParametrosCoche parametros = Etapa("RALLY_CRONO").GetComponent<ParametrosCoche>();
        CurvaDeFriccion tierra = parametros.curva_tierra, asfalto = parametros.curva_asfalto;
        // The two curves must differ, or the per-surface asserts could not tell asphalt from dirt;
        // BaseTierra gets the dirt curve like Tierra.
        Assert.NotEqual(tierra.sideways_friction_stiffness_factor, asfalto.sideways_friction_stiffness_factor);
        foreach (string tag in new[] { "Tierra", "Asfalto", "BaseTierra" })
        {
            Suelo(tag);
            CurvaDeFriccion c = tag == "Asfalto" ? asfalto : tierra;
            Assert.All(Ruedas(), r =>
            {
                Assert.Equal(c.forward_friction_stiffness_factor, r.forwardFriction.stiffness);
                Assert.Equal(c.sideways_friction_stiffness_factor, r.sidewaysFriction.stiffness);
            });
        }
        // Two direct calls, one with a tag the loop never used and one with null, leave the
        // sideways stiffness at the dirt value the loop ended on.
        parametros.EstablecerParametrosWheelColliders("Hierba", true);
        parametros.EstablecerParametrosWheelColliders(null, false);
        Assert.All(Ruedas(), r => Assert.Equal(tierra.sideways_friction_stiffness_factor, r.sidewaysFriction.stiffness));
        // With a front wheel in the air there is no surface to read: the wheels keep theirs.
        Rueda("FrontLeft").en_suelo = false;
        Suelo("Asfalto");
        Assert.All(Ruedas(), r => Assert.Equal(tierra.sideways_friction_stiffness_factor, r.sidewaysFriction.stiffness));
    }

    [Fact]
    public void DerrapandoLasTraserasPierdenAgarreLateralPorElFactorDeDrifting()
    {
        ParametrosCoche parametros = Etapa("RALLY_DRIFT").GetComponent<ParametrosCoche>();
        // Dirt is set first, so the expected sideways stiffness is the dirt curve's.
        Suelo("Tierra");
        float lateral = parametros.curva_tierra.sideways_friction_stiffness_factor;
        // During the throttle-plus-handbrake slide, the rear sideways stiffness is the dirt value
        // times GetFactorDrifting, while the fronts keep theirs. 0.1 s after the hold, the rears
        // are back to the plain value.
        Orden("slip 0.6");
        Orden("hold boton_acelerador+ControlFRENO_MANO 0.5");
        Assert.All(Delanteras(), r => Assert.Equal(lateral, r.sidewaysFriction.stiffness));
        Assert.All(Traseras(), r => Assert.Equal(lateral * parametros.GetFactorDrifting(), r.sidewaysFriction.stiffness));
        Anfitrion.Esperar(0.1f);
        Assert.All(Traseras(), r => Assert.Equal(lateral, r.sidewaysFriction.stiffness));
    }

    // The torque cut after a drift.

    [Fact]
    public void SalidaDeDriftingReduceElParALaMitadYLoDevuelveUnaSolaVez()
    {
        ParametrosCoche parametros = Etapa("RALLY_DRIFT").GetComponent<ParametrosCoche>();
        float par = parametros.GetEngineTorque();
        // Trace from the first call at 0 s: torque halves at once. A second call at 0.5 s neither
        // halves it again to par / 4 nor restarts the wait: at 1.4 s it is still half, and at 1.6
        // s, only 1.1 s after the second call, it is full. At 2.6 s it is still par, not doubled,
        // so the torque is given back once.
        parametros.StartCoroutine(parametros.SetEngineTorqueSalidaDrifting(1.5f));
        Assert.Equal(par / 2, parametros.GetEngineTorque());
        Anfitrion.Esperar(0.5f);
        parametros.StartCoroutine(parametros.SetEngineTorqueSalidaDrifting(1.5f));
        Assert.Equal(par / 2, parametros.GetEngineTorque());
        Anfitrion.Esperar(0.9f);
        Assert.Equal(par / 2, parametros.GetEngineTorque());
        Anfitrion.Esperar(0.2f);
        Assert.Equal(par, parametros.GetEngineTorque());
        Anfitrion.Esperar(1);
        Assert.Equal(par, parametros.GetEngineTorque());
    }

    // Wrong way on the waypoints.

    private static ConexionPuntoMuro Punto(float x, float z, ConexionPuntoMuro next)
    {
        // Each point is a live scene object linked to the next, so building the chain is enough
        // for the car's wrong-way check to find it.
        ConexionPuntoMuro p = new GameObject("Punto").AddComponent<ConexionPuntoMuro>();
        p.transform.position = new Vector3(x, 0, z);
        p.next = next;
        return p;
    }

    [Fact]
    public void SentidoContrarioEsIrEnContraDelTramoDelWaypointMasCercano()
    {
        GameObject coche = Etapa("RALLY_CRONO");
        ControlSentidoVehiculo sentido = coche.GetComponent<ControlSentidoVehiculo>();
        // The car sits at (100, 0, 10) heading -z; with no waypoints yet, it is not going the
        // wrong way.
        coche.transform.position = new Vector3(100, 0, 10);
        coche.rigidbody.velocity = new Vector3(0, 0, -20);
        Assert.False(sentido.GetCocheSentidoContrario());
        // A (0,0) -> B (100,0) -> C (100,100): near B the track runs along +z.
        Punto(0, 0, Punto(100, 0, Punto(100, 100, null)));
        // The nearest point is B, whose segment to C runs +z. Moving -z is therefore wrong-way,
        // moving +z is not, and standing still is not either.
        Assert.True(sentido.GetCocheSentidoContrario());
        coche.rigidbody.velocity = new Vector3(0, 0, 20);
        Assert.False(sentido.GetCocheSentidoContrario());
        coche.rigidbody.velocity = Vector3.zero;
        Assert.False(sentido.GetCocheSentidoContrario());
    }

    // Car materials: the chosen design on the body and wings.

    private static GameObject Pieza(string nombre, Transform padre)
    {
        // A bare child part with a MeshRenderer, the component whose material the test reads.
        GameObject g = new GameObject(nombre);
        g.transform.parent = padre;
        g.AddComponent<MeshRenderer>();
        return g;
    }

    [Fact]
    public void MaterialesDelCocheElegidoEnCarroceriaYAlerones()
    {
        VariablesGlobales.coche_seleccionado = 2;
        GameObject coche = new GameObject("Coche_Rally");
        // The car stays inactive while its fields are filled. Unity defers Awake and OnEnable of a
        // component added to an inactive object until SetActive(true), so they run with the parts
        // and materials already assigned.
        coche.SetActive(false);
        MaterialesCoche materiales = coche.AddComponent<MaterialesCoche>();
        materiales.carroceria = Pieza("carroceria", coche.transform);
        materiales.aleron_delantero = Pieza("aleron_delantero", coche.transform);
        materiales.aleron_trasero = Pieza("aleron_trasero", coche.transform);
        materiales.array_materiales = Enumerable.Range(0, 4).Select(i => new Material { name = "diseno_" + i }).ToArray();
        coche.SetActive(true);
        // Selected car 2 must put material 2 of the four on the body and on both wings.
        foreach (GameObject pieza in new[] { materiales.carroceria, materiales.aleron_delantero, materiales.aleron_trasero })
            Assert.Same(materiales.array_materiales[2], pieza.renderer.material);
    }
}
