/*
 * Finds equation roots with the chosen method and, when the method defines fx, a and b, samples fx
 * across [a, b] for plotting. The polynomial methods return complex roots from their coefficients.
 * The iterative methods return one real root wrapped as a Complex with a zero imaginary part.
 * Roots become _points and samples become _plotPoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using MathRocks.ViewModels;
using NumericalMethods;
using NumericalMethods.Equations;
using System.Numerics;

namespace MathRocks.Models
{
    public class EquationsSolver : Solver
    {
        private IEnumerable<Complex> values;

        public EquationsSolver(Method method)
            : base(method)
        {
        }

        /// <summary>
        /// Plotting needs parameters named fx, a and b in the method definition; if any one is
        /// missing, plotting is off.
        /// </summary>
        public override bool IsPlotEnabled()
        {
            var f = _method.Parameters.Where(p => p.Name == "fx").FirstOrDefault();
            var a = _method.Parameters.Where(p => p.Name == "a").FirstOrDefault();
            var b = _method.Parameters.Where(p => p.Name == "b").FirstOrDefault();

            return (f != null && a != null && b != null);
        }

        public override void Solve(string fx, string fx1, double a, double b, double c, double d, double e, int n, double y0)
        {
            // Starts empty so that an unrecognised Id yields no roots instead of null.
            IEnumerable<Complex> values = new List<Complex>();

            switch (_method.Id)
            {
                case "Quadratic":
                    values = EquationSolver.SolveQuadraticEquation(a, b, c);
                    break;
                case "Cubic":
                    values = EquationSolver.SolveCubicEquation(a, b, c, d);
                    break;
                case "Biquadratic":
                    values = EquationSolver.SolveBiQuadraticEquation(a, b, c);
                    break;
                case "Quartic":
                    values = EquationSolver.SolveQuarticEquation(a, b, c, d, e);
                    break;
                // Bisection uses a tolerance of 1e-06, and the other iterative methods below use
                // 1e-05.
                case "Bisection":
                    values = new List<Complex>
                        {
                            new Complex(EquationSolver.Bisection(fx, a, b, 1e-06), 0)
                        };
                    break;
                case "Secant":
                    values = new List<Complex>
                        {
                            new Complex(EquationSolver.Secant(fx, a, b, 1e-05), 0)
                        };
                    break;
                case "Newton":
                    values = new List<Complex>
                        {
                            new Complex(EquationSolver.Newton(fx, fx1, a, 1e-05), 0)
                        };
                    break;
                // SimplIt and Weisstein get fx1, not fx, as their expression.
                case "SimplIt":
                    values = new List<Complex>
                        {
                            new Complex(EquationSolver.SimpleIterations(fx1, a, 1e-05), 0)
                        };
                    break;
                case "Weisstein":
                    values = new List<Complex>
                        {
                            new Complex(EquationSolver.Wegstein(fx1, a, b, 1e-05), 0)
                        };
                    break;
            }

            _points = values.Select(p => new PointXY { Complex = p }).ToList();

            List<PointXY> plotPoints = new List<PointXY>();
            if (IsPlotEnabled() == true)
            {
                // 100 segments give 101 samples, both ends included. For a=0 and b=2, delta is
                // 0.02 and x runs 0, 0.02, …, 2. X is rounded to three decimals, but Y is
                // evaluated at the unrounded x. If b < a, delta is negative and the samples run
                // downward.
                int segments = 100;
                var delta = (b - a) / segments;
                for (int i = 0; i < segments + 1; i++)
                {
                    var x = a + delta * i;
                    plotPoints.Add(new PointXY { X = Math.Round(x, 3), Y = Helpers.Function(fx, x, 0) });
                }
            }

            // When plotting is off, the plot points are an empty list, never null.
            _plotPoints = plotPoints;
        }
    }
}
