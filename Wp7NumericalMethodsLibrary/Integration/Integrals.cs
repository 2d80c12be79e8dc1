using System;

namespace NumericalMethods.Integration
{
    /// <summary>
    /// Quadrature rules for the integral of f(x) over [a, b] with n subintervals (or n samples).
    /// </summary>
    public static class Integrals
    {
        /// <summary>
        /// Composite Simpson's rule; an odd n is raised to the next even number.
        /// </summary>
        public static double Simpson(string fx, double a, double b, int n)
        {
            if (n % 2 == 1)
            {
                n++;
            }
            double h = (b - a) / n, sum = F(fx, a) + F(fx, b);
            for (int i = 1; i < n; i++)
            {
                sum += (i % 2 == 1 ? 4 : 2) * F(fx, a + i * h);
            }
            return sum * h / 3;
        }

        public static double Trapezium(string fx, double a, double b, int n)
        {
            double h = (b - a) / n, sum = (F(fx, a) + F(fx, b)) / 2;
            for (int i = 1; i < n; i++)
            {
                sum += F(fx, a + i * h);
            }
            return sum * h;
        }

        public static double RectanglesLeft(string fx, double a, double b, int n)
        {
            return Rectangles(fx, a, b, n, 0);
        }

        public static double RectanglesCenter(string fx, double a, double b, int n)
        {
            return Rectangles(fx, a, b, n, 0.5);
        }

        public static double RectanglesRight(string fx, double a, double b, int n)
        {
            return Rectangles(fx, a, b, n, 1);
        }

        /// <summary>
        /// (b - a) times the mean of f at n uniformly random points.
        /// </summary>
        public static double MonteCarlo(string fx, double a, double b, int n)
        {
            double sum = 0;
            for (int i = 0; i < n; i++)
            {
                sum += F(fx, a + (b - a) * Random.Shared.NextDouble());
            }
            return (b - a) * sum / n;
        }

        // Each rectangle's height is f at the point "offset" of the way across it.
        private static double Rectangles(string fx, double a, double b, int n, double offset)
        {
            double h = (b - a) / n, sum = 0;
            for (int i = 0; i < n; i++)
            {
                sum += F(fx, a + (i + offset) * h);
            }
            return sum * h;
        }

        private static double F(string fx, double x)
        {
            return Helpers.Function(fx, x);
        }
    }
}
