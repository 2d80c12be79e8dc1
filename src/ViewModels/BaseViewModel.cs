/*
 * Common base for page view models. It exposes trial state from one shared ApplicationLicense and
 * the selected Method's texts. It also holds a method's numeric and text inputs with change
 * notification. Each input setter raises PropertyChanged only when the value differs.
 * MainViewModel.Save copies these same inputs into a stored entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using MathRocks.Models;
using System.Windows;
using NumericalMethods;
using System.Numerics;
using MathRocks.ViewModels;

namespace MathRocks.ViewModels
{
    public abstract class BaseViewModel : INotifyPropertyChanged, ISolver
    {
        /// <summary>
        /// Static, so every view model, and Method.Opacity through App.ViewModel, reads the same
        /// license object.
        /// </summary>
        private static readonly ApplicationLicense applicationLicense = new ApplicationLicense();
        public bool IsInTrialMode { get { return applicationLicense.IsTrial; } }

        protected Parser _parser;

        /// <summary>
        /// NaN marks a numeric input not yet given; N starts at 0 and the texts start empty.
        /// </summary>
        protected double _a = double.NaN;
        protected double _b = double.NaN;

        protected double _c = double.NaN;
        protected double _d = double.NaN;
        protected double _e = double.NaN;
        protected string _fx = string.Empty;
        protected string _fx1 = string.Empty;
        protected int _n;
        protected BaseViewModel() { }

        protected double _y0 = double.NaN;
        /// <summary>
        /// Set true by the LoadData methods of MainViewModel and IndexViewModel; callers check it
        /// so loading happens only once.
        /// </summary>
        public bool IsDataLoaded { get; protected set; }

        /// <summary>
        /// Adds the trial marker to the title only in trial mode.
        /// </summary>
        public string AppName { get { return "MATH ROCKS!" + (IsInTrialMode ? " / TRIAL MODE" : string.Empty); } }

        /// <summary>
        /// Url, Title and Description read from Method, so they throw while Method is unset.
        /// </summary>
        public string Url { get { return Method.WikiUrl; } }

        public string ResultString { get; set; }

        public Method Method { get; set; }

        public int SelectedMethodIndex { get; set; }

        public bool ContainsRealRoots
        {
            get
            {
                // True when at least one solution has a zero imaginary part, e.g. {2, 1+i} gives
                // true; Solutions must be set first, as Solve does.
                return this.Solutions.Where(c => c.Imaginary == 0).Any();
            }
        }

        public IEnumerable<Complex> Solutions { get; set; }

        public IEnumerable<UIElement> FirstLineControls { get; set; }

        public IEnumerable<UIElement> SecondLineControls { get; set; }

        public virtual List<PointXY> Points { get; set; }

        public string Title { get { return Method.Title; } }

        public string Description { get { return Method.Description; } }

        public virtual string Fx { get { return _fx; } set { if (value != _fx) { _fx = value; NotifyPropertyChanged("Fx"); } } }

        public virtual string Fx1 { get { return _fx1; } set { if (value != _fx1) { _fx1 = value; NotifyPropertyChanged("Fx1"); } } }

        /// <summary>
        /// NaN never equals itself, so setting NaN again still raises the notice; the same holds
        /// for B to E and Y0.
        /// </summary>
        public double A { get { return _a; } set { if (value != _a) { _a = value; NotifyPropertyChanged("A"); } } }

        public double B { get { return _b; } set { if (value != _b) { _b = value; NotifyPropertyChanged("B"); } } }

        public double C { get { return _c; } set { if (value != _c) { _c = value; NotifyPropertyChanged("C"); } } }

        public double D { get { return _d; } set { if (value != _d) { _d = value; NotifyPropertyChanged("D"); } } }

        public double E { get { return _e; } set { if (value != _e) { _e = value; NotifyPropertyChanged("E"); } } }

        public double Y0 { get { return _y0; } set { if (value != _y0) { _y0 = value; NotifyPropertyChanged("Y0"); } } }

        public int N { get { return _n; } set { if (value != _n) { _n = value; NotifyPropertyChanged("N"); } } }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            // The null check skips raising the event when nothing is subscribed.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public virtual void Solve()
        {
            // Resets Solutions to an empty list; the method is virtual so derived models can
            // replace it.
            this.Solutions = new List<Complex>();
        }

        #region ISolver Members

        public Parser Resolve()
        {
            throw new NotImplementedException();
        }

        public void Solve(string fx, string fx1, double a, double b, double c, double d, double e, int n, double y0)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<PointXY> GetPoints()
        {
            throw new NotImplementedException();
        }

        public string GetFormattedResult()
        {
            throw new NotImplementedException();
        }

        public string GetDescription()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<UIElement> GetControls()
        {
            throw new NotImplementedException();
        }

        public string GetMethodDescription()
        {
            throw new NotImplementedException();
        }

        public bool SingleValueResult()
        {
            throw new NotImplementedException();
        }

        public double GetSingleResult()
        {
            throw new NotImplementedException();
        }

        #endregion

        public bool IsPlotEnabled()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<PointXY> GetPlotPoints()
        {
            throw new NotImplementedException();
        }


        public IEnumerable<Parameter> GetParameters()
        {
            throw new NotImplementedException();
        }
    }
}
