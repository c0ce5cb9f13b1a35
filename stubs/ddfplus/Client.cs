// Stand-in for the vendor's ddfplus .NET library: the live feed client. Setting Symbols connects to
// Connection.Server (the stand-in feed server in stubs/ddfplus-server), logs in and subscribes; the
// lines that the server sends are raised as events on the client's reader thread.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ddfplus
{
    public class Client
    {
        public class NewTimestampEventArgs : EventArgs { public DateTime Timestamp; }
        public class NewQuoteEventArgs : EventArgs { public Quote Quote; }
        public class NewBookQuoteEventArgs : EventArgs { public BookQuote BookQuote; }
        public class NewMessageEventArgs : EventArgs { public byte[] Message; }
        public class ErrorEventArgs : EventArgs { public Error Error; public string Description; }

        public delegate void NewTimestampEventHandler(object sender, NewTimestampEventArgs e);
        public delegate void NewQuoteEventHandler(object sender, NewQuoteEventArgs e);
        public delegate void NewBookQuoteEventHandler(object sender, NewBookQuoteEventArgs e);
        public delegate void NewMessageEventHandler(object sender, NewMessageEventArgs e);
        public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

        public event NewTimestampEventHandler NewTimestamp;
        public event NewQuoteEventHandler NewQuote;
        public event NewBookQuoteEventHandler NewBookQuote;
        public event NewMessageEventHandler NewMessage;
        public event ErrorEventHandler Error;

        private string m_symbols = "";
        private StreamWriter m_writer;
        private Thread m_reader;

        /// <summary>
        /// The comma-separated symbols subscribed; setting it sends the new list to the server.
        /// </summary>
        public string Symbols
        {
            get { return m_symbols; }
            set
            {
                lock (this)
                {
                    m_symbols = value ?? "";
                    if (m_reader == null)
                    {
                        m_reader = new Thread(Run) { IsBackground = true };
                        m_reader.Start();
                    }
                    else if (m_writer != null)
                    {
                        m_writer.WriteLine("SUBSCRIBE " + m_symbols);
                    }
                }
            }
        }

        private void Run()
        {
            string[] server = Connection.Server.Split(':');
            TcpClient tcp;
            try
            {
                tcp = new TcpClient(server[0], server.Length > 1 ? int.Parse(server[1]) : 7500);
            }
            catch (Exception e)
            {
                RaiseError(ddfplus.Error.ConnectionFail, "Cannot connect to " + Connection.Server + ": " + e.Message);
                return;
            }
            using (tcp)
            {
                var reader = new StreamReader(tcp.GetStream(), Encoding.ASCII);
                var writer = new StreamWriter(tcp.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\n" };
                writer.WriteLine("LOGIN " + Connection.Username + " " + Connection.Password);
                string line = reader.ReadLine();
                if (line != "OK")
                {
                    RaiseError(ddfplus.Error.ServerLockout, "Login refused for " + Connection.Username);
                    return;
                }
                Connection.OnStatusChange(this, Net.Status.Disconnected, Net.Status.Connected);
                lock (this)
                {
                    m_writer = writer;
                    writer.WriteLine("SUBSCRIBE " + m_symbols);
                }
                try
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        Dispatch(line.Split('|'));
                    }
                }
                catch (IOException) { }
                RaiseError(ddfplus.Error.UnexpectedDisconnect, "The server closed the connection");
                Connection.OnStatusChange(this, Net.Status.Connected, Net.Status.Disconnected);
            }
        }

        private void Dispatch(string[] f)
        {
            switch (f[0])
            {
                case "T": NewTimestamp?.Invoke(this, new NewTimestampEventArgs { Timestamp = Feed.Time(f[1]) }); break;
                case "Q": NewQuote?.Invoke(this, new NewQuoteEventArgs { Quote = Quote.Parse(f) }); break;
                case "B": NewBookQuote?.Invoke(this, new NewBookQuoteEventArgs { BookQuote = BookQuote.Parse(f) }); break;
                case "M": NewMessage?.Invoke(this, new NewMessageEventArgs { Message = Encoding.ASCII.GetBytes(f[1]) }); break;
            }
        }

        private void RaiseError(Error error, string description)
        {
            Error?.Invoke(this, new ErrorEventArgs { Error = error, Description = description });
        }
    }
}
