using System.Linq;
using UnityEngine;
using Xunit;

public class ArranqueTests : Juego
{
    // The README's sample, as the start reads it: a time trial from the first scene to its result,
    // uploaded and listed. No script may log an error on the way.
    [Fact]
    public void LaMuestraDelReadmeLlegaAlResultadoYAlRankingSinErrores()
    {
        using (new ServidorRanking())
        {
            string[] muestra = System.IO.File.ReadAllLines(System.IO.Path.Combine(Raiz(), "README.md"))
                .SkipWhile(l => l.Trim() != "wait 4").TakeWhile(l => l.StartsWith("    ")).Select(l => l.Trim()).ToArray();
            string salida = string.Concat(muestra.Select(Orden));
            Assert.Contains("scene: ESCENA_RESULTADO_PRUEBA_CRONOMETRADA", salida);
            Assert.Matches(@"guitext_valor_tiempo_crono: \d\d:\d\d:\d\d", salida);
            Assert.EndsWith("label: Lancer 250", salida.Split("buttons:")[^2].Trim());
            Assert.Empty(MotorJuego.Errores);
        }
    }
}
