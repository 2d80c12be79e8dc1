using System.Collections.Generic;

namespace NumericalMethods.Differential
{
    /// <summary>
    /// Euler predictor-corrector (Heun) method for y' = f(x, y) on [a, b], y(a) = y0, in n steps.
    /// </summary>
    public class EulerCorrected : IResult
    {
        private readonly List<PointXY> points = new List<PointXY>();

        public EulerCorrected(string fx, double a, double b, double y0, int n)
        {
            double h = (b - a) / n, y = y0;
            points.Add(new PointXY { X = a, Y = y });
            for (int i = 0; i < n; i++)
            {
                double x = a + i * h;
                double f0 = Helpers.Function(fx, x, y);
                double predicted = y + h * f0;
                y += h / 2 * (f0 + Helpers.Function(fx, x + h, predicted));
                points.Add(new PointXY { X = a + (i + 1) * h, Y = y });
            }
        }

        public List<PointXY> GetResult()
        {
            return points;
        }
    }
}
