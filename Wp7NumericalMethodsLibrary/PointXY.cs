using System.Numerics;

namespace NumericalMethods
{
    /// <summary>
    /// A result or plot point; Complex is set only for a root, Label only for a named value.
    /// </summary>
    public class PointXY
    {
        public double X { get; set; }

        public double Y { get; set; }

        public string Label { get; set; }

        public Complex? Complex { get; set; }
    }
}
