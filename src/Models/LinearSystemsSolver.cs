/*
 * Solves a square linear system typed as text, using the method chosen by Id. Each unknown is
 * returned as a labelled point, and plotting is turned off.
 */
using System;
using System.Linq;
using MathRocks.ViewModels;
using MathRocks.Resources;
using NumericalMethods.LinearSystems;
using NumericalMethods;
using System.Collections.Generic;

namespace MathRocks.Models
{
    public class LinearSystemsSolver : Solver
    {
        public LinearSystemsSolver(Method method) : base(method) { }

        public override bool IsPlotEnabled()
        {
            return false;
        }

        public override void Solve(string fx, string fx1, double a, double b, double c, double d, double e, int n, double y0)
        {
            // Commas separate rows, so numbers within a row use spaces, ";" or "~"; e.g. "2 1,1 3"
            // gives rows [2,1] and [1,3] and a 2×2 matrix.
            var list = fx.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries).ToList();

            var length = list.Count;

            var A = new double[length, length];
            double[] solutions = new double[length];
            double[] xn = new double[length];

            for (int i = 0; i < length; i++)
            {
                var element = list[i].Split(new[] { ",", " ", ";","~" }, StringSplitOptions.RemoveEmptyEntries);

                var newList = element.Select(v => double.Parse(v)).ToList();

                // Only the first length numbers of a row are read; a row with fewer numbers throws
                // when indexed.
                for (int j = 0; j < length; j++)
                {
                    A[i, j] = newList[j];
                }

            }

            // fx1 holds the right-hand side as comma-separated values, e.g. "5,10".
            var sols = fx1.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            solutions = sols.Select(v => double.Parse(v)).ToArray();

            // Any other Id leaves xn as the zero array created above, so every unknown reads 0.
            switch (_method.Id)
            {
                case "Gauss":
                    xn = LinearEquationsSolver.Gaussian(length, A, solutions);
                    break;
                case "GaussJ":
                    xn = LinearEquationsSolver.GaussJordan(length, A, solutions);
                    break;
                case "GaussS":
                    xn = LinearEquationsSolver.GaussSeidel(length, A, solutions, 0.0001);
                    break;
            }

            _points = new List<PointXY>();
            // Labels start at 1, e.g. the result [1, 3] becomes x1=1 and x2=3; Y stays NaN because
            // only X carries the value.
            for (int i = 1; i <= xn.Count(); i++)
            {
                _points.Add(new PointXY()
                {
                    Label = "x" + i,
                    X = xn[i - 1],
                    Y = double.NaN,
                });
            }

            _plotPoints = _points;
        }
    }
}
