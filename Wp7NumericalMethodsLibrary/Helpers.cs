using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sprache.Calc;

namespace NumericalMethods
{
    public static class Helpers
    {
        private static readonly ConcurrentDictionary<string, Func<Dictionary<string, double>, double>> Compiled =
            new ConcurrentDictionary<string, Func<Dictionary<string, double>, double>>();

        /// <summary>
        /// The value of the formula fx in x and y, compiled once per formula text.
        /// </summary>
        public static double Function(string fx, double x, double y = 0)
        {
            var f = Compiled.GetOrAdd(fx, s => new XtensibleCalculator().ParseFunction(s).Compile());
            return f(new Dictionary<string, double> { { "x", x }, { "y", y } });
        }

        /// <summary>
        /// One line per point: "label = X", a root's value, or "x = X; y = Y".
        /// </summary>
        public static IEnumerable<string> AsStringList(this IEnumerable<PointXY> points)
        {
            return points.Select(p =>
            {
                if (p.Label != null)
                {
                    return p.Label + " = " + Round(p.X);
                }
                if (p.Complex.HasValue)
                {
                    double re = Round(p.Complex.Value.Real), im = Round(p.Complex.Value.Imaginary);
                    if (im == 0)
                    {
                        return re.ToString();
                    }
                    return im > 0 ? re + " + " + im + "i" : re + " - " + (-im) + "i";
                }
                return "x = " + Round(p.X) + "; y = " + Round(p.Y);
            });
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }

        // Adding 0.0 turns a rounded -0 into 0.
        private static double Round(double v)
        {
            return Math.Round(v, 6) + 0.0;
        }
    }
}
