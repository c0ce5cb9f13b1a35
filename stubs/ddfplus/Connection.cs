// Stand-in for the vendor's ddfplus .NET library: the feed connection's settings and status events.
using System;
using System.Collections.Generic;

namespace ddfplus
{
    public enum Error { ServerLockout, ConnectionFail, UnexpectedDisconnect }

    public enum Permission { Undefined, Realtime, RealtimeSnapshot, Delayed }

    /// <summary>
    /// Settings shared by every feed client of the process; Server is "host" or "host:port".
    /// </summary>
    public static class Connection
    {
        public delegate void StatusChangeEventHandler(object sender, Net.StatusChangeEventArgs e);

        public static event StatusChangeEventHandler StatusChange;

        public static string Username;
        public static string Password;
        public static string Server = "localhost";
        public static readonly Dictionary<string, string> Properties = new Dictionary<string, string>();

        internal static void OnStatusChange(object sender, Net.Status previous, Net.Status current)
        {
            StatusChange?.Invoke(sender, new Net.StatusChangeEventArgs(previous, current));
        }
    }
}

namespace ddfplus.Net
{
    public enum Status { Disconnected, Connected, Error }

    public class StatusChangeEventArgs : EventArgs
    {
        public StatusChangeEventArgs(Status previous, Status current)
        {
            PreviousStatus = previous;
            NewStatus = current;
        }

        public Status PreviousStatus { get; }
        public Status NewStatus { get; }
    }
}
