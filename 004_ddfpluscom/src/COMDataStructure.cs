/*
 * Holds the data types handed to COM callers. BarData and TickData wrap a record list returned by
 * a historical request and hand out one Bar or Tick per call. NewQuote and NewBookQuote copy
 * fields out of live feed objects so the copies can be queued and raised later on another thread.
 * QuotesCache keeps only the newest NewQuote per symbol between drains. The bar and tick wrappers
 * need setBarList or setTickList before their count or next methods are used. The quote cache has
 * no lock of its own and relies on its caller to serialize access.
 */
using System;
using System.Collections.Generic;

using ddfplus;
using Historical = ddfplus.Historical.Client;

namespace ddfpluscom
{
    /// <summary>
    /// A default Bar has zero prices and volume and DateTime.MinValue as its time, which is exactly
    /// what nextBar returns when it has no valid bar.
    /// </summary>
    public struct Bar
    {
        public float m_open;
        public float m_high;
        public float m_low;
        public float m_close;
        public int m_volume;
        public DateTime m_timeStamp;
    }

    /// <summary>
    /// Walks a list of historical records forward, one record per nextBar call, turning each into a
    /// Bar; the list cannot be rewound except by calling setBarList again.
    /// </summary>
    public class BarData : IBarData
    {
        /// <summary>
        /// Chooses which record type nextBar accepts: IMinute when true, EODRecord when false.
        /// </summary>
        private bool m_intraDayBar;
        public int m_numberOfBars 
        { 
            // Counts every stored record, including any that nextBar would reject as the wrong
            // type; reading it before setBarList throws NullReferenceException because the list is
            // still null.
            get 
            { 
                return m_barList.Count; 
            } 
        }

        private string m_symbolName;
        public string m_symbol 
        { 
            get 
            { 
                return m_symbolName; 
            } 
            set 
            { 
                m_symbolName = value; 
            } 
        }
        
        public bool m_isIntraDayBar 
        { 
            get 
            { 
                return m_intraDayBar; 
            } 
            set 
            { 
                m_intraDayBar = value; 
            } 
        }

    

        private List<Historical.IRecord> m_barList;
        /// <summary>
        /// List enumerators are structs, so this one is kept in a mutable field; MoveNext advances
        /// this stored copy, whereas copying it into a local would leave the field at its old
        /// position.
        /// </summary>
        private List<Historical.IRecord>.Enumerator m_iterator;

        /// <summary>
        /// Client passes true for minute-bar requests and false for end-of-day requests.
        /// </summary>
        public BarData(bool a_intraDayBar)
        {
            m_intraDayBar = a_intraDayBar;
        }

        ~BarData()
        {
            // setBarList stores the caller's list reference rather than a copy, so this Clear
            // empties that same list object.
            m_barList?.Clear();
        }

        /// <summary>
        /// The ref parameter is only read. A fresh enumerator starts before the first element, so
        /// the next nextBar call returns the first record, and calling this again restarts from the
        /// beginning.
        /// </summary>
        public void setBarList(ref List<Historical.IRecord> a_barList)
        {
            m_barList = a_barList;
            m_iterator = m_barList.GetEnumerator();
        }

        /// <summary>
        /// Advances one record and copies its six fields into a new Bar, setting a_validBar to
        /// true. It returns an empty Bar with false at the end of the list, or when the record is
        /// not the type m_intraDayBar expects. In the second case the enumerator has still moved
        /// on, so a caller looping until false stops at the first mismatched record even if
        /// matching ones follow.
        /// </summary>
        public Bar nextBar(out bool a_validBar)
        {
            if (m_iterator.MoveNext())
            {
                if (m_intraDayBar)
                {
                    Historical.IMinute intraDayBar = m_iterator.Current as Historical.IMinute;
                    if (intraDayBar != null)
                    {
                        Bar bar = new Bar();
                        bar.m_high = intraDayBar.High;
                        bar.m_low = intraDayBar.Low;
                        bar.m_open = intraDayBar.Open;
                        bar.m_close = intraDayBar.Close;
                        bar.m_volume = intraDayBar.Volume;
                        bar.m_timeStamp = intraDayBar.Timestamp;
                        a_validBar = true;
                        return bar;
                    }
                }
                else
                {
                    Historical.EODRecord dayBar = m_iterator.Current as Historical.EODRecord;
                    if (dayBar != null)
                    {
                        Bar bar = new Bar();
                        bar.m_high = dayBar.High;
                        bar.m_low = dayBar.Low;
                        bar.m_open = dayBar.Open;
                        bar.m_close = dayBar.Close;
                        bar.m_volume = dayBar.Volume;
                        bar.m_timeStamp = dayBar.Timestamp;
                        a_validBar = true;
                        return bar;
                    }
                }
            }

            // Reached at the end of the list, or after a record of the wrong type was consumed.
            a_validBar = false;
            return new Bar();
        }
    }

    /// <summary>
    /// Works like BarData but accepts only ITick records and copies price, size and timestamp into
    /// a Tick.
    /// </summary>
    public class TickData : ITickData
    {
        public int m_numberOfTicks
        {
            get
            {
                // Throws NullReferenceException until setTickList has stored a list.
                return m_tickList.Count;
            }
        }

        private string m_symbolName;
        public string m_symbol 
        { 
            get 
            { 
                return m_symbolName; 
            } 
            set 
            { 
                m_symbolName = value; 
            } 
        }

        private List<Historical.IRecord> m_tickList;
        /// <summary>
        /// Kept as a mutable field for the same reason as in BarData, so each MoveNext advances the
        /// stored position.
        /// </summary>
        private List<Historical.IRecord>.Enumerator m_iterator;

        public TickData()
        {

        }

        ~TickData()
        {
            m_tickList?.Clear();
        }

        /// <summary>
        /// Stores the caller's list itself and restarts iteration at its first record.
        /// </summary>
        public void setTickList(ref List<Historical.IRecord> a_tickList)
        {
            m_tickList = a_tickList;
            m_iterator = m_tickList.GetEnumerator();
        }

        /// <summary>
        /// Returns false at the end of the list, or when the next record is not an ITick; that
        /// record is consumed either way.
        /// </summary>
        public Tick nextTick(out bool a_validTick)
        {
            if (m_iterator.MoveNext())
            {
                Historical.ITick tick = m_iterator.Current as Historical.ITick;
                if (tick != null)
                {
                    Tick t = new Tick();
                    t.m_price = tick.Price;
                    t.m_size = tick.Size;
                    t.m_timeStamp = tick.Timestamp;
                    a_validTick = true;
                    return t;
                }
            }

            a_validTick = false;
            return new Tick();
        }
    }

    /// <summary>
    /// Read-only quote view that the OnNewQuote event delivers to listeners.
    /// </summary>
    public interface IQuote
    {
        float Ask { get; }
        uint AskSize { get; }
        float Bid { get; }
        uint BidSize { get; }
        float Change { get; }
        float Last { get; }
        float Previous { get; }
        uint LastSize { get; }
        float Open1 { get; }
        float Close1 { get; }
        float High { get; }
        float Low { get; }
        uint Volume { get; }
        uint OpenInterest { get; }
        Char Element { get; }
        Char Exchange { get; }
        Char Modifier { get; }
        Char Record { get; }
        Char Subrecord { get; }
        String Symbol { get; }
        DateTime Timestamp { get; }
        Char Unitcode { get; }
        QuoteType Permission { get; }
    }

    /// <summary>
    /// Detached snapshot of a feed quote. Client builds it by setting Quote, then Session, then
    /// PreviousSession when one exists, and each setter fills a separate group of fields.
    /// </summary>
    public class NewQuote : IQuote
    {
        /// <summary>
        /// Numeric and char fields start at zero so that a quote without a previous session reports
        /// an OpenInterest of 0. _symbol and _exchangeName stay null until Quote is set.
        /// </summary>
        public NewQuote()
        {
            _ask = 0.0f;
            _askSize = 0;
            _bid = 0.0f;
            _bidSize = 0;
            _change = 0.0f;
            _last = 0.0f;
            _lastSize = 0;
            _open1 = 0.0f;
            _close1 = 0.0f;
            _high = 0.0f;
            _low = 0.0f;
            _previous = 0.0f;
            _volume = 0;
            _openInterest = 0;
            _element = '\0';
            _exchange = '\0';
            _modifier = '\0';
            _record = '\0';
            _subRecord = '\0'; 
            _unitCode = '\0';
        }

        /// <summary>
        /// Copies identity, bid/ask and permission fields. String.Copy throws on a null Symbol or
        /// ExchangeName, which leaves the fields after it at their earlier values.
        /// </summary>
        public ddfplus.Quote Quote
        {
            set
            {
                _ask = value.Ask;
                _askSize = value.AskSize;
                _bid = value.Bid;
                _bidSize = value.BidSize;
                _change = value.Change;
                _element = value.Element;
                _exchange = value.Exchange;
                _modifier = value.Modifier;
                _record = value.Record;
                _subRecord = value.Subrecord;
                _symbol = String.Copy(value.Symbol);
                _timeStamp = value.Timestamp;
                _unitCode = value.Unitcode;
                _exchangeName = String.Copy(value.ExchangeName);

                _permission = value.Permission;

            }
        }

        /// <summary>
        /// Fills the last-trade, open/close, high/low, previous and volume fields; Client passes
        /// the quote's "combined" session here.
        /// </summary>
        public ddfplus.Session Session
        {
            set
            {
                _last = value.Last;
                _lastSize = value.LastSize;
                _open1 = value.Open1;
                _close1 = value.Close1;
                _high = value.High;
                _low = value.Low;
                _previous = value.Previous;
                _volume = value.Volume;
            }
        }

        /// <summary>
        /// Only the open interest is taken from the previous session.
        /// </summary>
        public ddfplus.Session PreviousSession
        {
            set
            {
                _openInterest = value.OpenInterest;
            }
        }

        public float Ask { get { return _ask; } }
        public uint AskSize { get { return _askSize; } }

        public float Bid { get { return _bid; } }
        public uint BidSize { get { return _bidSize; } }

        /// <summary>
        /// A stored float.MinValue is reported as 0, so callers never see that value as a change.
        /// </summary>
        public float Change { get { return (_change == float.MinValue) ? 0 : _change; } }

        public float Last { get { return _last; } }
        public uint LastSize { get { return _lastSize; } }

        public float Open1 { get { return _open1; } }
        public float Close1 { get { return _close1; } }
        public float High { get { return _high; } }
        public float Low { get { return _low; } }

        public float Previous { get { return _previous; } }

        public uint Volume { get { return _volume; } }

        public uint OpenInterest { get { return _openInterest; } }

        public Char Element { get { return _element; } }
        public Char Exchange { get { return _exchange; } }
        public Char Modifier { get { return _modifier; } }
        public Char Record { get { return _record; } }
        public Char Subrecord { get { return _subRecord; } }

        public String Symbol { get { return _symbol; } }

        public DateTime Timestamp { get { return _timeStamp; } }

        public Char Unitcode { get { return _unitCode; } }
        /// <summary>
        /// Not part of IQuote, so callers see it only through NewQuote itself.
        /// </summary>
        public String ExchangeName { get { return _exchangeName; } }

        /// <summary>
        /// Maps Delayed, Realtime and RealtimeSnapshot to their QuoteType values; every other feed
        /// value, including Undefined, becomes Unknown.
        /// </summary>
        public QuoteType Permission
        {
            get
            {

                if (_permission == ddfplus.Permission.Delayed)
                {
                    return QuoteType.Delayed;
                }
                else if (_permission == ddfplus.Permission.Realtime)
                {
                    return QuoteType.RealTime;
                }
                else if (_permission == ddfplus.Permission.RealtimeSnapshot)
                {
                    return QuoteType.RealTimeSnapshot;
                }
                else
                {
                    return QuoteType.Unknown;
                }
            }
        }



        private float _ask;
        private uint _askSize;
        private float _bid;
        private uint _bidSize;
        private float _change;
        private float _last;
        private uint _lastSize;
        private float _open1;
        private float _close1;
        private float _high;
        private float _low;
        private float _previous;
        private uint _volume;
        private uint _openInterest;
        private char _element;
        private char _exchange;
        private char _modifier;
        private char _record;
        private char _subRecord;
        private string _symbol;
        private DateTime _timeStamp;
        private char _unitCode;
        private string _exchangeName;
       public ddfplus.Permission _permission;
    }

    public interface IBookQuote
    {
    
        Single[] AskPrices
        {
            get;
        }
        UInt32[] AskSizes
        {
            get;
        }

        Single[] BidPrices
        {
            get;
        }
        UInt32[] BidSizes
        {
            get;
        }
        Byte[] Source
        {
            get;
        }
        String Symbol
        {
            get;
        }
        DateTime Timestamp
        {
            get;
        }
        Char Unitcode
        {
            get;
        }
    }
    /// <summary>
    /// Detached snapshot of an order-book update, built by setting BookQuote once before it is
    /// queued.
    /// </summary>
    public class NewBookQuote : IBookQuote
    { 
        /// <summary>
        /// Allocates new arrays sized to the source arrays and copies them, so later changes to the
        /// feed's arrays do not reach this snapshot. Every property stays null until this setter
        /// runs.
        /// </summary>
        public ddfplus.BookQuote BookQuote
        {
            set
            {
                _askPrices = new Single[value.AskPrices.Length];
                _askSizes = new UInt32[value.AskSizes.Length];
                _bidPrices = new Single[value.BidPrices.Length];
                _bidSizes = new UInt32[value.BidSizes.Length];
                _source = new Byte[value.Source.Length];


                value.AskPrices.CopyTo(_askPrices, 0);
                value.AskSizes.CopyTo(_askSizes, 0);
                value.BidPrices.CopyTo(_bidPrices, 0);
                value.BidSizes.CopyTo(_bidSizes, 0);
                value.Source.CopyTo(_source, 0);

                _symbol = String.Copy(value.Symbol);
                _timeStamp = value.Timestamp;
                _unitCode = value.Unitcode;




            }
        }

        /// <summary>
        /// These getters return the internal arrays themselves, so a caller that writes into one
        /// changes the snapshot.
        /// </summary>
        public Single[] AskPrices
        {
            get { return _askPrices; }
        }
        public UInt32[] AskSizes
        {
            get { return _askSizes; }
        }

        public Single[] BidPrices
        {
            get { return _bidPrices; }
        }
        public UInt32[] BidSizes
        {
            get { return _bidSizes; }
        }
        public Byte[] Source
        {
            get { return _source; }
        }
        public String Symbol
        {
            get { return _symbol; }
        }
        public DateTime Timestamp
        {
            get { return _timeStamp; }
        }
        public Char Unitcode
        {
            get { return _unitCode; }
        }

        private Single[] _askPrices;
        private UInt32[] _askSizes;
        private Single[] _bidPrices;
        private UInt32[] _bidSizes;
        private Byte[] _source;
        private String _symbol;
        private DateTime _timeStamp;
        private Char _unitCode;
    }

    /// <summary>
    /// Keeps the newest quote per symbol; a burst of updates for one symbol between worker drains
    /// collapses to the last one.
    /// </summary>
    public class QuotesCache
    {
        private System.Collections.Generic.Dictionary<String, NewQuote> quotesCache;

        public QuotesCache()
        {
            quotesCache = new Dictionary<string, NewQuote>();
        }

        /// <summary>
        /// Remove followed by Add replaces an earlier entry for the same symbol. A null Symbol
        /// makes the dictionary throw ArgumentNullException.
        /// </summary>
        public void CacheQuote(NewQuote quote)
        {
            if (quotesCache.ContainsKey(quote.Symbol))
            {
                quotesCache.Remove(quote.Symbol);
            }
            quotesCache.Add(quote.Symbol, quote);
        }

        /// <summary>
        /// Returns a live view of the dictionary rather than a copy, so it must be fully enumerated
        /// before ClearQuotes runs, which ThreadProc does.
        /// </summary>
        public Dictionary<string, NewQuote>.ValueCollection GetQuotes()
        {
            return quotesCache.Values;
        }

        public void ClearQuotes()
        {
            quotesCache.Clear();
        }
    }

}
