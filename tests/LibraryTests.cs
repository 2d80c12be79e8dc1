/*
 * Tests the numerical library directly, without the phone host. It covers polynomial roots,
 * iterative root finders, ODE steppers, quadrature rules, linear solvers, densities, particle
 * swarm optimisation and the formula evaluator. Expected values are worked by hand so the rules
 * can be told apart, and every comparison uses a tolerance or a number of decimal places rather
 * than exact equality.
 */
using System;
using System.Linq;
using System.Numerics;
using NumericalMethods;
using NumericalMethods.Differential;
using NumericalMethods.Distributions;
using NumericalMethods.Equations;
using NumericalMethods.Integration;
using NumericalMethods.LinearSystems;
using Wp7NumericalMethodsLibrary.Optimization;
using Xunit;

namespace MathRocks.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Roots may come back in any order. The counts must match, and each expected root must lie
        /// within 1e-9 of some returned root.
        /// </summary>
        private static void AssertRoots(Complex[] expected, Complex[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            foreach (var root in expected)
            {
                Assert.Contains(actual, r => (r - root).Magnitude < 1e-9);
            }
        }

        [Fact]
        public void PolynomialsGiveEveryRoot()
        {
            Complex i = Complex.ImaginaryOne;
            // x^2 - 2x + 5 has discriminant 4 - 20 = -16, giving 1 ± 2i.
            AssertRoots(new Complex[] { 1 + 2 * i, 1 - 2 * i }, EquationSolver.SolveQuadraticEquation(1, -2, 5).ToArray());
            // 2x^3 - 12x^2 + 22x - 12 = 2(x - 1)(x - 2)(x - 3), so a leading coefficient other
            // than 1 is exercised.
            AssertRoots(new Complex[] { 1, 2, 3 }, EquationSolver.SolveCubicEquation(2, -12, 22, -12).ToArray());
            // x^3 - x^2 + x - 1 = (x - 1)(x^2 + 1), a real root with a complex pair.
            AssertRoots(new Complex[] { 1, i, -i }, EquationSolver.SolveCubicEquation(1, -1, 1, -1).ToArray());
            // Three coefficients give x^4 + 3x^2 - 4 = (x^2 - 1)(x^2 + 4).
            AssertRoots(new Complex[] { 1, -1, 2 * i, -2 * i }, EquationSolver.SolveBiQuadraticEquation(1, 3, -4).ToArray());
            // (x - 1)(x + 2)(x^2 + 2x + 5) = x^4 + 3x^3 + 5x^2 + x - 10
            AssertRoots(new Complex[] { 1, -2, -1 + 2 * i, -1 - 2 * i }, EquationSolver.SolveQuarticEquation(1, 3, 5, 1, -10).ToArray());
        }

        [Fact]
        public void IterativeMethodsFindSqrt2()
        {
            double root = Math.Sqrt(2);
            // Bisection starts from [0, 2], where x^2 - 2 changes sign. Each result is checked to
            // 6 places against a 1e-8 tolerance.
            Assert.Equal(root, EquationSolver.Bisection("x^2 - 2", 0, 2, 1e-8), 6);
            Assert.Equal(root, EquationSolver.Secant("x^2 - 2", 1, 2, 1e-8), 6);
            Assert.Equal(root, EquationSolver.Newton("x^2 - 2", "2*x", 1, 1e-8), 6);
            // (x + 2/x) / 2 is Newton's step for x^2 - 2, so plain iteration converges from 1.
            Assert.Equal(root, EquationSolver.SimpleIterations("(x + 2/x) / 2", 1, 1e-8), 6);
            // x = 2 / x cycles under plain iteration; Wegstein still converges.
            Assert.Equal(root, EquationSolver.Wegstein("2/x", 1, 1.2, 1e-8), 6);
        }

        [Fact]
        public void OdeMethodsSolveExponentialGrowth()
        {
            Func<IResult, double> last = r => r.GetResult().Last().Y;
            // y' = y with y(0) = 1 over [0, 1] in 10 steps gives 11 points including the start,
            // with h = 0.1 and a last value near e.
            var rk4 = new RungeKutta4("y", 0, 1, 1, 10).GetResult();
            Assert.Equal(11, rk4.Count);
            Assert.Equal(1, rk4.Last().X, 9);
            Assert.Equal(Math.E, rk4.Last().Y, 5);
            // One step multiplies y by 1 + h for Euler and by 1 + h + h^2/2 for the second-order methods.
            Assert.Equal(Math.Pow(1.1, 10), last(new EulerSimple("y", 0, 1, 1, 10)), 9);
            // With h = 0.1, 1 + 0.1 + 0.01 / 2 = 1.105.
            Assert.Equal(Math.Pow(1.105, 10), last(new EulerModified("y", 0, 1, 1, 10)), 9);
            Assert.Equal(Math.Pow(1.105, 10), last(new EulerCorrected("y", 0, 1, 1, 10)), 9);
        }

        [Fact]
        public void IntegralsOfXSquared()
        {
            // On [0, 1] with 4 intervals the rules give distinct exact values.
            Assert.Equal(1.0 / 3, Integrals.Simpson("x^2", 0, 1, 4), 12);
            // With h = 0.25, the values of x^2 at 0, 0.25, 0.5, 0.75 and 1 are 0, 1, 4, 9 and 16
            // sixteenths. Left rectangles give 0.25 * 14/16 = 14/64, right rectangles 30/64, and
            // the trapezium their mean, 22/64. Simpson is exact for a quadratic.
            Assert.Equal(22.0 / 64, Integrals.Trapezium("x^2", 0, 1, 4), 12);
            Assert.Equal(14.0 / 64, Integrals.RectanglesLeft("x^2", 0, 1, 4), 12);
            // The midpoints 1/8, 3/8, 5/8 and 7/8 square to 1, 9, 25 and 49 sixty-fourths, and
            // 0.25 * 84/64 = 21/64.
            Assert.Equal(21.0 / 64, Integrals.RectanglesCenter("x^2", 0, 1, 4), 12);
            Assert.Equal(30.0 / 64, Integrals.RectanglesRight("x^2", 0, 1, 4), 12);
            // Monte Carlo is random, so only a range around 1/3 is checked.
            Assert.InRange(Integrals.MonteCarlo("x^2", 0, 1, 10000), 0.3, 0.37);
        }

        [Fact]
        public void LinearMethodsSolveOneSystem()
        {
            // The solution (2, 4, 3) checks row by row: 8 - 4 + 3 = 7, 8 - 32 + 3 = -21, -4 + 4 +
            // 15 = 15. Each diagonal outweighs the rest of its row (4 > 2, 8 > 5, 5 > 3), which is
            // enough for Gauss-Seidel to converge.
            var A = new double[,] { { 4, -1, 1 }, { 4, -8, 1 }, { -2, 1, 5 } };
            var b = new double[] { 7, -21, 15 };
            var expected = new double[] { 2, 4, 3 };
            foreach (var x in new[]
            {
                LinearEquationsSolver.Gaussian(3, A, b),
                LinearEquationsSolver.GaussJordan(3, A, b),
                LinearEquationsSolver.GaussSeidel(3, A, b, 1e-10),
            })
            {
                Assert.Equal(expected, x.Select(v => Math.Round(v, 6)));
            }
            // All three calls run before any assertion and share A and b, so these first entries
            // must still hold their original values.
            Assert.Equal(4, A[0, 0]);
            Assert.Equal(7, b[0]);
        }

        [Fact]
        public void DensitiesAtXEqualsOne()
        {
            // Points at x = 0, 1, 2; index 1 is x = 1.
            Func<DistributionResult, double> at1 = r => r.Points[1].Y;
            double normalPeak = 1 / Math.Sqrt(2 * Math.PI);
            // With mean 1 and sigma 1, the normal density at x = 1 is its peak, 1/sqrt(2π).
            Assert.Equal(normalPeak, at1(Distributions.Gaussian(0, 2, 2, 1, 1)), 9);
            var logNormal = Distributions.LogNormal(0, 2, 2, 0, 1);
            // With mu 0 and sigma 1, ln 1 = 0 gives 1/sqrt(2π) at x = 1. At x = 0 the value is 0.
            Assert.Equal(normalPeak, at1(logNormal), 9);
            Assert.Equal(0, logNormal.Points[0].Y);
            // 2e^(-2·1) is the density with rate 2 at x = 1.
            Assert.Equal(2 * Math.Exp(-2), at1(Distributions.ExponentialPDF(0, 2, 2, 2)), 9);
            // With 3 degrees of freedom, x^(1/2) e^(-x/2) / (2^(3/2) Γ(3/2)) at x = 1 is e^(-1/2)
            // / sqrt(2π), since Γ(3/2) = sqrt(π)/2.
            Assert.Equal(Math.Exp(-0.5) / Math.Sqrt(2 * Math.PI), at1(Distributions.ChiSquare(0, 2, 2, 3)), 9);
            // A Cauchy density with scale 1 takes 1/π at its location.
            Assert.Equal(1 / Math.PI, at1(Distributions.CauchyLorentz(0, 2, 2, 1, 1)), 9);
            // Shape 2 and scale 1 give 2 · 1 · e^(-1) at x = 1.
            Assert.Equal(2 / Math.E, at1(Distributions.Weibull(0, 2, 2, 2, 1)), 9);
        }

        [Fact]
        public void SwarmFindsParabolaMinimum()
        {
            // The result is text such as "x = 2; f(x) = 1". Each half is split at '=' to read its
            // number, and the minimum of (x - 2)^2 + 1 is x = 2 with value 1.
            var parts = ParticleSwarmOptimization.Solve("(x - 2)^2 + 1", -10, 10, 100, 20).Split(';');
            Assert.Equal(2, double.Parse(parts[0].Split('=')[1]), 3);
            Assert.Equal(1, double.Parse(parts[1].Split('=')[1]), 3);
        }

        [Fact]
        public void FunctionEvaluatesFormulasAndRejectsText()
        {
            // With x = 3 and y = 1, this is 9 + sin 3 - 2.
            Assert.Equal(9 + Math.Sin(3) - 2, Helpers.Function("x^2 + Sin(x) - 2*y", 3, 1), 12);
            // Malformed text must throw, and any exception type passes.
            Assert.ThrowsAny<Exception>(() => Helpers.Function("2 +* x", 1));
        }
    }
}
