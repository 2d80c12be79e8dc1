/*
 * Common contract for the solvers. Solve takes every input in one call, and the getters expose
 * root or sample points, formatted or single results, plot points, input controls and parameter
 * definitions.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MathRocks.ViewModels;
using NumericalMethods;
using MathRocks.Models;

namespace MathRocks.ViewModels
{
    public interface ISolver
    {
        void Solve(string fx, string fx1, double a, double b, double c, double d, double e, int n, double y0);
        IEnumerable<PointXY> GetPoints();
        string GetFormattedResult();
        string GetDescription();
        IEnumerable<UIElement> GetControls();
        bool SingleValueResult();
        double GetSingleResult();
        bool IsPlotEnabled();
        IEnumerable<PointXY> GetPlotPoints();
        IEnumerable<Parameter> GetParameters();
    }
}
