/*
 * Holds the methods of one section for the section page, loaded on demand from the cached XML
 * section list.
 */
using System.Collections.ObjectModel;
using NumericalMethods;
using MathRocks.Models;

namespace MathRocks.ViewModels
{
    public class IndexViewModel : BaseViewModel
    {
        private int _sectionIndex;
        public ObservableCollection<Method> Methods { get; set; }

        public Section Section { get; set; }

        public IndexViewModel(int sectionIndex)
        {
            _sectionIndex = sectionIndex;
            Methods = new ObservableCollection<Method>();
        }

        public void LoadData()
        {
            // The index must fall within the cached list or indexing throws; Methods is replaced,
            // not filled, hence the notice.
            this.Section = XmlResolverSingleton.Instance[_sectionIndex];
            Methods = this.Section.Methods.ToObservableCollection();
            NotifyPropertyChanged("Methods");
            IsDataLoaded = true;
        }
    }
}
