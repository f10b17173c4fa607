/*
 * Checks the least-squares line fit behind the standard curve: the formula string and correlation
 * it returns, and the value read back from that formula. It also covers the inputs that must be
 * refused and what happens then.
 */
using System;
using System.Collections;
using System.Drawing;
using TALVANEX.Commons;
using Xunit;

namespace TALVANEX.XH.IgE.Tests
{
    /// <summary>The line fit behind the standard curve.</summary>
    public class RuleTests
    {
        [Fact]
        public void LineFitGivesFormulaAndCorrelation()
        {
            string formula = "";
            double r = 0;
            ArrayList exact = new ArrayList { new PointF(0.5f, 2f), new PointF(1f, 3f), new PointF(2f, 5f) };
            Assert.True(DataFunctions.GetLineFormula(exact, ref formula, ref r));
            Assert.Equal("y=2x+1", formula);
            Assert.Equal(1, r, 9);
            Assert.Equal(7, DataFunctions.GetCalValueFromFormula(3, formula), 9);

            ArrayList scattered = new ArrayList { new PointF(1f, 1f), new PointF(2f, 1f), new PointF(3f, 3f), new PointF(4f, 2f) };
            Assert.True(DataFunctions.GetLineFormula(scattered, ref formula, ref r));
            // The means are x 2.5 and y 1.75, with Sxy 2.5, Sxx 5 and Syy 2.75. That gives a slope
            // of 0.5, an intercept of 0.5, and r = 2.5/√(5·2.75).
            Assert.Equal("y=0.5x+0.5", formula);
            Assert.Equal(2.5 / Math.Sqrt(5 * 2.75), r, 9);
            Assert.Equal(-0.5, DataFunctions.GetCalValueFromFormula(-2, formula), 9);
        }

        [Fact]
        public void NoLineThroughOnePointOrOneOd()
        {
            string formula = "kept";
            double r = 9;
            // A single point gives no line.
            Assert.False(DataFunctions.GetLineFormula(new ArrayList { new PointF(1f, 2f) }, ref formula, ref r));
            ArrayList oneOd = new ArrayList();
            // When every point has the same OD, Sxx is 0, so no slope exists.
            for (int i = 0; i < 9; i++) oneOd.Add(new PointF(2.5694f, i));
            Assert.False(DataFunctions.GetLineFormula(oneOd, ref formula, ref r));
            // A refused fit leaves formula unchanged.
            Assert.Equal("kept", formula);
            // An empty formula evaluates to 0.
            Assert.Equal(0, DataFunctions.GetCalValueFromFormula(1.5, ""));
        }
    }
}
