/*
 * Integrates y' = f(x, y) with the classic fourth-order Runge-Kutta step. The constructor runs
 * every step, evaluating the formula through Helpers.Function. It stores the start point and each
 * new point in a list that GetResult hands back, so a run of n steps yields n + 1 points.
 */
using System.Collections.Generic;

namespace NumericalMethods.Differential
{
    /// <summary>
    /// Classic fourth-order Runge-Kutta method for y' = f(x, y) on [a, b], y(a) = y0, in n steps.
    /// </summary>
    public class RungeKutta4 : IResult
    {
        private readonly List<PointXY> points = new List<PointXY>();

        public RungeKutta4(string fx, double a, double b, double y0, int n)
        {
            double h = (b - a) / n, y = y0;
            points.Add(new PointXY { X = a, Y = y });
            for (int i = 0; i < n; i++)
            {
                double x = a + i * h;
                double k1 = Helpers.Function(fx, x, y);
                double k2 = Helpers.Function(fx, x + h / 2, y + h / 2 * k1);
                double k3 = Helpers.Function(fx, x + h / 2, y + h / 2 * k2);
                double k4 = Helpers.Function(fx, x + h, y + h * k3);
                // Weighted slope average 1:2:2:1. For y' = y, y0 = 1, h = 0.1: k1 = 1, k2 = 1.05,
                // k3 = 1.0525, k4 = 1.10525, so y = 1 + 0.1 / 6 * 6.31025 = 1.1051708.
                y += h / 6 * (k1 + 2 * k2 + 2 * k3 + k4);
                // X comes from the step index rather than a running sum, so rounding does not
                // build up and the last X is b up to one rounding.
                points.Add(new PointXY { X = a + (i + 1) * h, Y = y });
            }
        }

        public List<PointXY> GetResult()
        {
            return points;
        }
    }
}
