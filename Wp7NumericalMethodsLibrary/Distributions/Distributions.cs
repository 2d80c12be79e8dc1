/*
 * Samples probability density formulas on an even grid. Each public method hands a density lambda
 * to Sample, which evaluates it at n + 1 points from a to b inclusive and wraps them in a
 * DistributionResult. ChiSquare also needs the gamma function, computed by Gamma with the Lanczos
 * approximation.
 */
using System;
using System.Collections.Generic;

namespace NumericalMethods.Distributions
{
    /// <summary>
    /// Probability densities sampled at n + 1 evenly spaced x from a to b.
    /// </summary>
    public static class Distributions
    {
        public static DistributionResult Gaussian(double a, double b, int n, double mean, double sd)
        {
            return Sample(a, b, n, x => Math.Exp(-Math.Pow(x - mean, 2) / (2 * sd * sd)) / (sd * Math.Sqrt(2 * Math.PI)));
        }

        public static DistributionResult LogNormal(double a, double b, int n, double mu, double sigma)
        {
            // The log of x is undefined for x <= 0, so the density is zero there rather than NaN.
            return Sample(a, b, n, x => x <= 0 ? 0
                : Math.Exp(-Math.Pow(Math.Log(x) - mu, 2) / (2 * sigma * sigma)) / (x * sigma * Math.Sqrt(2 * Math.PI)));
        }

        public static DistributionResult ExponentialPDF(double a, double b, int n, double rate)
        {
            // At x = 0 this gives rate itself, the density's peak.
            return Sample(a, b, n, x => x < 0 ? 0 : rate * Math.Exp(-rate * x));
        }

        public static DistributionResult ChiSquare(double a, double b, int n, double k)
        {
            // k / 2 is floating division, so odd k works. For k = 2 the density is exp(-x / 2) /
            // 2, since x^0 = 1 and 2^1 * Gamma(1) = 2.
            return Sample(a, b, n, x => x < 0 ? 0
                : Math.Pow(x, k / 2 - 1) * Math.Exp(-x / 2) / (Math.Pow(2, k / 2) * Gamma(k / 2)));
        }

        public static DistributionResult CauchyLorentz(double a, double b, int n, double location, double scale)
        {
            return Sample(a, b, n, x => 1 / (Math.PI * scale * (1 + Math.Pow((x - location) / scale, 2))));
        }

        public static DistributionResult Weibull(double a, double b, int n, double shape, double scale)
        {
            return Sample(a, b, n, x => x < 0 ? 0
                : shape / scale * Math.Pow(x / scale, shape - 1) * Math.Exp(-Math.Pow(x / scale, shape)));
        }

        private static DistributionResult Sample(double a, double b, int n, Func<double, double> density)
        {
            var points = new List<PointXY>();
            for (int i = 0; i <= n; i++)
            {
                // Computed from i rather than by adding a step, so the points do not drift. For a
                // = 0, b = 1, n = 4 this gives 0, 0.25, 0.5, 0.75, 1.
                double x = a + i * (b - a) / n;
                points.Add(new PointXY { X = x, Y = density(x) });
            }
            return new DistributionResult { Points = points };
        }

        // Lanczos approximation (g = 7, 9 coefficients), with the reflection formula below 1/2.
        private static double Gamma(double z)
        {
            // Uses Gamma(z) Gamma(1 - z) = pi / sin(pi z). Here 1 - z > 0.5, so the recursion
            // stops after one level. For example, Gamma(0.25) = pi / (sin(pi / 4) * Gamma(0.75)).
            if (z < 0.5)
            {
                return Math.PI / (Math.Sin(Math.PI * z) * Gamma(1 - z));
            }
            double[] p =
            {
                0.99999999999980993, 676.5203681218851, -1259.1392167224028, 771.32342877765313, -176.61502916214059,
                12.507343278686905, -0.13857109526572012, 9.9843695780195716e-6, 1.5056327351493116e-7
            };
            // The series approximates Gamma(z + 1), hence the shift. t is z + g + 0.5 with g = 7.
            // Gamma(1.5) comes out near 0.8862, which is sqrt(pi) / 2.
            z -= 1;
            double sum = p[0], t = z + 7.5;
            for (int i = 1; i < p.Length; i++)
            {
                sum += p[i] / (z + i);
            }
            return Math.Sqrt(2 * Math.PI) * Math.Pow(t, z + 0.5) * Math.Exp(-t) * sum;
        }
    }
}
