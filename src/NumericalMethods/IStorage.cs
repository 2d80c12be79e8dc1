/*
 * Contract for listing, saving and finding stored items by their Guid string.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NumericalMethods
{
    public interface IStorage
    {
        IEnumerable<StorageItem> GetItems();
        void Save(StorageItem item);
        StorageItem GetById(string guid);
    }
}
