/*
 * Holds the app-wide list of method sections and the list of saved inputs shown on the main page.
 * LoadData takes the sections from the cached XML list and marks the model loaded. Save copies a
 * view model's inputs into a new StorageItem with a fresh Guid. StorageItems reads storage again
 * on every get, so raising its change notice is how pages refresh the saved list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MathRocks.Models;
using MathRocks.ViewModels;
using Microsoft.Phone.Tasks;
using System.Windows;
using NumericalMethods;
using System.Linq;

namespace MathRocks
{
    public class MainViewModel : BaseViewModel
    {
        public MainViewModel()
        {
            Items = new ObservableCollection<Section>();
        }

        public ObservableCollection<Section> Items { get; set; }

        public bool ShowNoSavedMessage { get; private set; }

        public void LoadData()
        {
            // The whole collection is replaced rather than filled, which is why Items needs its
            // own change notice.
            Items = XmlResolverSingleton.Instance.ToObservableCollection();
            NotifyPropertyChanged("Items");

            IsDataLoaded = true;
        }

        /// <summary>
        /// Builds a StorageItem from the view model's inputs and stores it under its section.
        /// </summary>
        public void Save(BaseViewModel viewModel, int sectionIndex, int methodIndex, string guid)
        {
            var storage = new Storage();

            StorageItem item = new StorageItem();
            item.A = viewModel.A;
            item.B = viewModel.B;
            item.C = viewModel.C;
            item.D = viewModel.D;
            item.E = viewModel.E;
            item.N = viewModel.N;
            item.Y0 = viewModel.Y0;
            item.Fx = viewModel.Fx;
            item.Fx1 = viewModel.Fx1;
            item.SectionIndex = sectionIndex;
            // sectionIndex must be a valid index into Items, so LoadData must already have run.
            item.Category = Items[sectionIndex];
            item.MethodIndex = methodIndex;

            // Every new entry starts with this name until it is renamed from the main page.
            item.CustomName = "no name";
            item.DateAdded = DateTime.Now;
            item.Id = Guid.NewGuid();
            storage.Save(item);

            NotifyPropertyChanged("StorageItems");

            System.Windows.MessageBox.Show("Your data has been saved!");
        }

        #region Opening Links


        public void OpenInBrowser(string url)
        {
        }

        #endregion

        public List<StorageItem> StorageItems
        {
            get
            {
                var storage = new Storage();
                return storage.GetItems().ToList();
            }
        }
    }
}
