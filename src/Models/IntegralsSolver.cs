/*
 * Computes a definite integral of fx over a to b with the rule chosen by the method Id and builds
 * points of fx for the chart; of Solve's parameters, only fx, a, b and n are used.
 */
namespace MathRocks.Models
{
    using System.Collections.Generic;
    using MathRocks.ViewModels;
    using NumericalMethods.Integration;
    using System;
    using NumericalMethods;

    public class IntegralsSolver : Solver
    {
        public IntegralsSolver(Method method)
            : base(method)
        {
        }

        public override bool SingleValueResult()
        {
            return true;
        }

        public override void Solve(string fx, string fx1, double a, double b, double c, double d, double e, int n, double y0)
        {
            switch (_method.Id)
            {
                // Simpson and trapezium use the n entered by the user, while the rectangle rules
                // and Monte Carlo always use a fixed 1000.
                case "Simpson":
                    _result = Integrals.Simpson(fx, a, b, n);
                    break;
                case "Trapezoidal":
                    _result = Integrals.Trapezium(fx, a, b, n);
                    break;
                case "RectL":
                    _result = Integrals.RectanglesLeft(fx, a, b, 1000);
                    break;
                case "RectC":
                    _result = Integrals.RectanglesCenter(fx, a, b, 1000);
                    break;
                case "RectR":
                    _result = Integrals.RectanglesRight(fx, a, b, 1000);
                    break;
                case "MCarlo":
                    _result = Integrals.MonteCarlo(fx, a, b, 1000);
                    break;
                default:
                    // An unknown Id gives NaN, and rounding leaves NaN unchanged.
                    _result = double.NaN;
                    break;
            }
            _result = Math.Round(_result, 6);
            var plotPoints = new List<PointXY>();
            // The plot uses 101 evenly spaced points including both ends: a=0 and b=1 give dx=0.01
            // and x=0, 0.01, …, 1. If a equals b, all points fall on a.
            int steps = 100;
            double dx = (b - a) / steps;
            for (int i = 0; i < steps + 1; i++)
            {
                double x = a + (dx * i);
                // Only X is rounded, to three decimals for axis labels; Y is the unrounded
                // function value.
                plotPoints.Add(new PointXY {X = Math.Round(x,3), Y = Helpers.Function(fx, x)});
            }
            _plotPoints = plotPoints;
        }
    }
}
