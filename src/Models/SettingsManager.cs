/*
 * Loads, saves and applies app settings kept as settings.xml in isolated storage. Construction
 * loads at once. On first run the bundled Models/settings.xml is read and copied into isolated
 * storage. ApplySettings reloads from storage and sets the thread's UI culture from the Language
 * setting, while the formatting culture stays en-US. Errors are shown in a message box instead of
 * being thrown.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;

namespace MathRocks.Models
{
    public class SettingsManager
    {
        /// <summary>
        /// Null when loading failed, and CurrentCulture then throws.
        /// </summary>
        public Settings Settings { get; private set; }

        public SettingsManager()
        {
            LoadSettings();
        }

        protected void LoadSettings()
        {
            Settings = ReadFromFile(IsolatedStorageFile.GetUserStoreForApplication(), "settings.xml");
        }

        protected Settings ReadFromFile(IsolatedStorageFile isoStore, string fileName)
        {
            try
            {
                // The stored copy is read with the settings namespace, while the bundled default
                // is read without one. WriteToFile writes with that namespace, so later reads
                // match.
                if (isoStore.FileExists(fileName))
                {
                    XmlSerializer settingsSerializer = new XmlSerializer(typeof(Settings), "http://www.settings-schemas.example/schemas");
                    using (var loadFileReader = new StreamReader(new IsolatedStorageFileStream(fileName, FileMode.Open, isoStore)))
                    {
                        string content = loadFileReader.ReadToEnd();
                        // Keeps the text up to and including the first "/Settings>" and drops
                        // anything after the closing root tag before parsing.
                        content = content.Substring(0, content.IndexOf("/Settings>") + ("/Settings>".Length));

                        using (XmlReader reader = XmlReader.Create(new StringReader(content)))
                        {
                            return (Settings)settingsSerializer.Deserialize(reader);
                        }
                    }
                }
                else
                {
                    XmlSerializer settingsSerializer = new XmlSerializer(typeof(Settings));
                    Settings settings;
                    using (XmlReader reader = XmlReader.Create(@"Models/settings.xml"))
                    {
                        settings = (Settings)settingsSerializer.Deserialize(reader);
                    }
                    // Copies the defaults into isolated storage so that later loads take the
                    // branch above.
                    WriteToFile(isoStore, settings, "settings.xml");

                    return settings;
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the stack trace and message, then falls through to return
                // null.
                MessageBox.Show(ex.StackTrace, ex.Message, MessageBoxButton.OK);
            }

            return null;
        }

        protected bool WriteToFile(IsolatedStorageFile isoStore, Settings settings, string fileName)
        {
            try
            {
                XmlSerializer settingsSerializer = new XmlSerializer(typeof(Settings), "http://www.settings-schemas.example/schemas");
                // FileMode.Create overwrites an existing file, so the new XML fully replaces the
                // old.
                using (var writeFileWriter = new StreamWriter(new IsolatedStorageFileStream(fileName, FileMode.Create, isoStore)))
                {
                    var wSettings = new XmlWriterSettings();
                    wSettings.Indent = true;

                    using (XmlWriter writer = XmlWriter.Create(writeFileWriter, wSettings))
                    {
                        settingsSerializer.Serialize(writer, settings);
                    }

                    writeFileWriter.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, ex.Message, MessageBoxButton.OK);
            }

            return false;
        }

        public bool SaveSettings()
        {
            return WriteToFile(IsolatedStorageFile.GetUserStoreForApplication(), Settings, "settings.xml");
        }

        public string CurrentCulture
        {
            get
            {
                // Single throws if there is no Language entry or more than one. The value is
                // mapped to a culture code by GetCultureShortName.
                return Settings.Setting.Where(s => s.Name == "Language").Single().Value.GetCultureShortName();
            }
        }

        public void ApplySettings()
        {
            LoadSettings();

            var cInfo = new System.Globalization.CultureInfo(CurrentCulture);

            // Numbers and dates are always formatted and parsed as en-US, whatever the language.
            // Only CurrentUICulture, which selects localized resources, follows the setting.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CurrentCulture);
        }
    }
}
