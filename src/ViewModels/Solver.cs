using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using System.Linq;
using NumericalMethods;
using MathRocks.Models;
using System.Text;
using MathRocks.Resources;

namespace MathRocks.ViewModels
{
    /// <summary>
    /// Base for section solvers: stores inputs, builds input controls from the method's parameters
    /// and formats output.
    /// </summary>
    public abstract class Solver : ISolver
    {
        protected Method _method;
        protected List<PointXY> _points = new List<PointXY>();
        protected List<PointXY> _plotPoints = new List<PointXY>();
        protected double _result;
        protected string _resultString;

        protected string _fx;
        protected string _fx1;

        protected double _a;
        protected double _b;
        protected double _c;
        protected double _d;
        protected double _e;

        protected int _n;

        protected double _y0;

        public Solver(Method method)
        {
            _method = method;
        }

        /// <summary>
        /// Sobrecargable. posibilita que UI muestre o no los puntos en la grafico
        /// </summary>
        /// <returns></returns>
        public virtual bool IsPlotEnabled() { return true; }

        /// <summary>
        /// Sobrecargable. en caso de que el resultado sea un valor unico. UI lo tomara para mostrarlo
        /// </summary>
        /// <returns></returns>
        public virtual bool SingleValueResult()
        {
            return false;
        }

        /// <summary>
        /// Sobrecargable. en caso de que el resultado sea unico, retorna el resultado formateado
        /// </summary>
        /// <returns></returns>
        public virtual double GetSingleResult()
        {
            // Rounded to 6 significant digits for display, e.g. 3.14159265 becomes 3.14159.
            return _result.RoundToSignificantDigits(6);
        }

        #region ISolver Members

        /// <summary>
        /// Subclasses must override; the base stores the inputs and then throws.
        /// </summary>
        public virtual void Solve(string fx, string fx1, double a, double b, double c, double d, double e, int n, double y0)
        {
            _fx = fx;
            _fx1 = fx1;
            _a = a;
            _b = b;
            _c = c;
            _d = d;
            _e = e;
            _n = n;
            _y0 = y0;

            throw new System.NotImplementedException();
        }
        /// <summary>
        /// devuelve la lista de puntos calculada
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<PointXY> GetPoints()
        {
            return _points;
        }

        /// <summary>
        /// devuelve el texto formateado a mostrar en el resultado
        /// </summary>
        /// <returns></returns>
        public virtual string GetFormattedResult()
        {
            // A non-empty _resultString takes priority over the single value and the point list.
            if (!string.IsNullOrEmpty(_resultString))
                return _resultString;

            if (!SingleValueResult())
            {
                // Each point becomes one line of the results text.
                var list = _points.AsStringList().ToArray();
                var lines = string.Join("\n", list);
                return string.Format(AppResources.Results + "\n\n{0}", lines);
            }

            return string.Format(AppResources.Results + "\n\n{0}", _result);
        }

        /// <summary>
        /// devuelve la descripcion formateada a mostrar en el resultado
        /// </summary>
        /// <returns></returns>
        public virtual string GetDescription()
        {
            var sb = new StringBuilder(AppResources.Description + "\n\n");

            sb.AppendFormat("{0}\n\n", _method.Description);

            // Throws if the method has no Parameters element in the catalogue.
            foreach (var parameter in _method.Parameters)
            {
                sb.AppendFormat("- {0}: {1}\n", parameter.Title, parameter.Description);
            }

            sb.AppendFormat("\n" + AppResources.PleaseRefer, _method.WikiUrl);

            return sb.ToString();
        }

        public IEnumerable<Parameter> GetParameters()
        {
            return _method.Parameters;
        }

        /// <summary>
        /// devuelve los controles (cajas de texto) con las etiquetas correspondientes de cada parametro en la vista actual
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<UIElement> GetControls()
        {
            var controls = new List<UIElement>();

            foreach (var param in _method.Parameters)
            {
                // Inverted parameters put the text box before its label.
                if (!param.Inverted)
                {
                    controls.Add(Helper.CreateTextBlock(param.Title));
                    controls.Add(Helper.CreateTextBox(param.DefaultValue, param.Name, GetInputScope(param.Type), GetWidth(param.Width)));
                }
                else
                {
                    controls.Add(Helper.CreateTextBox(param.DefaultValue, param.Name, GetInputScope(param.Type), GetWidth(param.Width)));
                    controls.Add(Helper.CreateTextBlock(param.Title));
                }
            }

            return controls;
        }

        /// <summary>
        /// Width names are case-insensitive; any other value, including an empty one, gives 80. A
        /// null width throws.
        /// </summary>
        private static double GetWidth(string width)
        {
            switch (width.ToLowerInvariant())
            {
                case "small": return 85;
                case "medium": return 200;
                case "large": return 406;
                default: return 80;
            }
        }

        /// <summary>
        /// Only "int" brings up the numeric keyboard; doubles use the default so signs and decimal
        /// points can be typed.
        /// </summary>
        private static InputScopeNameValue GetInputScope(string type)
        {
            switch (type.ToLowerInvariant())
            {
                case "string": return InputScopeNameValue.Default;
                case "int": return InputScopeNameValue.Number;
                case "double": return InputScopeNameValue.Default;
                default: return InputScopeNameValue.Default;
            }
        }

        /// <summary>
        /// devuelve la lista de puntos a mostrar en el grafico
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<PointXY> GetPlotPoints()
        {
            return _plotPoints;
        }

        #endregion
    }
}
