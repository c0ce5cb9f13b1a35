// Stand-in for the vendor's ddfplus .NET library: the records that the feed delivers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ddfplus
{
    public class Session
    {
        public float Last, Open1, Close1, High, Low, Previous;
        public uint LastSize, Volume, OpenInterest;
    }

    /// <summary>
    /// The sessions of a quote by name; an absent name reads as null.
    /// </summary>
    public class SessionCollection
    {
        private readonly Dictionary<string, Session> m_sessions = new Dictionary<string, Session>();

        public Session this[string name]
        {
            get { Session s; return m_sessions.TryGetValue(name, out s) ? s : null; }
            internal set { m_sessions[name] = value; }
        }
    }

    /// <summary>
    /// One quote, parsed from a feed line:
    /// Q|symbol|exchange|exchangeName|permission|record|subrecord|element|modifier|unitcode|bid|bidSize|ask|askSize|change|last|lastSize|open|high|low|close|previous|volume|openInterest|timestamp
    /// </summary>
    public class Quote
    {
        public string Symbol, ExchangeName;
        public char Exchange, Record, Subrecord, Element, Modifier, Unitcode;
        public float Bid, Ask, Change;
        public uint BidSize, AskSize;
        public DateTime Timestamp;
        public Permission Permission;
        public readonly SessionCollection Sessions = new SessionCollection();

        internal static Quote Parse(string[] f)
        {
            var q = new Quote
            {
                Symbol = f[1], Exchange = f[2][0], ExchangeName = f[3],
                Permission = (Permission)Enum.Parse(typeof(Permission), f[4]),
                Record = f[5][0], Subrecord = f[6][0], Element = f[7][0], Modifier = f[8][0], Unitcode = f[9][0],
                Bid = Feed.Float(f[10]), BidSize = uint.Parse(f[11]), Ask = Feed.Float(f[12]), AskSize = uint.Parse(f[13]),
                Change = Feed.Float(f[14]), Timestamp = Feed.Time(f[24])
            };
            q.Sessions["combined"] = new Session
            {
                Last = Feed.Float(f[15]), LastSize = uint.Parse(f[16]), Open1 = Feed.Float(f[17]), High = Feed.Float(f[18]),
                Low = Feed.Float(f[19]), Close1 = Feed.Float(f[20]), Previous = Feed.Float(f[21]), Volume = uint.Parse(f[22])
            };
            q.Sessions["previous"] = new Session { OpenInterest = uint.Parse(f[23]) };
            return q;
        }
    }

    /// <summary>
    /// One order-book update, parsed from a feed line: B|symbol|unitcode|source|bids|asks|timestamp, each side "price@size;...".
    /// </summary>
    public class BookQuote
    {
        public string Symbol;
        public char Unitcode;
        public byte[] Source;
        public float[] BidPrices, AskPrices;
        public uint[] BidSizes, AskSizes;
        public DateTime Timestamp;

        internal static BookQuote Parse(string[] f)
        {
            var levels = new[] { f[4], f[5] }.Select(side => side.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split('@')).ToArray()).ToArray();
            return new BookQuote
            {
                Symbol = f[1], Unitcode = f[2][0], Source = System.Text.Encoding.ASCII.GetBytes(f[3]),
                BidPrices = levels[0].Select(l => Feed.Float(l[0])).ToArray(), BidSizes = levels[0].Select(l => uint.Parse(l[1])).ToArray(),
                AskPrices = levels[1].Select(l => Feed.Float(l[0])).ToArray(), AskSizes = levels[1].Select(l => uint.Parse(l[1])).ToArray(),
                Timestamp = Feed.Time(f[6])
            };
        }
    }

    static class Feed
    {
        internal static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
        internal static DateTime Time(string s) { return DateTime.Parse(s, CultureInfo.InvariantCulture); }
    }
}
