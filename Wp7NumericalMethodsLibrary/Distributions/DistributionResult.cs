/*
 * Carries the density points that every Distributions method returns.
 */
using System.Collections.Generic;

namespace NumericalMethods.Distributions
{
    public class DistributionResult
    {
        public List<PointXY> Points { get; set; }
    }
}
