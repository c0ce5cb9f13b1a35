using System;

namespace AFTPluginInterface
{
    /// <summary>
    /// Event arguments to store the message that a plugin sends
    /// when it exits.
    /// </summary>
    public class AFTPluginExitEventArgs : EventArgs
    {
        /// <summary>
        /// Default constructor to set the message that the plugin wants
        /// to set.
        /// </summary>
        /// <param name="message">The message the plugin wants to come back
        /// to the plugin host.</param>
        public AFTPluginExitEventArgs(string message)
        {
            // May be null. It is passed unchanged to clients as the exit message.
            m_message = message;
        }

        private String m_message;
        /// <summary>
        /// The message that the plugin wants to send back to the
        /// host.
        /// </summary>
        public String Message { get { return m_message; } set { m_message = value; } }
    }
}
