/*
 * Serves as an IAFTPlugin that is itself the plugin window. Initialize hooks FormClosed to
 * exitingPlugin, so Stop, or the user closing the form, reports the exit. Start titles and shows
 * the form, opens a second form and reports that form's handle through popupRequest.
 */
using System;
using System.Windows.Forms;
using AFTPluginInterface;

namespace ExamplePlugin
{
    /// <summary>
    /// A small plugin window: Start shows it and opens a popup, Stop closes it.
    /// </summary>
    public class ExamplePlugin : Form, IAFTPlugin
    {
        private string m_login = "";

        public string DisplayName { get { return "Example Plugin"; } }
        public string UniqueName { get { return "ExamplePlugin"; } }
        public string Author { get { return "Example"; } }
        public string Description { get { return "A plugin window that opens a popup."; } }
        public string Version { get { return "1.0"; } }
        /// <summary>
        /// Reading Handle creates the window if it does not exist yet, so this works before Start
        /// shows the form.
        /// </summary>
        public IntPtr WindowHandle { get { return Handle; } }

        public event PluginExitEventHandler exitingPlugin;
        public event PluginPopupEventHandler popupRequest;

        public void Initialize()
        {
            Text = DisplayName;
            FormClosed += (s, e) => exitingPlugin?.Invoke(this, new AFTPluginExitEventArgs(Text + " closed"));
        }

        public void SetLoginCompany(string a_login, string a_companyPrefix)
        {
            // With a_login "user" and a_companyPrefix "demo" this stores "demo:user", which Start
            // appends to the title.
            m_login = a_companyPrefix + ":" + a_login;
        }

        public bool Start()
        {
            Text = DisplayName + " - " + m_login;
            Show();
            Form popup = new Form { Text = "Example Popup", Width = 200, Height = 100 };
            popup.Show();
            popupRequest?.Invoke(this, new AFTPluginPopupEventArgs(popup.Handle) { Title = popup.Text });
            return true;
        }

        public bool Stop()
        {
            Close();
            return true;
        }
    }
}
