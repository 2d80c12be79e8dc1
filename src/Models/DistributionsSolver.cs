/*
 * Plots the chosen probability distribution. Solve picks a generator from
 * NumericalMethods.Distributions by the method Id and stores its points as both the result and the
 * plot points.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using MathRocks.ViewModels;
using NumericalMethods.Distributions;

namespace MathRocks.Models
{
    public class DistributionsSolver : Solver
    {
        public DistributionsSolver(Method method)
            : base(method)
        {
        }

        public override void Solve(string fx, string fx1, double a, double b, double c, double d, double e, int n, double y0)
        {
            // a, b, n and c are passed to every generator, while d goes only to Normal, LNormal,
            // Lorentz and Weibull. An unrecognised Id leaves _points as it was, and that value is
            // then copied to _plotPoints.
            switch (_method.Id)
            {
                case "Normal":
                    _points =
                        Distributions.Gaussian(a, b, n, c, d).Points.ToList();
                    break;
                case "LNormal":
                    _points =
                        Distributions.LogNormal(a, b, n, c, d).Points.ToList();
                    break;
                case "Exp":
                    _points =
                        Distributions.ExponentialPDF(a, b, n, c).Points.ToList();
                    break;
                case "ChiS":
                    _points =
                        Distributions.ChiSquare(a, b, n, c).Points.ToList();
                    break;
                case "Lorentz":
                    _points =
                        Distributions.CauchyLorentz(a, b, n, c, d).Points.ToList();
                    break;
                case "Weibull":
                    _points =
                        Distributions.Weibull(a, b, n, c, d).Points.ToList();
                    break;
            }

            // The result and the plot refer to the same list instance.
            _plotPoints = _points;
        }
    }
}
