using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace NumericalMethods.Equations
{
    public static class EquationSolver
    {
        private const int MaxIterations = 1000;

        /// <summary>
        /// Roots of a x^2 + b x + c = 0 by the quadratic formula.
        /// </summary>
        public static IEnumerable<Complex> SolveQuadraticEquation(double a, double b, double c)
        {
            return Quadratic(a, b, c);
        }

        /// <summary>
        /// Roots of a x^3 + b x^2 + c x + d = 0 by Cardano's formula.
        /// </summary>
        public static IEnumerable<Complex> SolveCubicEquation(double a, double b, double c, double d)
        {
            // Depressed cubic t^3 + p t + q = 0 with x = t - b / (3a).
            double p = (3 * a * c - b * b) / (3 * a * a);
            double q = (2 * b * b * b - 9 * a * b * c + 27 * a * a * d) / (27 * a * a * a);
            Complex disc = Complex.Sqrt(q * q / 4 + p * p * p / 27);
            Complex w1 = -q / 2 + disc, w2 = -q / 2 - disc;
            Complex u = Complex.Pow(w1.Magnitude >= w2.Magnitude ? w1 : w2, 1.0 / 3);
            var omega = new Complex(-0.5, Math.Sqrt(3) / 2);
            var roots = new List<Complex>();
            for (int k = 0; k < 3; k++)
            {
                Complex t = u == Complex.Zero ? Complex.Zero : u - p / (3 * u);
                roots.Add(t - b / (3 * a));
                u *= omega;
            }
            return roots;
        }

        /// <summary>
        /// Roots of a x^4 + b x^2 + c = 0: x = ±sqrt(z) for each root z of a z^2 + b z + c = 0.
        /// </summary>
        public static IEnumerable<Complex> SolveBiQuadraticEquation(double a, double b, double c)
        {
            return Quadratic(a, b, c).SelectMany(z => new[] { Complex.Sqrt(z), -Complex.Sqrt(z) }).ToList();
        }

        /// <summary>
        /// Roots of a x^4 + b x^3 + c x^2 + d x + e = 0 by Ferrari's method.
        /// </summary>
        public static IEnumerable<Complex> SolveQuarticEquation(double a, double b, double c, double d, double e)
        {
            double B = b / a, C = c / a, D = d / a, E = e / a;
            // Depressed quartic y^4 + p y^2 + q y + r = 0 with x = y - B / 4.
            double p = C - 3 * B * B / 8;
            double q = D - B * C / 2 + B * B * B / 8;
            double r = E - B * D / 4 + B * B * C / 16 - 3 * B * B * B * B / 256;
            IEnumerable<Complex> ys;
            if (Math.Abs(q) < 1e-12)
            {
                ys = SolveBiQuadraticEquation(1, p, r);
            }
            else
            {
                // m from the resolvent cubic makes both sides of (y^2 + p/2 + m)^2 = 2m y^2 - q y + ... squares.
                Complex m = SolveCubicEquation(8, 8 * p, 2 * p * p - 8 * r, -q * q).OrderByDescending(z => z.Magnitude).First();
                Complex s = Complex.Sqrt(2 * m);
                ys = Quadratic(1, -s, p / 2 + m + q / (2 * s)).Concat(Quadratic(1, s, p / 2 + m - q / (2 * s)));
            }
            return ys.Select(y => y - B / 4).ToList();
        }

        public static double Bisection(string fx, double a, double b, double eps)
        {
            double fa = Helpers.Function(fx, a);
            for (int i = 0; i < MaxIterations && (b - a) / 2 > eps; i++)
            {
                double mid = (a + b) / 2, fm = Helpers.Function(fx, mid);
                if (fm == 0)
                {
                    return mid;
                }
                if (fa * fm < 0)
                {
                    b = mid;
                }
                else
                {
                    a = mid;
                    fa = fm;
                }
            }
            return (a + b) / 2;
        }

        public static double Secant(string fx, double a, double b, double eps)
        {
            double x0 = a, x1 = b, f0 = Helpers.Function(fx, x0), f1 = Helpers.Function(fx, x1);
            for (int i = 0; i < MaxIterations && Math.Abs(x1 - x0) > eps && f1 != f0; i++)
            {
                double x2 = x1 - f1 * (x1 - x0) / (f1 - f0);
                x0 = x1;
                f0 = f1;
                x1 = x2;
                f1 = Helpers.Function(fx, x1);
            }
            return x1;
        }

        /// <summary>
        /// Newton's method from a; fx1 is the derivative's formula.
        /// </summary>
        public static double Newton(string fx, string fx1, double a, double eps)
        {
            double x = a;
            for (int i = 0; i < MaxIterations; i++)
            {
                double next = x - Helpers.Function(fx, x) / Helpers.Function(fx1, x);
                bool done = Math.Abs(next - x) < eps;
                x = next;
                if (done)
                {
                    break;
                }
            }
            return x;
        }

        /// <summary>
        /// Fixed-point iteration x = phi(x) from a; fx1 is phi.
        /// </summary>
        public static double SimpleIterations(string fx1, double a, double eps)
        {
            double x = a;
            for (int i = 0; i < MaxIterations; i++)
            {
                double next = Helpers.Function(fx1, x);
                bool done = Math.Abs(next - x) < eps;
                x = next;
                if (done)
                {
                    break;
                }
            }
            return x;
        }

        /// <summary>
        /// Wegstein's acceleration of x = phi(x) from a and b: x' = q x + (1 - q) phi(x), q = s / (s - 1),
        /// s the slope of phi through the last two points.
        /// </summary>
        public static double Wegstein(string fx1, double a, double b, double eps)
        {
            double x0 = a, x1 = b, g0 = Helpers.Function(fx1, x0), g1 = Helpers.Function(fx1, x1);
            for (int i = 0; i < MaxIterations && Math.Abs(x1 - x0) > eps; i++)
            {
                double s = (g1 - g0) / (x1 - x0);
                if (s == 1)
                {
                    break;
                }
                double q = s / (s - 1);
                double x2 = q * x1 + (1 - q) * g1;
                x0 = x1;
                g0 = g1;
                x1 = x2;
                g1 = Helpers.Function(fx1, x1);
            }
            return x1;
        }

        private static Complex[] Quadratic(Complex a, Complex b, Complex c)
        {
            Complex s = Complex.Sqrt(b * b - 4 * a * c);
            return new[] { (-b + s) / (2 * a), (-b - s) / (2 * a) };
        }
    }
}
