/*
 * Contract each ODE solver here meets: GetResult returns its computed points.
 */
using System.Collections.Generic;

namespace NumericalMethods.Differential
{
    public interface IResult
    {
        List<PointXY> GetResult();
    }
}
