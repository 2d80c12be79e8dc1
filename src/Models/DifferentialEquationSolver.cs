/*
 * Solves an ordinary differential equation with the step scheme chosen by the method Id. Only fx,
 * a, b, y0 and n are used. The same point list serves both the result table and the plot.
 */
using System.Windows.Controls;
using System.Windows;
using MathRocks.ViewModels;
using NumericalMethods.Differential;
using NumericalMethods;

namespace MathRocks.Models
{
    public class DifferentialEquationSolver : Solver
    {
        IResult result;

        public DifferentialEquationSolver(Method method) : base(method) { }

        public override void Solve(string fx, string fx1, double a, double b, double c, double d, double e, int n, double y0)
        {
            switch (_method.Id)
            {
                case "RK4": result = new RungeKutta4(fx, a, b, y0, n); break;
                case "EulerSmpl": result = new EulerSimple(fx, a, b, y0, n); break;
                case "EulerMdfd": result = new EulerModified(fx, a, b, y0, n); break;
                case "EulerCorr": result = new EulerCorrected(fx, a, b, y0, n); break;
                // An unknown Id falls back to the fourth-order Runge-Kutta scheme.
                default: result = new RungeKutta4(fx, a, b, y0, n); break;
            }

            _points = result.GetResult();

            _plotPoints = _points;
        }
    }
}
