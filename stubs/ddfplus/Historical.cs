// Stand-in for the vendor's ddfplus .NET library: history requests. GetResponse asks the history
// server (the stand-in in stubs/ddfplus-server) at the address in the environment variable
// DDFPLUS_HISTORY_URL (default http://localhost:7580/) and builds the records from its answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;

namespace ddfplus.Historical.Client
{
    public enum DownloadFormat { CSV, XML }

    public enum EODData { DAILY = 0, FUTURES_DAILY = 1, WEEKLY = 3, FUTURES_WEEKLY = 4, MONTHLY = 6, FUTURES_MONTHLY = 7 }

    public interface IRecord { DateTime Timestamp { get; } }

    public interface IMinute : IRecord
    {
        float Open { get; }
        float High { get; }
        float Low { get; }
        float Close { get; }
        int Volume { get; }
    }

    public interface ITick : IRecord
    {
        float Price { get; }
        int Size { get; }
    }

    public class EODRecord : IMinute
    {
        public DateTime Timestamp { get; internal set; }
        public float Open { get; internal set; }
        public float High { get; internal set; }
        public float Low { get; internal set; }
        public float Close { get; internal set; }
        public int Volume { get; internal set; }
    }

    class Minute : EODRecord { }

    class Tick : ITick
    {
        public DateTime Timestamp { get; internal set; }
        public float Price { get; internal set; }
        public int Size { get; internal set; }
    }

    public abstract class Request
    {
        public string Username, Password, Symbol;
        public DateTime Start, End;
        public DownloadFormat DownloadFormat;
        public bool GZip, Deflate;

        /// <summary>The request's own query arguments, "name=value&amp;...".</summary>
        protected abstract string Query { get; }

        protected abstract IRecord MakeRecord(Dictionary<string, string> row);

        public List<IRecord> GetResponse()
        {
            string server = Environment.GetEnvironmentVariable("DDFPLUS_HISTORY_URL") ?? "http://localhost:7580/";
            string url = server.TrimEnd('/') + "/history?" + Query + "&symbol=" + Uri.EscapeDataString(Symbol) +
                "&start=" + Start.ToString("yyyyMMddHHmmss") + "&end=" + End.ToString("yyyyMMddHHmmss") +
                "&format=" + DownloadFormat.ToString().ToLower() +
                "&username=" + Uri.EscapeDataString(Username ?? "") + "&password=" + Uri.EscapeDataString(Password ?? "");
            var web = (HttpWebRequest)WebRequest.Create(url);
            web.AutomaticDecompression = (GZip ? DecompressionMethods.GZip : 0) | (Deflate ? DecompressionMethods.Deflate : 0);
            string body;
            using (var response = web.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                body = reader.ReadToEnd();
            }
            return Rows(body).Select(MakeRecord).ToList();
        }

        /// <summary>The answer's rows: CSV with a header line, or XML record elements with one attribute a field.</summary>
        private IEnumerable<Dictionary<string, string>> Rows(string body)
        {
            if (DownloadFormat == DownloadFormat.XML)
            {
                var doc = new XmlDocument();
                doc.LoadXml(body);
                return doc.DocumentElement.ChildNodes.OfType<XmlElement>()
                    .Select(e => e.Attributes.Cast<XmlAttribute>().ToDictionary(a => a.Name, a => a.Value)).ToList();
            }
            string[] lines = body.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string[] header = lines[0].Trim().Split(',');
            return lines.Skip(1).Select(l => l.Trim().Split(',')).Select(f => header.Zip(f, (h, v) => new { h, v }).ToDictionary(p => p.h, p => p.v)).ToList();
        }

        protected static T Bar<T>(Dictionary<string, string> row) where T : EODRecord, new()
        {
            return new T
            {
                Timestamp = Feed.Time(row["timestamp"]), Open = Feed.Float(row["open"]), High = Feed.Float(row["high"]),
                Low = Feed.Float(row["low"]), Close = Feed.Float(row["close"]), Volume = int.Parse(row["volume"])
            };
        }
    }

    public class MinuteRequest : Request
    {
        public short Interval = 1;
        protected virtual string Kind { get { return "minute"; } }
        protected override string Query { get { return "kind=" + Kind + "&interval=" + Interval; } }
        protected override IRecord MakeRecord(Dictionary<string, string> row) { return Bar<Minute>(row); }
    }

    /// <summary>Minute bars of the nearby contract of a root symbol.</summary>
    public class NearbyMinuteRequest : MinuteRequest
    {
        protected override string Kind { get { return "nearby"; } }
    }

    public class EODRequest : Request
    {
        private readonly EODData m_data;
        public EODRequest(EODData data) { m_data = data; }
        protected override string Query { get { return "kind=eod&type=" + m_data; } }
        protected override IRecord MakeRecord(Dictionary<string, string> row) { return Bar<EODRecord>(row); }
    }

    public class TickRequest : Request
    {
        protected override string Query { get { return "kind=tick"; } }
        protected override IRecord MakeRecord(Dictionary<string, string> row)
        {
            return new Tick { Timestamp = Feed.Time(row["timestamp"]), Price = Feed.Float(row["price"]), Size = int.Parse(row["size"]) };
        }
    }
}
