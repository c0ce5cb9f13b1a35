using AFTPluginInterface;
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using AFTPluginHost.AFTPluginUtilities;

namespace AFTPluginHost
{
    /// <summary>
    /// This class provides the main interface to the plugin system, 
    /// and discovers the list of all plugins that are available in
    /// a given folder.
    /// </summary>
    sealed class PluginHost
    {
        private AFTPluginDictionary m_pluginInfoCollection;

        private AppDomain m_appDomain;

        /// <summary>
        /// Create an instance of PluginHost
        /// </summary>
        public PluginHost()
        {
            // Plugin assemblies load into the current domain and stay loaded for its lifetime.
            m_appDomain = AppDomain.CurrentDomain;
            m_pluginInfoCollection = new AFTPluginDictionary();

            // A relative path passed to LoadFrom resolves against the current working directory.
            var interfaceAssembly = Assembly.LoadFrom("AFTPluginInterface.dll");
            // Plugins must bind to this same interface assembly. If they do not, their IAFTPlugin
            // is a different type and the "as IAFTPlugin" casts below give null.
            m_appDomain.Load(interfaceAssembly.GetName());
        }

        /// <summary>
        /// Get a plugin based upon its name.  Return null if this host
        /// cannot create the plugin.
        /// </summary>
        /// <param name="a_uniquePluginName">The name of the plugin.</param>
        /// <returns>Return the plugin if it was created.</returns>
        public IAFTPlugin getPlugin(string a_uniquePluginName)
        {
            IAFTPlugin plugin = null;
            
            // An unknown name gives null and creates no instance.
            AFTPluginInfo pluginInfo = m_pluginInfoCollection.getValue(a_uniquePluginName);

            if( pluginInfo != null )
            {
                plugin = createPlugin( pluginInfo );
            }

            return plugin;
        }

        /// <summary>
        /// Returns a string that lists the available plugins in XML.
        /// </summary>
        /// <returns>An XML string.</returns>
        public string getAvailablePlugins()
        {
            return m_pluginInfoCollection.convertToXMLString();
        }

        /// <summary>
        /// Keep track of all plugins and their information within a single
        /// hash table.
        /// </summary>
        /// <param name="a_pathToSearch">The folder to search.</param>
        public void findPlugins(string a_pathToSearch)
        {
            // Store the plugin information after we find the plugin, so that we
            // can recall it on the fly instead of searching for it again (added
            // expense).

            if (Directory.Exists(a_pathToSearch))
            {
                // Only the top level of the folder is scanned, not subfolders. A missing folder
                // adds nothing and raises no error.
                var files = Directory.GetFiles(a_pathToSearch);

                foreach (string filename in files)
                {
                    FileInfo fi = new FileInfo(filename);
                    // The comparison ignores case, so ".DLL" also matches.
                    if (fi.Extension.Equals(".dll", StringComparison.OrdinalIgnoreCase))
                    {
                        discoverAvailablePluginTypes(fi.FullName);
                    }
                }
            }
        }

        /// <summary>
        /// Load plugin information based on a specific assembly file.
        /// </summary>
        /// <param name="a_filePath">The path to the assembly under test.</param>
        private bool discoverAvailablePluginTypes(string a_filePath)
        {
            bool result = false;

            Assembly assembly;
            Type[] types;
            try
            {
                assembly = Assembly.LoadFrom(a_filePath);
                types = assembly.GetTypes();
            }
            catch (Exception)
            {
                // Not a managed assembly, or its types cannot be resolved: no plugins here.
                return result;
            }
            foreach (Type type in types)
            {
                // Only public, non-abstract types can be created by name.
                if ((type.IsPublic) && (!type.IsAbstract))
                {
                    string typeInterfaceName = typeof(IAFTPlugin).FullName;
                    // Matches the interface by full name, ignoring case.
                    Type typeInterface = type.GetInterface(typeInterfaceName, true);

                    if (typeInterface != null)
                    {
                        try
                        {
                            IAFTPlugin tempPlugin = null;
                            AFTPluginInfo tempInfo = new AFTPluginInfo();

                            // Needs a public parameterless constructor; otherwise
                            // MissingMethodException is thrown. A constructor that throws surfaces
                            // as TargetInvocationException. Either way a message box is shown and
                            // the scan moves on to the next type.
                            tempPlugin = assembly.CreateInstance(type.FullName) as IAFTPlugin;

                            tempInfo.assemblyPath = a_filePath;

                            // The metadata is read from a throwaway instance, so these getters
                            // must work without Initialize.
                            tempInfo.uniqueName = tempPlugin.UniqueName;
                            tempInfo.author = tempPlugin.Author;
                            tempInfo.description = tempPlugin.Description;
                            tempInfo.displayName = tempPlugin.DisplayName;
                            tempInfo.version = tempPlugin.Version;
                            tempInfo.qualifiedName = type.FullName;

                            if (tempInfo.validateInfo()) 
                            {
                                // A duplicate unique name throws here and is reported by the catch
                                // below.
                                m_pluginInfoCollection.add(tempPlugin.UniqueName, tempInfo);
                            }
                            tempPlugin.Dispose();
                        }
                        catch (MissingMethodException mmEx)
                        {
                            MessageBox.Show(mmEx.Message);
                        }
                        catch (TargetInvocationException tiEx)
                        {
                            MessageBox.Show(tiEx.Message);
                        }
                        catch (System.Runtime.InteropServices.SEHException seEx)
                        {
                            MessageBox.Show(seEx.Message);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Create a plugin based upon the specific plugin information.  Return null if
        /// the plugin cannot be created.
        /// </summary>
        /// <param name="a_info"></param>
        /// <returns></returns>
        private IAFTPlugin createPlugin(AFTPluginInfo a_info)
        {
            IAFTPlugin plugin = null;
            // This call is outside the try, so a missing or unloadable file propagates to the
            // caller. Loading the same path again returns the assembly already loaded.
            Assembly pluginAssembly = Assembly.LoadFrom(a_info.assemblyPath);

            // Try finding the plugin in the assembly, that construct the object.
            try
            {
                // Gives null when the type name is not found or the type does not implement
                // IAFTPlugin.
                plugin = pluginAssembly.CreateInstance(a_info.qualifiedName) as IAFTPlugin;
            }
            catch (Exception ex)
            {
                plugin = null;
                MessageBox.Show(ex.Message);
            }

            // Return the plugin.
            return plugin;
        }
    }
}
