using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace AFTPluginHost.AFTPluginUtilities
{
    /// <summary>
    /// A collection of plugin information, keyed by the unique plugin name.
    /// </summary>
    class AFTPluginDictionary
    {
        // hashtable for quick searching.
        private Dictionary<String, AFTPluginInfo> m_dictionary;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AFTPluginDictionary()
        {
            // Starts empty. Keys are unique plugin names, compared case-sensitively because the
            // dictionary uses the default string comparer.
            m_dictionary = new Dictionary<string, AFTPluginInfo>();
            m_dictionary.Clear();
        }

        /// <summary>
        /// Clear the collection of info.
        /// </summary>
        public void clear() { m_dictionary.Clear(); }

        /// <summary>
        /// Retrieve a particular plugin info object.
        /// </summary>
        /// <param name="a_uniqueName">The name of the unique plugin.</param>
        public AFTPluginInfo getValue(String a_uniqueName)
        {
            AFTPluginInfo pluginInfo = null;
            // An unknown name gives null rather than throwing. A null name still throws
            // ArgumentNullException from the dictionary.
            if (!m_dictionary.TryGetValue(a_uniqueName, out pluginInfo))
            {
                pluginInfo = null;
            };

            return pluginInfo;
        }

        /// <summary>
        /// Add a new plugin information instance to the collection.
        /// </summary>
        /// <param name="a_uniqueName">The name of the new plugin instance.</param>
        /// <param name="a_pluginInformation">The plugin instance.</param>
        public void add(String a_uniqueName, AFTPluginInfo a_pluginInformation)
        {
            // Throws ArgumentException when the name is already present, so the first entry
            // registered under a name is the one kept.
            m_dictionary.Add(a_uniqueName, a_pluginInformation);
        }

        /// <summary>
        /// Remove an element from the collection.
        /// </summary>
        /// <param name="a_uniqueName">The name of the plugin to remove.</param>
        public void remove(String a_uniqueName)
        {
            // Removing a name that is not present does nothing.
            m_dictionary.Remove(a_uniqueName);
        }

        /// <summary>
        /// Convert all of the plugin information into a single valid XML
        /// string.
        /// </summary>
        /// <returns></returns>
        public String convertToXMLString()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlElement;
            XmlElement xmlDocRoot;
            String singleElement = "AvailablePlugins";

            xmlDocRoot = xmlDoc.CreateElement(singleElement);

            xmlDoc.AppendChild(xmlDocRoot);

            try
            {
                foreach (KeyValuePair<String, AFTPluginInfo> element in m_dictionary)
                {
                    AFTPluginInfo pluginInfo = element.Value;

                    // toXMLElement builds its node in a separate XmlDocument, so it must be
                    // imported before it can be appended here. Appending a foreign node throws
                    // ArgumentException. The deep import copies the child field elements too.
                    xmlElement = (XmlElement)xmlDoc.ImportNode(pluginInfo.toXMLElement(), true);

                    if (!xmlElement.IsEmpty)
                    {
                        xmlDocRoot.AppendChild(xmlElement);
                    }
                }

                xmlDoc.AppendChild(xmlDocRoot);
            }
            catch (Exception ex)
            {
                // If a plugin fails part way, the plugins appended before it still appear in the
                // returned string.
                Console.Write(ex.ToString());
            }

            // With no registered plugins this is only the root, "<AvailablePlugins />".
            return xmlDoc.InnerXml;
        }
    }
}
