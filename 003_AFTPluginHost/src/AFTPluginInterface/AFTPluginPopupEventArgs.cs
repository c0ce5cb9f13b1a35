using System;

namespace AFTPluginInterface
{
    /// <summary>
    /// Event arguments to store the information about the popup window
    /// that a plugin wants to open.
    /// </summary>
    public class AFTPluginPopupEventArgs : EventArgs
    {
        /// <summary>
        /// Create a new pair of plugin arguments.  To be used by a plugin
        /// when it wishes to launch a popup.
        /// </summary>
        /// <param name="windowHandle">
        /// This is the handle of the window, when returned by the window's
        /// Handle value.  For example, IntPtr popupHandle = plugindialog.Handle;
        /// </param>
        public AFTPluginPopupEventArgs(IntPtr windowHandle)
        {
            // The handle is stored without any check and forwarded to clients as is.
            m_popupHandle = windowHandle;
        }

        private IntPtr m_popupHandle;
        /// <summary>
        /// The window handle to the popup window.
        /// </summary>
        public IntPtr PopupHandle { get { return m_popupHandle; } set { m_popupHandle = value; } }

        /// <summary>
        /// Only PopupHandle is forwarded by ManagedPlugin to PluginRequestedPopupEvent, so clients
        /// do not receive this title.
        /// </summary>
        private string m_popupTitle;
        /// <summary>
        /// This is an optional title that the caller can set while
        /// issuing the popup event.  It can be used by the client application
        /// to show the title of the popup.  For example, if the popup is a dialog
        /// of some kind, this would be that dialog's caption.
        /// </summary>
        public string Title { get { return m_popupTitle; } set { m_popupTitle = value; } }
    }
}
