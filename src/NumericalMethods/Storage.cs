/*
 * Persists StorageItem records as one XML-serialized list in the isolated storage file items.xml.
 * Every operation rereads the whole file through GetItems, changes the list in memory, then
 * serializes and rewrites the entire file, so the cost grows with the number of items. Items come
 * back newest first by DateAdded.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Text;

namespace NumericalMethods
{
    public class Storage : IStorage
    {
        private string strXMLFile = "items.xml";
        private IEnumerable<StorageItem> _items;
        private XDocument doc;

        public IEnumerable<StorageItem> GetItems()
        {
            // A missing file yields an empty list, not an error.
            _items = new List<StorageItem>();
            IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication();

            if (isoStore.FileExists(strXMLFile))
            {
                var isolatedFile = isoStore.OpenFile(strXMLFile, FileMode.Open, FileAccess.Read);

                using (StreamReader reader = new StreamReader(isolatedFile))
                {
                    _items =
                        Deserialize(reader);
                }
            }

            // The sort is deferred and runs only when the result is enumerated.
            return _items.OrderByDescending(i => i.DateAdded);
        }

        public void Delete(StorageItem item)
        {
            // The file is read twice here, once for this list and again inside GetById. Every
            // entry with a matching Id is removed, and if there is none the unchanged list is
            // written back.
            var items = GetItems().ToList();

            var selectedItem = GetById(item.Id.ToString());
            if (selectedItem != null)
            {
                items.RemoveAll(i => i.Id == selectedItem.Id);
            }

            Save(Serialize(items));
        }

        /// <summary>
        /// The existing entry is replaced by the passed item.
        /// </summary>
        public void Update(StorageItem item)
        {
            // Removing before adding keeps one entry per Id, and when no entry has the Id this
            // acts as an insert.
            var items = GetItems().ToList();

            var selectedItem = GetById(item.Id.ToString());
            if (selectedItem != null)
            {
                items.RemoveAll(i => i.Id == selectedItem.Id);
            }
            items.Add(item);

            Save(Serialize(items));
        }

        private List<StorageItem> Deserialize(StreamReader reader)
        {
            XmlSerializer xSerializer = new XmlSerializer(typeof(List<StorageItem>));
            return (List<StorageItem>)xSerializer.Deserialize(reader);
        }

        public void Save(StorageItem item)
        {
            var items = GetItems().ToList();

            // Appends without checking the Id, so saving the same item twice stores two entries.
            items.Add(item);

            string content = Serialize(items);

            Save(content);
        }

        private void Save(string xml)
        {
            IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication();

            using (StreamWriter writer = new StreamWriter(
                    new IsolatedStorageFileStream(strXMLFile,
                        FileMode.Create,
                        FileAccess.Write,
                        isoStore)))
            {
                writer.WriteLine(xml);
                writer.Close();
            }
        }

        private static string Serialize(List<StorageItem> list)
        {
            XmlSerializer xSerializer = new XmlSerializer(typeof(List<StorageItem>));
            StringBuilder sb = new StringBuilder();

            StringWriter sWriter = new StringWriter(sb);
            xSerializer.Serialize(sWriter, list);

            return sb.ToString();
        }

        public StorageItem GetById(string guid)
        {
            // Compares the Guid's default string form, lowercase with hyphens, so guid must use
            // that format to match. Returns null when nothing matches.
            return GetItems().ToList().Where(i => i.Id.ToString() == guid).FirstOrDefault();
        }
    }
}
