using AFTPluginInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace AFTPluginHost
{
    /// <summary>
    /// The methods and properties that can be mapped
    /// back to the master plugin instance.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IManagedPlugin
    {
        #region Plugin Dialog Related Methods

        /// <summary>
        /// Set the folder to search for additional plugins.
        /// </summary>
        /// <param name="a_path"></param>
        [DispId(1001)]
        void SetPluginDirectory(string a_path);

        /// <summary>
        /// Set the login and company to a specific plugin.
        /// </summary>
        /// <param name="a_pluginId"></param>
        /// <param name="a_login"></param>
        /// <param name="a_companyPrefix"></param>
        [DispId(1002)]
        void SetLoginCompany(string a_pluginId, string a_login, string a_companyPrefix);

        /// <summary>
        /// Returns the XML from AFTPluginDictionary: an AvailablePlugins root with one plugin
        /// element per registered plugin.
        /// </summary>
        [DispId(1003)]
        string GetListOfPlugins();

        /// <summary>
        /// Retrieve the window handle of the plugin dialog.
        /// </summary>
        /// <param name="a_pluginId"></param>
        /// <returns></returns>
        [DispId(1004)]
        IntPtr GetPluginWindowHandle(string a_pluginId);

        /// <summary>
        /// Returns a fresh GUID string that identifies the new instance in every later call, or an
        /// empty string when the name is unknown.
        /// </summary>
        [DispId(1005)]
        string InitPlugin(string a_uniquePluginName);

        /// <summary>
        /// Start a plugin.
        /// </summary>
        /// <param name="a_pluginId"></param>
        /// <returns></returns>
        [DispId(1006)]
        bool StartPlugin(string a_pluginId);

        /// <summary>
        /// Stop a plugin and close out the plugin dialog
        /// associated with it.
        /// </summary>
        /// <param name="a_pluginId"></param>
        /// <returns></returns>
        [DispId(1007)]
        bool StopPlugin(string a_pluginId);

        /// <summary>
        /// Stops and disposes every instance, after which no instance id is valid.
        /// </summary>
        [DispId(1008)]
        void StopAllPlugins();

        /// <summary>
        /// The handle arrives as an int. Only handles of WinForms controls in this process are
        /// closed, and others are ignored.
        /// </summary>
        [DispId(1009)]
        void CloseWindowFromHandle(int a_windowHandle);

        #endregion
    }

    /// <summary>
    /// What events can a plugin host recognize and
    /// send to the javascript client.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IManagedPluginEvents
    {
        /// <summary>
        /// This event occurs when a plugin has exited.  Host applications should
        /// respond by removing the plugin window and possibly other callback information
        /// if they created any for this plugin.
        /// </summary>
        [DispId(2001)]
        void PluginExitedEvent(string windowID, string exitMessage);

        /// <summary>
        /// This event occurs when a plugin wants to open a popup and include
        /// that popup within the main window.
        /// </summary>
        [DispId(2002)]
        void PluginRequestedPopupEvent(string windowID, IntPtr a_popupHandle);
    }

    /// <summary>
    /// Signature for the callback whenever a plugin has exited.
    /// </summary>
    public delegate void AFTPluginExitedHandler(string windowID, string exitMessage);

    /// <summary>
    /// Signature for the callback whenever a plugin requests
    /// a popup window dialog.
    /// </summary>
    public delegate void AFTPluginRequestsPopup(string windowID, IntPtr a_popupHandle);

    /// <summary>
    /// This is the class that the client applications will use
    /// in order to create and deploy new plugin instances.
    /// </summary>
    [ComSourceInterfaces(typeof(IManagedPluginEvents))]
    [ComVisible(true)]
    public class ManagedPlugin : IManagedPlugin
    {
        /// <summary>
        /// Live instances keyed by the GUID string from InitPlugin. The same plugin type can appear
        /// under several ids.
        /// </summary>
        private Dictionary<string, IAFTPlugin> m_pluginDict;
        private PluginHost m_host;

        #region Event Management

        /// <summary>
        /// Raised to COM sinks through ComSourceInterfaces. The event names must match the
        /// IManagedPluginEvents members for the sinks to bind.
        /// </summary>
        public event AFTPluginExitedHandler PluginExitedEvent;
        public event AFTPluginRequestsPopup PluginRequestedPopupEvent;

        #endregion

        /// <summary>
        /// COM creation needs this public parameterless constructor. Creating PluginHost loads
        /// AFTPluginInterface.dll, and it throws if that file cannot be found.
        /// </summary>
        public ManagedPlugin() 
        {
            m_host = new PluginHost();
            m_pluginDict = new Dictionary<string,IAFTPlugin>();
            m_pluginDict.Clear();
        }

        /// <summary>
        /// Find and stop all active plugins.
        /// </summary>
        public void StopAllPlugins()
        {
            // Each instance is stopped before it is disposed. The dictionary is cleared only after
            // the loop, because modifying it while enumerating throws InvalidOperationException.
            // An exception from Stop or Dispose ends the loop before Clear runs.
            foreach (KeyValuePair<string, IAFTPlugin> element in m_pluginDict)
            {
                element.Value.Stop();
                element.Value.Dispose();
            }

            m_pluginDict.Clear();
        }

        /// <summary>
        /// Set the folder to retrieve the plugins from.
        /// </summary>
        /// <param name="a_path"></param>
        public void SetPluginDirectory(string a_path)
        {
            // Entries accumulate across calls. A plugin whose unique name is already registered
            // raises a message box during discovery instead of replacing the entry.
            m_host.findPlugins(a_path);
        }

        /// <summary>
        /// Retrieves the list of available plugins that were found in the
        /// specified search path.
        /// </summary>
        /// <returns></returns>
        public string GetListOfPlugins()
        {
            return m_host.getAvailablePlugins();
        }

        /// <summary>
        /// Initialize the plugin in this class and allocate it.
        /// </summary>
        /// <param name="a_uniquePluginName">This is the unique name for the plugin.</param>
        /// <returns>A unique GUID as a string for this plugin instance. If this is empty, it is an error and the plugin did not get initialized.</returns>
        public string InitPlugin(string a_uniquePluginName)
        {
            // The id is generated before the lookup and is discarded if no plugin can be created.
            string result = Guid.NewGuid().ToString();
            IAFTPlugin plugin = m_host.getPlugin(a_uniquePluginName);

            if (plugin != null)
            {
                // Initialize runs before the instance is added to m_pluginDict. Events it fires
                // during Initialize cannot be mapped to an id and are not forwarded.
                plugin.Initialize();

                plugin.exitingPlugin += new PluginExitEventHandler(PluginWidgetExited);
                plugin.popupRequest += new PluginPopupEventHandler(PluginWidgetRequestingPopup);

                // The key is a new GUID, so this Add does not collide with an existing id.
                m_pluginDict.Add(result, plugin);
            }
            else { result = ""; }   // Empty indicates failure.

            return result;
        }

        /// <summary>
        /// Set the login and company prefix for the plugin if it acts on
        /// database as a widget.
        /// </summary>
        /// <param name="a_pluginId"></param>
        /// <param name="a_login"></param>
        /// <param name="a_companyPrefix"></param>
        public void SetLoginCompany(string a_pluginId, string a_login, string a_companyPrefix)
        {
            IAFTPlugin plugin = null;
            // An unknown id is ignored without any error.
            m_pluginDict.TryGetValue(a_pluginId, out plugin);
            if (plugin != null)
            {
                plugin.SetLoginCompany(a_login, a_companyPrefix);
            }
        }

        /// <summary>
        /// Start the plugin's main widget and initialize itself.
        /// </summary>
        /// <param name="a_pluginId"></param>
        public bool StartPlugin(string a_pluginId)
        {
            IAFTPlugin plugin = null;
            m_pluginDict.TryGetValue(a_pluginId, out plugin);
            bool result = false;

            if (plugin != null)
            {
                // Gives false for an unknown id, otherwise the plugin's own Start result.
                result = plugin.Start();
            }

            return result;
        }

        /// <summary>
        /// Stop the plugin's main widget.
        /// </summary>
        /// <param name="a_pluginId"></param>
        public bool StopPlugin(string a_pluginId)
        {
            IAFTPlugin plugin = null;
            m_pluginDict.TryGetValue(a_pluginId, out plugin);
            bool result = false;

            if (plugin != null)
            {
                // The instance is disposed and forgotten even when Stop returns false. Any later
                // event it raises finds no id and is dropped.
                result = plugin.Stop();
                plugin.Dispose();
                m_pluginDict.Remove(a_pluginId);
            }

            return result;
        }

        /// <summary>
        /// Retrieve the main plugin window's handle.
        /// </summary>
        /// <param name="a_pluginId"></param>
        /// <returns></returns>
        public IntPtr GetPluginWindowHandle(string a_pluginId)
        {
            IAFTPlugin plugin = null;
            m_pluginDict.TryGetValue(a_pluginId, out plugin);
            // IntPtr.Zero is returned for an unknown id.
            IntPtr result = IntPtr.Zero;

            if (plugin != null)
            {
                result = plugin.WindowHandle;
            }

            return result;
        }

        /// <summary>
        /// Close a window from its window handle.
        /// </summary>
        /// <param name="a_windowHandle"></param>
        public void CloseWindowFromHandle(int a_windowHandle)
        {
            // FromHandle returns null for handles that do not belong to a WinForms control in this
            // process. Disposing the control destroys its window.
            System.Windows.Forms.Control f = System.Windows.Forms.Control.FromHandle(new IntPtr(a_windowHandle));
            if (f != null)
            {
                f.Dispose();
            }
        }

        /// <summary>
        /// Call this method to respond to an exiting event from a plugin.
        /// </summary>
        /// <param name="sender">What object fired the event.</param>
        /// <param name="e">Additional message information.</param>
        private void PluginWidgetExited(Object sender, AFTPluginExitEventArgs e)
        {
            // Forwarded only when the sender is a registered instance and a handler or COM sink is
            // attached.
            string id = this.findObjectID(sender);
            if (id != null && PluginExitedEvent != null)
                PluginExitedEvent(id, e.Message);
        }

        /// <summary>
        /// Call this method to respond when a plugin has to launch a popup
        /// window within the client UI.
        /// </summary>
        /// <param name="sender">What object fired the event.</param>
        /// <param name="e">A pair of plugin event arguments holding the popup window handle.</param>
        private void PluginWidgetRequestingPopup(Object sender, AFTPluginPopupEventArgs e)
        {
            string id = this.findObjectID(sender);
            if (id != null && PluginRequestedPopupEvent != null)
                PluginRequestedPopupEvent(id, e.PopupHandle );
        }

        /// <summary>
        /// Find the string ID of the object passed to us.  The ID is the
        /// GUID that identifies the plugin instance to the plugin host
        /// instance.
        /// </summary>
        /// <param name="toFind">The object we want to find.</param>
        /// <returns>Returns a string that stores the GUID of the object to find.</returns>
        private string findObjectID(Object toFind)
        {
            string result = null;

            // Search all live handles.
            IAFTPlugin plugin = toFind as IAFTPlugin;

            if (plugin != null)
            {
                foreach (KeyValuePair<string, IAFTPlugin> element in this.m_pluginDict)
                {
                    IAFTPlugin currentPlugin = element.Value;
                    // Matching goes through the plugin's Equals, so an override of it changes
                    // which id is found. The search is a linear scan over live instances.
                    if (plugin.Equals(currentPlugin))
                    {
                        result = element.Key;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
