/*
 * Exposes the ddfplus streaming and historical clients to COM callers. CreateConnection sets the
 * static connection settings, hooks handlers to the feed and starts a background worker. The feed
 * callbacks copy each quote, book quote or timestamp into shared queues under dataQueueLock and
 * signal threadSyncEvent; ThreadProc then moves them out and raises OnNewBookQuote, OnNewQuote and
 * OnNewTimeStamp on its own thread. Errors, messages and connection-status changes are raised
 * directly on the thread the feed calls back on. RemoveConnection stops the worker and unhooks the
 * handlers, so it must follow a CreateConnection, and the request methods run historical downloads
 * synchronously.
 */
using System;
using System.Collections;
using System.Threading;
using System.Collections.Generic;


using System.IO;
using System.Text;

using ddfplus;
using Historical = ddfplus.Historical.Client;


namespace ddfpluscom
{
    /// <summary>
    /// Makes the events below visible to COM clients through IClientEvents, whose method names
    /// match these event names.
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfaces(
        typeof(IClientEvents)
    )]
    public class Client : IClient
    {
        /// <summary>
        /// Created by CreateConnection and set to null by RemoveConnection; Symbols and the status
        /// handler dereference it without a null check.
        /// </summary>
        private ddfplus.Client _client;

       /// <summary>
       /// Joined by plain concatenation in LogMessage; the LogFilePath setter makes sure the folder
       /// part ends with a backslash.
       /// </summary>
       private string logFilePath;
       private string logFileName;
        


       #region Event handler variables
        /// <summary>
        /// The delegate instances are kept so RemoveConnection can unsubscribe exactly the ones
        /// that were added.
        /// </summary>
        private ddfplus.Client.NewTimestampEventHandler timeStampHandler;
        private ddfplus.Client.NewBookQuoteEventHandler bookQuoteHandler;
        private ddfplus.Client.NewMessageEventHandler messageHandler;
        private ddfplus.Client.NewQuoteEventHandler quoteHandler;
        private ddfplus.Client.ErrorEventHandler errorHandler;
        private ddfplus.Connection.StatusChangeEventHandler statusChangeHandler;
        #endregion

        /// <summary>
        /// Written under workerLock by RemoveConnection, but the feed handlers read it without a
        /// lock and simply drop data once it is true.
        /// </summary>
        private bool shuttingDown;
        /// <summary>
        /// Exchange names already warned about. It is created in the constructor and never cleared,
        /// so each exchange is reported at most once per Client object.
        /// </summary>
        Hashtable exchangePermissionHash;

        AutoResetEvent threadSyncEvent;
        /// <summary>
        /// Quotes whose Subrecord is '7' are queued in full, while all other quotes land here and
        /// are reduced to the newest one per symbol.
        /// </summary>
        QuotesCache nontradeQuotesCache;
        Object dataQueueLock;

        Queue<NewQuote> quoteQueue;
        Queue<NewBookQuote> bookQuoteQueue;
        Queue<DateTime> timeStampQueue;

        Thread workerThread;
        Object workerLock;


        #region Events

        public event NewTimeStampHandler OnNewTimeStamp;
        public event NewQuoteHandler OnNewQuote;
        public event NewBookQuoteHandler OnNewBookQuote;
        public event NewMessageHandler OnNewMessage;
        public event ErrorHandler OnError;
        #endregion

        public Client()
        {
            exchangePermissionHash = new Hashtable();
        }



        ~Client()
        {

        }

        /// <summary>
        /// Creates a new client and log any message that you will get.
        /// </summary>
        public void CreateConnection(string userName, string password, string hostName)
        {
            // LogMessage writes an empty line for an empty string, so these two calls add blank
            // separator lines before the banner.
            LogMessage("");
            LogMessage("");
            LogMessage("\n\n\n ***** Making a new connection ***** \n");

            // These settings are set through the type name, not an instance, so they are static
            // and shared by every Client in the process.
            ddfplus.Connection.Username = userName;
            ddfplus.Connection.Password = password;
            ddfplus.Connection.Server = hostName;
            ddfplus.Connection.Properties["messagetracefilter"] = "*";
            ddfplus.Connection.Properties["streamingversion"] = "3";
            // Connected and disconnected messages
            statusChangeHandler = new ddfplus.Connection.StatusChangeEventHandler(_connection_Message);
            // StatusChange is a static event, so this handler is removed again in RemoveConnection
            // to avoid piling up handlers across repeated connections.
            ddfplus.Connection.StatusChange += statusChangeHandler;
            _client = new ddfplus.Client();
            timeStampHandler = new ddfplus.Client.NewTimestampEventHandler(_client_NewTimestamp);
            _client.NewTimestamp += timeStampHandler;
            quoteHandler = new ddfplus.Client.NewQuoteEventHandler(_client_NewQuote);
            _client.NewQuote += quoteHandler;
            bookQuoteHandler = new ddfplus.Client.NewBookQuoteEventHandler(_client_NewBookQuote);
            _client.NewBookQuote += bookQuoteHandler;
            messageHandler = new ddfplus.Client.NewMessageEventHandler(_client_NewMessage);
            _client.NewMessage += messageHandler;
            errorHandler = new ddfplus.Client.ErrorEventHandler(_client_Error);
            _client.Error += errorHandler;

            /////////////////////////////////////
            // Create worker thread and related objects
            shuttingDown = false;
            // The event starts unsignalled, so the worker's first wait times out unless feed data
            // has already arrived.
            threadSyncEvent = new AutoResetEvent(false);
            nontradeQuotesCache = new QuotesCache();

            quoteQueue = new Queue<NewQuote>();
            bookQuoteQueue = new Queue<NewBookQuote>();
            timeStampQueue = new Queue<DateTime>();

            // The feed handlers and the worker's drain both lock dataQueueLock, so it is set
            // before either can run. The worker is a background thread, so it never keeps the
            // host process alive.
            workerThread = new Thread(new ThreadStart(this.ThreadProc)) { IsBackground = true };
            // ThreadProc locks workerLock right after its first wait, so both lock objects are
            // assigned before Start is called.
            workerLock = new Object();
            dataQueueLock = new Object();

            // Start the thread
            workerThread.Start();

        }


        /// <summary>
        /// Removes connection between the client and the data stream. Remember to log out every time you
        /// create connections.
        /// </summary>
        public void RemoveConnection()
        {

            // Setting the flag under workerLock means a dispatch already in progress finishes
            // before the worker sees it. Anything still queued at that point is discarded.
            lock (workerLock)
            {
                shuttingDown = true;
            }
            // Blocks until the worker exits, usually within one 100 ms wait plus any dispatch in
            // progress. Calling this from a handler of OnNewQuote, OnNewBookQuote or
            // OnNewTimeStamp would make the worker wait on itself and never return.
            workerThread.Join();

            if (_client != null)
            {

                // Unsubscribes the same delegate instances created in CreateConnection; after this
                // no feed callback reaches this object.
                _client.NewTimestamp -= timeStampHandler;
                _client.NewQuote -= quoteHandler;
                _client.NewBookQuote -= bookQuoteHandler;
                _client.NewMessage -= messageHandler;
                _client.Error -= errorHandler;
                ddfplus.Connection.StatusChange -= statusChangeHandler;

                _client = null;
            }


        }

        public void ReleaseCom()
        {
            // Forces a full collection and waits for finalizers, which runs the BarData and
            // TickData finalizers for results the caller has already released.
            System.GC.Collect(); System.GC.WaitForPendingFinalizers();
        }


        public void requestIntraDayBars(string a_userName, string a_password, string a_symbol,
                                        DateTime a_beginDateTime, DateTime a_endDateTime, int a_interval,
                                        out IBarData a_barData)
        {
            Historical.Request request = null;
            // A symbol containing " #F" is cut at its first occurrence and sent as a nearby minute
            // request. For example, "ABC #F" becomes "ABC"; Remove drops everything from that
            // index to the end.
            if (a_symbol.Contains(" #F"))
            {
                String modifiedSymbol = a_symbol;
                int index = modifiedSymbol.IndexOf(" #F");
                modifiedSymbol = modifiedSymbol.Remove(index);

                Historical.NearbyMinuteRequest nearbyMinuteRequest = new Historical.NearbyMinuteRequest();
                nearbyMinuteRequest.Symbol = modifiedSymbol;
                // The cast is unchecked, so an interval above 32767 wraps around; for example,
                // 40000 becomes -25536.
                nearbyMinuteRequest.Interval = (short)a_interval;
                request = nearbyMinuteRequest;
            }
            else
            {
                Historical.MinuteRequest minRequest = new Historical.MinuteRequest();
                minRequest.Symbol = a_symbol;
                minRequest.Interval = (short)a_interval;
                request = minRequest;
            }
            
            request.Username = a_userName;
            request.Password = a_password;
            request.Start = a_beginDateTime;
            request.End = a_endDateTime;
            request.DownloadFormat = Historical.DownloadFormat.CSV;
            request.GZip = true;
            request.Deflate = true;

            try
            {
                // GetResponse blocks the calling thread until the download returns. Any exception
                // leaves a_barData null and only writes to the log, so COM callers must test for
                // null.
                List<Historical.IRecord> barList = request.GetResponse();
                a_barData = new BarData(true);
                // The symbol is stored as the caller passed it, including any " #F" suffix, not
                // the modified form that was requested.
                a_barData.m_symbol = a_symbol;
                
                BarData barData = a_barData as BarData;
                if (barData != null)
                {
                    barData.setBarList(ref barList);
                }
            }
            catch (Exception e)
            {
                a_barData = null;
                string messageString = "[EXCEPTION] Exception occurred while executing intraday request for: " +
                a_symbol + ". Details: \n" + e.Message +
                (e.InnerException != null ? "\n- " + e.InnerException.Message : "");
                LogMessage(messageString);
            }

        }


        public void requestHistoricalBars(string a_userName, string a_password, string a_symbol,
                                          DateTime a_beginDateTime, DateTime a_endDateTime, HistoricalRequestType a_requestType,
                                          out IBarData a_barData)
        {
            // The cast keeps the numeric value, so DAILY 0, WEEKLY 3 and MONTHLY 6 are sent as the
            // EODData values with those numbers; UNIDENTIFIED is sent as -1.
            Historical.EODData eodData = (Historical.EODData)a_requestType;
            String modifiedSymbol = a_symbol;
            if (a_symbol.Contains(" #F"))
            {
                int index = modifiedSymbol.IndexOf(" #F");
                modifiedSymbol = modifiedSymbol.Remove(index);
                // For " #F" symbols the suffix is replaced by "Z99", so "ABC #F" becomes "ABCZ99",
                // and the switch picks the futures variant of the period. UNIDENTIFIED matches no
                // case and keeps its cast value.
                modifiedSymbol += "Z99";
                switch (a_requestType)
                {
                    case HistoricalRequestType.DAILY: eodData = Historical.EODData.FUTURES_DAILY; break;
                    case HistoricalRequestType.WEEKLY: eodData = Historical.EODData.FUTURES_WEEKLY; break;
                    case HistoricalRequestType.MONTHLY: eodData = Historical.EODData.FUTURES_MONTHLY; break;
                }
            }

            Historical.EODRequest request = new Historical.EODRequest(eodData);
            request.Username = a_userName;
            request.Password = a_password;
            request.Symbol = modifiedSymbol;
            request.Start = a_beginDateTime;
            request.End = a_endDateTime;
            request.DownloadFormat = Historical.DownloadFormat.CSV;
            request.GZip = true;
            request.Deflate = true;

            try
            {
                List<Historical.IRecord> barList = request.GetResponse();
                a_barData = new BarData(false);
                a_barData.m_symbol = a_symbol;

                BarData barData = a_barData as BarData;
                if (barData != null)
                {
                    barData.setBarList(ref barList);
                }
            }
            catch (Exception e)
            {
                a_barData = null;
                String messageString = "[EXCEPTION] Exception occurred while executing historical request for: " +
                a_symbol + ". Details: \n" + e.Message +
                (e.InnerException != null ? "\n- " + e.InnerException.Message : "");
                LogMessage(messageString);
            }
        }

        public void requestTicks(string a_userName, string a_password, string a_symbol,
                                 DateTime a_beginDateTime, DateTime a_endDateTime, out ITickData a_tickData)
        {
            // Unlike the bar requests, this one does no " #F" rewriting, asks for XML and does not
            // set the compression flags.
            Historical.TickRequest request = new Historical.TickRequest();
            request.Username = a_userName;
            request.Password = a_password;
            request.Symbol = a_symbol;
            request.Start = a_beginDateTime;
            request.End = a_endDateTime;
            request.DownloadFormat = Historical.DownloadFormat.XML;

            try
            {
                // On failure a_tickData is null and the details go only to the log file.
                List<Historical.IRecord> tickList = request.GetResponse();
                a_tickData = new TickData();
                a_tickData.m_symbol = a_symbol;

                TickData tickData = a_tickData as TickData;
                if (tickData != null)
                {
                    tickData.setTickList(ref tickList);
                }
            }
            catch (Exception e)
            {
                a_tickData = null;
                String messageString = "[EXCEPTION] Exception occurred while executing raw tick request for: " +
                a_symbol + ". Details: \n" + e.Message +
                (e.InnerException != null ? "\n- " + e.InnerException.Message : "");
                LogMessage(messageString);
            }
        }


        /// <summary>
        /// Sets subscribed symbols
        /// </summary> 
        public string Symbols
        {
            // Reading this property always throws; only the setter is usable.
            get { throw new Exception("The method or operation is not implemented."); }

            set
            {
                LogMessage("[REQUEST] Requesting quotes for symbols: " + value);
                
                // Throws NullReferenceException if called before CreateConnection or after
                // RemoveConnection, because _client is null then.
                _client.Symbols = value;
                LogMessage("[REQUEST CONFIRMATIOn] Successfully request quotes for symbols: " + value);

            }
        }

        public string LogFilePath
        {
            set
            {
                logFilePath = value;

                // A null value throws here. A folder given without a trailing backslash gets one,
                // so "C:\logs" becomes "C:\logs\".
                if (!logFilePath.EndsWith("\\"))
                {
                    logFilePath = logFilePath + "\\";
                }

            }
            get { return this.logFilePath; }

        }


        public string LogFileName
        {
            set
            {
                logFileName = value;

            }
            get { return this.logFileName; }

        }


        #region Event handlers
        /// <summary>
        /// Responds to the NewQuote event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e"> Quote object</param>
        private void _client_NewQuote(object sender, ddfplus.Client.NewQuoteEventArgs e)
        {
            // The flag is read without the lock, so a quote that slips past it may still be
            // queued, but the worker discards it once shutting down.
            if (shuttingDown)
            {
                return;
            }

            try
            {
                ddfplus.Quote quote = e.Quote;
                // A quote with no "combined" session is ignored completely, including for the
                // permission warning.
                ddfplus.Session session = (quote != null) ? e.Quote.Sessions["combined"] : null;
                if (quote != null && session != null)
                {
                    NewQuote newQuote = new NewQuote();
                    newQuote.Quote = quote;
                    newQuote.Session = session;

                    ddfplus.Session previousSession = (quote != null) ? e.Quote.Sessions["previous"] : null;
                    if (previousSession != null)
                        newQuote.PreviousSession = previousSession;

                    // Quotes with Subrecord '7' are all delivered in arrival order; any other
                    // quote for the same symbol may be replaced by a newer one before the worker
                    // drains.
                    if (newQuote.Subrecord == '7')
                    {
                        lock (dataQueueLock)
                        {
                            quoteQueue.Enqueue(newQuote);
                            // Setting the event inside the lock means the worker cannot miss an
                            // item enqueued here: if it has already drained, the event stays set
                            // for its next wait.
                            threadSyncEvent.Set();
                        }
                    }
                    else
                    {
                        lock (dataQueueLock)
                        {
                            nontradeQuotesCache.CacheQuote(newQuote);
                            threadSyncEvent.Set();
                        }
                    }

                   
                    // Warns once per exchange whenever a quote's permission is neither Realtime
                    // nor Undefined. The warning is raised on the feed thread, not the worker
                    // thread.
                    if ((quote.Permission != ddfplus.Permission.Realtime) 
                         && (quote.Permission != ddfplus.Permission.Undefined) 
                         && (!exchangePermissionHash.ContainsKey(quote.ExchangeName)))
                    {
                        exchangePermissionHash.Add(quote.ExchangeName, quote.ExchangeName);
                        string description = "Barchart Data Feed Information: This account does not have Real-Time quotes permission for the exchange - " + quote.ExchangeName; 
                        OnError?.Invoke(DdfError.Other, description);
                    }
                }
            }
            catch (Exception exception)
            {
                string messageString = "[EXCEPTION] Exception occurred while executing level 1 request. Details: \n" + exception.Message +
                (exception.InnerException != null ? "\n- " + exception.InnerException.Message : "");
                LogMessage(messageString);
            }


        }

        /// <summary>
        /// Responds to the NewBookQuote event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e"> BookQuote object</param>
        private void _client_NewBookQuote(object sender, ddfplus.Client.NewBookQuoteEventArgs e)
        {
            if (shuttingDown)
            {
                return;
            }
            try
            {
                // Decodes Source as ASCII only for the trace line; the copy below keeps the raw
                // bytes.
                System.Diagnostics.Trace.TraceInformation("New book quote received. Source: {0}", System.Text.Encoding.ASCII.GetString(e.BookQuote.Source));

                NewBookQuote newBookQuote = new NewBookQuote();

                // The snapshot copies the arrays, because the worker raises the event after this
                // callback has returned.
                newBookQuote.BookQuote = e.BookQuote;

                lock (dataQueueLock)
                {
                    bookQuoteQueue.Enqueue(newBookQuote);
                    threadSyncEvent.Set();                
                }
            }
            catch (Exception exception)
            {
                string messageString = "[EXCEPTION] Exception occurred while executing level 1 request. Details: \n" + exception.Message +
                (exception.InnerException != null ? "\n- " + exception.InnerException.Message : "");
                LogMessage(messageString);
            }
          
        }
        /// <summary>
        /// Responds to the NewTimestamp event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e"> TimeStamp object</param>
        private void _client_NewTimestamp(object sender, ddfplus.Client.NewTimestampEventArgs e)
        {
            if (shuttingDown)
            {
                return;
            }
            System.Diagnostics.Trace.TraceInformation("New timestamp: {0}", e.Timestamp);
            lock (dataQueueLock)
            {
                // Timestamps are queued in full, not coalesced, and reach listeners after any book
                // quotes and quotes from the same drain.
                timeStampQueue.Enqueue(e.Timestamp);
                threadSyncEvent.Set();
            }
        }



        private void _client_Error(object sender, ddfplus.Client.ErrorEventArgs e)
        {

            // This handler ignores shuttingDown, so errors are logged and raised even while the
            // connection is being removed.
            LogMessage("[RESPONSE] Error received from the API: " + e.Description);
            DdfError err = DdfError.Unknown;
            // Only these three feed errors get a specific DdfError; every other value is reported
            // as Unknown.
            switch (e.Error)
            {
                case ddfplus.Error.ServerLockout:
                    err = DdfError.ServerLockout;
                    break;
                case ddfplus.Error.ConnectionFail:
                    err = DdfError.ConnectionFailure;
                    break;
                case ddfplus.Error.UnexpectedDisconnect:
                    err = DdfError.UnexpectedDisconnection;
                    break;
                default:
                    break;
            }
            OnError?.Invoke(err, e.Description);

        }

        private void _client_NewMessage(object sender, ddfplus.Client.NewMessageEventArgs e)
        {
            if (shuttingDown)
            {
                return;
            }

            // The message bytes are decoded as ASCII, logged, and raised immediately on the feed
            // thread rather than through the worker.
            String message = System.Text.Encoding.ASCII.GetString(e.Message);

            LogMessage("[RESPONSE] Message received from the API: " + message);
            OnNewMessage?.Invoke(message);

        }


        /// <summary>
        /// Handling server connection status changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _connection_Message(object sender, ddfplus.Net.StatusChangeEventArgs e)
        {

            LogMessage("[RESPONSE] Connection Status changed. Previous staus: " + e.PreviousStatus.ToString() + ". New status: " + e.NewStatus.ToString());
            if (e.NewStatus == ddfplus.Net.Status.Disconnected)
            {
               
                // The critical note is written before the shuttingDown check, so it also appears
                // during a normal RemoveConnection.
                if (_client.Symbols.Length!= 0)
                {
                    LogMessage("[MESSAGE] **Critical**. Server status changed to disconnected while symbols were subscribed. Ignore this message if it is followed by a log out request.");
                }
                if (shuttingDown)
                {
                    return;
                }
                // Connection changes reach listeners as the plain strings "DISCONNECTED" and
                // "CONNECTED" through OnNewMessage, the same event that carries feed messages.
                OnNewMessage?.Invoke("DISCONNECTED");
            }
            else if (e.NewStatus == ddfplus.Net.Status.Connected)
            {
                OnNewMessage?.Invoke("CONNECTED");
            }
            else if (e.NewStatus == ddfplus.Net.Status.Error)
            {
                // An Error status is only logged; statuses other than Disconnected, Connected and
                // Error are only logged by the first line above.
                LogMessage("[MESSAGE] **Critical**. Error status received. Ignoring it.");
            }
        }

        #endregion
        /// <summary>
        /// Saves Messages to a text file.
        /// </summary>
        /// <param name="a_messageString"></param>
        private void LogMessage(string a_messageString)
        {
            try
            {
                // Each call opens the file, writes one line and closes it again; both branches
                // format the line identically, for example "<time in G format>: text." with a
                // trailing period.
                if (!File.Exists(logFilePath + logFileName))
                {
                    // Create a file to write to. 
                    using (TextWriter tw = TextWriter.Synchronized(File.CreateText(logFilePath + logFileName)))
                    {

                        string line = "";

                        // An empty message is written as a blank line with no timestamp.
                        if (a_messageString.Length > 0)
                        {
                            line = String.Format("{0:G}: {1}.", System.DateTime.Now, a_messageString);
                        }

                        tw.WriteLine(line);
                    }
                }
                else
                {
                    // This text is always added, making the file longer over time
                    // if it is not deleted.
                    using (TextWriter tw = TextWriter.Synchronized(File.AppendText(logFilePath + logFileName)))
                    {
                        string line = "";

                        if (a_messageString.Length > 0)
                        {
                            line = String.Format("{0:G}: {1}.", System.DateTime.Now, a_messageString);
                        }

                        tw.WriteLine(line);
                    }

                }

            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Runs on the background thread started by CreateConnection until RemoveConnection sets
        /// shuttingDown.
        /// </summary>
        public void ThreadProc()
        {
            // The local queues let the worker release dataQueueLock before raising events, so a
            // slow listener does not block the feed handlers.
            Queue<NewQuote> tradeQuotes = new Queue<NewQuote>();
            Queue<NewBookQuote> newBookQuotes = new Queue<NewBookQuote>();
            Queue<DateTime> newTimeStamps = new Queue<DateTime>();

            while (true)
            {

                // The 100 ms timeout makes the loop check shuttingDown regularly even when no data
                // arrives. Several Set calls before a wait collapse into a single wake, which is
                // why each drain empties everything.
                bool wasDataAvailable = threadSyncEvent.WaitOne(100);

                // workerLock is held through both draining and dispatch, so RemoveConnection
                // cannot proceed while events are being raised.
                lock (workerLock)
                {
                    if (shuttingDown)
                    {
                        break;
                    }
                    if (wasDataAvailable)
                    {
                        lock (dataQueueLock)
                        {
                            while (quoteQueue.Count > 0)
                            {
                                NewQuote quote = quoteQueue.Dequeue();
                                tradeQuotes.Enqueue(quote);
                            }

                            // The coalesced quotes follow the Subrecord '7' quotes, so a drained
                            // batch is not in arrival order across the two kinds.
                            foreach (NewQuote quote in nontradeQuotesCache.GetQuotes())
                            {
                                tradeQuotes.Enqueue(quote);
                            }
                            nontradeQuotesCache.ClearQuotes();


                            while (bookQuoteQueue.Count > 0)
                            {
                                NewBookQuote bookQuote = bookQuoteQueue.Dequeue();
                                newBookQuotes.Enqueue(bookQuote);
                            }

                            while (timeStampQueue.Count > 0)
                            {
                                DateTime timeStamp = timeStampQueue.Dequeue();
                                newTimeStamps.Enqueue(timeStamp);
                            }
                        }

                        // Dispatch order per wake is book quotes, then quotes, then timestamps,
                        // regardless of the order in which the feed delivered them.
                        while (newBookQuotes.Count > 0)
                        {
                            NewBookQuote bookQuote = newBookQuotes.Dequeue();
                            OnNewBookQuote?.Invoke(bookQuote);
                        }

                        while (tradeQuotes.Count > 0)
                        {
                            NewQuote quote = tradeQuotes.Dequeue();
                            OnNewQuote?.Invoke(quote);
                        }

                        while (newTimeStamps.Count > 0)
                        {
                            DateTime timeStamp = newTimeStamps.Dequeue();
                            OnNewTimeStamp?.Invoke(timeStamp);
                        }

                    }
                }
                
            }


        }
    }

}
