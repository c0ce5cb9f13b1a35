using AFTPluginInterface;
using System;
using System.Linq;

namespace AFTPluginInterface
{
    /// <summary>
    /// Signature for a callback function for when the plugin wants to 
    /// exit.
    /// </summary>
    /// <param name="sender">The plugin that made the request.</param>
    /// <param name="e">Any additional arguments that needs to be passed.</param>
    public delegate void PluginExitEventHandler(Object sender, AFTPluginExitEventArgs e);

    /// <summary>
    /// Signature for a callback function for when the plugin wants to 
    /// open a popup.
    /// </summary>
    /// <param name="sender">The plugin that made the request.</param>
    /// <param name="e">The arguments holding the popup window handle.</param>
    public delegate void PluginPopupEventHandler(Object sender, AFTPluginPopupEventArgs e);

    /// <summary>
    /// An IAFTPlugin is the basic interface that all 
    /// IAFTPlugins must adhere to in order to interface
    /// with the AFTPluginHost.
    /// </summary>
    public interface IAFTPlugin : IDisposable
    {
        /// <summary>
        /// Retrieve the name of this plugin.
        /// </summary>
        string DisplayName
        {
            // Must be non-empty. An empty DisplayName, Author, Description, Version or UniqueName
            // keeps the plugin out of the available list.
            get;
        }

        /// <summary>
        /// Retrieve the unique name of the plugin.
        /// </summary>
        string UniqueName
        {
            // Key used to register the plugin and to find it in InitPlugin. It must be distinct
            // across every plugin found in the folder, because a duplicate is rejected.
            get;
        }

        /// <summary>
        /// Retrieve the author of the plugin.
        /// </summary>
        string Author
        {
            get;
        }

        /// <summary>
        /// Retrieve the description of the plugin.
        /// </summary>
        string Description
        {
            get;
        }

        /// <summary>
        /// Retrieve the version from the plugin.
        /// </summary>
        string Version
        {
            get;
        }

        /// <summary>
        /// Retrieves the window handle from this plugin.
        /// </summary>
        IntPtr WindowHandle
        {
            // The host drives each instance in the order construct, Initialize, optional
            // SetLoginCompany, Start, Stop, Dispose. Events must pass the plugin instance itself
            // as sender, or the host cannot map them to an id.
            get;
        }

        /// <summary>
        /// Initializes this plugin allowing things like the window
        /// handle to be assigned and to prepare other windows
        /// for starting using default settings.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Assigns the login and company prefix that Start uses.
        /// </summary>
        void SetLoginCompany(string a_login, string a_companyPrefix);

        /// <summary>
        /// Starts this plugin using the previously assigned specific
        /// login and database path settings.
        /// </summary>
        bool Start();

        /// <summary>
        /// Stop this plugin, allowing it to clean up any
        /// open database connections or other dependencies.
        /// </summary>
        bool Stop();

        /// <summary>
        /// Event for when this plugin is needing to exit upon error.
        /// </summary>
        event PluginExitEventHandler exitingPlugin;

        /// <summary>
        /// Event to be fired when the a plugin dialog, window, application
        /// desires to create a popup.
        /// </summary>
        event PluginPopupEventHandler popupRequest;
    }
}
