/*
 * Declares the COM-facing contract for Client: the delegates and enums used by its events and
 * requests, the IClient interface COM callers invoke, and the IDispatch event interface whose
 * methods mirror Client's event names and signatures so COM sinks can receive them.
 */
using System;


using ddfplus;
using Historical = ddfplus.Historical.Client;

namespace ddfpluscom
{
    #region Event definitions

    public delegate void NewTimeStampHandler(DateTime stamp);
    public delegate void NewQuoteHandler(IQuote quote);
    public delegate void NewBookQuoteHandler(IBookQuote bookQuote);
    public delegate void NewMessageHandler(String message);



    /// <summary>
    /// Client maps the three feed errors it recognizes to the first three values, uses Other for
    /// the real-time permission warning and Unknown for any other error.
    /// </summary>
    public enum DdfError
    {
        ServerLockout = 0,
        ConnectionFailure = 1,
        UnexpectedDisconnection = 2,
        UnSupportedRequest = 4,
        Other = 8,
        Unknown = 16
    }

    /// <summary>
    /// requestHistoricalBars casts these values straight to EODData, so changing a number changes
    /// which data is requested.
    /// </summary>
    public enum HistoricalRequestType
    {
        UNIDENTIFIED = -1,
        DAILY = 0,
        WEEKLY = 3,
        MONTHLY = 6
    }

    public delegate void ErrorHandler(DdfError error, String description);
    public delegate void ConnectionStatusChangeHandler(Object sender, ddfplus.Net.StatusChangeEventArgs e);
    #endregion


    /// <summary>
    /// Interface for client object
    /// </summary>
    public interface IClient
    {
        /// <summary>
        /// Creates a new client and log any message that you will get.
        /// </summary>
        void CreateConnection(string userName, string password, string hostName);


        /// <summary>
        /// Removes connection between the client and the data stream. Remember to log out every time you
        /// create connections.
        /// </summary>
        void RemoveConnection();

        void ReleaseCom();

        void requestIntraDayBars(string a_userName, string a_password, string a_symbol,
                                 DateTime a_beginDateTime, DateTime a_endDateTime, int a_interval,
                                 out IBarData a_barData);

        void requestHistoricalBars(string a_userName, string a_password, string a_symbol,
                                   DateTime a_beginDateTime, DateTime a_endDateTime, HistoricalRequestType a_requestType,
                                   out IBarData a_barData);

        void requestTicks(string a_userName, string a_password, string a_symbol,
                          DateTime a_beginDateTime, DateTime a_endDateTime,
                          out ITickData a_tickData);


        /// <summary>
        /// Sets subscribed symbols
        /// </summary> 
        string Symbols { get; set; }

        string LogFilePath { set; get; }
        string LogFileName { set; get; }



    }




    /// <summary>
    /// Interface for event.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(
    System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IClientEvents
    {
        #region Events

        /// <summary>
        /// Each method must keep the same name and parameters as the matching event on Client,
        /// because COM binds the event sink to these methods by name.
        /// </summary>
        void OnNewTimeStamp(DateTime stamp);
        void OnNewQuote(IQuote quote);
        void OnNewBookQuote(IBookQuote bookQuote);
        void OnNewMessage(String message);
        void OnError(DdfError error, String description);
        #endregion

    }
}
