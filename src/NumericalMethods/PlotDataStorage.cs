/*
 * Holds one static list of plot points shared by all callers.
 */
using System.Collections.Generic;

namespace NumericalMethods
{
    public class PlotDataStorage
    {
        public static List<PointXY> Points
        {
            get;
            set;
        }
    }
}
