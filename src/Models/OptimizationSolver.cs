/*
 * Runs particle swarm optimization for the Swarm method and reports only a text result, with
 * plotting turned off and the result marked as single-valued.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using MathRocks.ViewModels;
using Wp7NumericalMethodsLibrary.Optimization;

namespace MathRocks.Models
{
    public class OptimizationSolver : Solver
    {
        public OptimizationSolver(Method method)
            : base(method)
        {
        }

        public override bool IsPlotEnabled()
        {
            return false;
        }

        public override bool SingleValueResult()
        {
            return true;
        }

        public override void Solve(string fx, string fx1, double a, double b, double c, double d, double e, int n, double y0)
        {
            switch (_method.Id)
            {
                case "Swarm":
                    // c is truncated toward zero to an int before it is passed as the last
                    // argument.
                    _resultString =
                      ParticleSwarmOptimization.Solve(fx, a, b, n, (int)c);
                    break;
                default:
                    // Any other Id yields the fixed text "No result.".
                    _resultString = "No result.";
                    break;
            }
        }
    }
}
