/*
 * Checks the Colorful helper library's utilities, reading the colour space from the stub's
 * settable QualitySettings.
 */
using Colorful;
using UnityEngine;
using Xunit;

// Job 15.
public class ColorfulTests
{
    private class Ajustes
    {
        [Min(-1f)]
        public float _valor = 0f;
    }

    [Fact]
    public void LasHerramientasDeColorfulFuncionan()
    {
        Assert.Equal(0.5f, CLib.Frac(2.5f));
        Assert.True(CLib.Approximately(1f, 1.00005f));
        QualitySettings.activeColorSpace = ColorSpace.Linear;
        Assert.True(CLib.IsLinearColorSpace());
        QualitySettings.activeColorSpace = ColorSpace.Gamma;
        Assert.False(CLib.IsLinearColorSpace());
        Assert.Equal(-1f, ((MinAttribute)typeof(Ajustes).GetField("_valor").GetCustomAttributes(typeof(MinAttribute), false)[0]).Min);
    }

    [Fact]
    public void FracYApproximatelyEnSusBordes()
    {
        // Frac gives x minus its floor: -1.25 - (-2) = 0.75, not -0.25.
        Assert.Equal(0.75f, CLib.Frac(-1.25f));
        // A difference equal to the tolerance, 0.5, is expected to fail, while 0.4 passes.
        Assert.False(CLib.Approximately(1f, 1.5f, 0.5f));
        Assert.True(CLib.Approximately(1f, 1.4f, 0.5f));
    }
}
