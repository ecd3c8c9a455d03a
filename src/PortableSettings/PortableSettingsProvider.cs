using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PortableSettings
{
    /// <summary>
    /// Keeps the settings in one XML file beside the program instead of the user profile, so the
    /// program and its settings move together. Each value is stored as its serialized text under
    /// an element named after the setting.
    /// </summary>
    public class PortableSettingsProvider : SettingsProvider, IApplicationSettingsProvider
    {
        private const string SETTINGSROOT = "Settings";

        /// <summary>
        /// Makes this provider the provider of every property of each settings class.
        /// </summary>
        public static void ApplyProvider(params ApplicationSettingsBase[] settingsList)
        {
            foreach (ApplicationSettingsBase settings in settingsList)
            {
                PortableSettingsProvider provider = new PortableSettingsProvider();
                settings.Providers.Add(provider);
                foreach (SettingsProperty property in settings.Properties)
                {
                    property.Provider = provider;
                }
                settings.Reload();
            }
        }

        public override string Name
        {
            get { return "PortableSettingsProvider"; }
        }

        public override string ApplicationName
        {
            get { return Application.ProductName; }
            set { }
        }

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(Name, config);
        }

        public string SettingsFile
        {
            get { return Path.Combine(Application.StartupPath, ApplicationName + ".settings"); }
        }

        /// <summary>
        /// The file is read again on every call, so Reload sees what is on disk.
        /// </summary>
        private XmlDocument Load()
        {
            // Whitespace is kept as it is, so an empty value is not read back as indentation.
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
            try
            {
                doc.Load(SettingsFile);
            }
            catch (Exception)
            {
                doc = new XmlDocument { PreserveWhitespace = true };
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                doc.AppendChild(doc.CreateElement(SETTINGSROOT));
            }
            return doc;
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            XmlDocument doc = Load();
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                XmlNode node = doc.DocumentElement.SelectSingleNode(property.Name);
                // A setting not in the file keeps its default.
                if (node != null)
                {
                    value.SerializedValue = node.InnerText;
                }
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            XmlDocument doc = Load();
            foreach (SettingsPropertyValue value in collection)
            {
                // Only values read or set since the last load are written; the others stay as
                // the file has them, or at their defaults.
                if (!value.IsDirty || value.SerializedValue == null) continue;
                XmlNode node = doc.DocumentElement.SelectSingleNode(value.Name);
                if (node == null)
                {
                    node = doc.DocumentElement.AppendChild(doc.CreateElement(value.Name));
                }
                node.InnerText = value.SerializedValue.ToString();
            }
            doc.Save(SettingsFile);
        }

        /// <summary>
        /// Drops every stored value, so the defaults return on the next read.
        /// </summary>
        public void Reset(SettingsContext context)
        {
            XmlDocument doc = Load();
            doc.DocumentElement.RemoveAll();
            doc.Save(SettingsFile);
        }

        public SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
        {
            return new SettingsPropertyValue(property);
        }

        public void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
        {
        }
    }
}
