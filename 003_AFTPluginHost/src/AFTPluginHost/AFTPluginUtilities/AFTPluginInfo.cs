/*
 * Holds the descriptive fields of one plugin type, checks that they are filled in, and renders
 * them either as a single delimited string or as a standalone XML element. validateInfo reads the
 * same properties that consolidateToString and toXMLElement write out, while requiresLogin and
 * qualifiedName are stored but appear in neither output.
 */
using System;
using System.Xml;

namespace AFTPluginHost.AFTPluginUtilities
{
        class AFTPluginInfo
    {
        private string m_pluginDisplayName;
        private string m_pluginDescription;
        private string m_pluginAuthor;
        private string m_pluginAssemblyPath;
        private string m_pluginUniqueName;
        private string m_pluginVersion;
        private string m_qualifiedName;
        /// <summary>
        /// Defaults to false and is not checked by validateInfo.
        /// </summary>
        private bool m_pluginRequiresLogin;

        /// <summary>
        /// Returns true only when displayName, uniqueName, assemblyPath, author, description and
        /// version are all non-null and non-empty.
        /// </summary>
        public bool validateInfo()
        {
            // The first check is the only one that can set the flag and every later check can only
            // clear it, so the order of the checks does not change the result; for example, a
            // filled displayName with an empty author returns false.
            bool result = false;

            // Test multiple results.
            if (this.displayName != null && this.displayName.Length > 0)
                result = true;

            if (this.uniqueName == null || this.uniqueName.Length == 0)
                result = false;

            if (this.assemblyPath == null || this.assemblyPath.Length == 0)
                result = false;

            if (this.author == null || this.author.Length == 0)
                result = false;

            if (this.description == null || this.description.Length == 0)
                result = false;

            if (this.version == null || this.version.Length == 0)
                result = false;

            return result;
        }

        /// <summary>
        /// Consolidate all available members in this class into a
        /// single string separated by delimiters.
        /// </summary>
        /// <returns></returns>
        public string consolidateToString()
        {
            String result = "";

            string delim = "|";
            // Joins six fields in a fixed order with a pipe between each; null fields become empty
            // text, so an object with nothing set yields five pipes, and a value that itself
            // contains a pipe is written as is.
            result = this.uniqueName + delim + this.assemblyPath + delim + this.displayName + delim + this.author + delim + this.description + delim + this.version;
            return result;
        }

        /// <summary>
        /// Consolidate all members into a XmlNode element.
        /// </summary>
        /// <returns></returns>
        public XmlNode toXMLElement()
        {
            // The nodes belong to this new document, so a caller adding the result to a different
            // XmlDocument must import it first.
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement tempElement;

            XmlElement xmlRootPluginElement;
            XmlText xmlMemberValue;

            xmlRootPluginElement = xmlDoc.CreateElement("plugin");
            xmlDoc.AppendChild(xmlRootPluginElement);

            // Child elements follow the same field order as consolidateToString, and each one
            // holds a single text node.
            tempElement = xmlDoc.CreateElement("uniqueName");
            xmlMemberValue = xmlDoc.CreateTextNode(this.uniqueName);
            tempElement.AppendChild(xmlMemberValue);
            xmlRootPluginElement.AppendChild(tempElement);

            tempElement = xmlDoc.CreateElement("assemblyPath");
            xmlMemberValue = xmlDoc.CreateTextNode(this.assemblyPath);
            tempElement.AppendChild(xmlMemberValue);
            xmlRootPluginElement.AppendChild(tempElement);

            tempElement = xmlDoc.CreateElement("displayName");
            xmlMemberValue = xmlDoc.CreateTextNode(this.displayName);
            tempElement.AppendChild(xmlMemberValue);
            xmlRootPluginElement.AppendChild(tempElement);

            tempElement = xmlDoc.CreateElement("author");
            xmlMemberValue = xmlDoc.CreateTextNode(this.author);
            tempElement.AppendChild(xmlMemberValue);
            xmlRootPluginElement.AppendChild(tempElement);

            tempElement = xmlDoc.CreateElement("description");
            xmlMemberValue = xmlDoc.CreateTextNode(this.description);
            tempElement.AppendChild(xmlMemberValue);
            xmlRootPluginElement.AppendChild(tempElement);

            tempElement = xmlDoc.CreateElement("version");
            xmlMemberValue = xmlDoc.CreateTextNode(this.version);
            tempElement.AppendChild(xmlMemberValue);
            xmlRootPluginElement.AppendChild(tempElement);

            // The plugin element is the only node appended to the document, so FirstChild returns
            // it.
            return xmlDoc.FirstChild;
        }

        /// <summary>
        /// These properties are plain field accessors with no checks; validation happens only when
        /// validateInfo is called.
        /// </summary>
        public string displayName { get { return m_pluginDisplayName; } set { m_pluginDisplayName = value; } } 
        public string description { get { return m_pluginDescription; } set { m_pluginDescription = value; } } 
        public string author { get { return m_pluginAuthor; } set { m_pluginAuthor = value; } } 
        public string assemblyPath { get { return m_pluginAssemblyPath; } set { m_pluginAssemblyPath = value; } } 
        public string uniqueName { get { return m_pluginUniqueName; } set { m_pluginUniqueName = value; } } 
        public string version { get { return m_pluginVersion; } set { m_pluginVersion = value; } } 
        public bool requiresLogin { get { return m_pluginRequiresLogin; } set { m_pluginRequiresLogin = value; } } 
        /// <summary>
        /// The full type name of the plugin within its assembly.
        /// </summary>
        public string qualifiedName { get { return m_qualifiedName; } set { m_qualifiedName = value; } } 
    }
}
