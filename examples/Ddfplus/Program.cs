/*
 * Drives the ddfpluscom client from a console. Handlers are attached through the Client class
 * while calls go through IClient, so the one object must be both. The live part runs between
 * CreateConnection and RemoveConnection while the main thread sleeps. Each history request then
 * hands its result back through an out parameter, which the code treats as nothing having come
 * back when it is null, and ReleaseCom ends the run.
 */
using System;
using System.IO;
using System.Threading;
using ddfpluscom;

namespace DdfplusExample
{
    /// <summary>
    /// A VB caller's part: live quotes for a few seconds, then bar and tick history.
    /// Arguments: feed host ("localhost:7500"), user name, password.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Matches the LogFilePath and LogFileName set below; used only in the messages printed
        /// when a request yields null.
        /// </summary>
        static string log = Path.Combine(Path.GetTempPath(), "ddfpluscom-example.log");

        static void Main(string[] args)
        {
            string host = args.Length > 0 ? args[0] : "localhost:7500";
            string user = args.Length > 1 ? args[1] : "demo";
            string password = args.Length > 2 ? args[2] : "demo-pass";

            IClient client = new Client();
            client.LogFilePath = Path.GetTempPath();
            client.LogFileName = "ddfpluscom-example.log";
            var events = (Client)client;
            events.OnNewTimeStamp += stamp => Console.WriteLine("timestamp: " + stamp);
            events.OnNewQuote += q => Console.WriteLine("quote: {0} sub {1} bid {2} ask {3} last {4} volume {5} ({6})", q.Symbol, q.Subrecord, q.Bid, q.Ask, q.Last, q.Volume, q.Permission);
            // Prints only level 0 of each side, so every book update must carry at least one bid
            // and one ask.
            events.OnNewBookQuote += b => Console.WriteLine("book: {0} best bid {1} x {2}, best ask {3} x {4}", b.Symbol, b.BidPrices[0], b.BidSizes[0], b.AskPrices[0], b.AskSizes[0]);
            events.OnNewMessage += m => Console.WriteLine("message: " + m);
            events.OnError += (e, d) => Console.WriteLine("error: " + e + " " + d);

            client.CreateConnection(user, password, host);
            client.Symbols = "IBM,ESZ6";
            // The only wait for live data: three seconds, after which the connection is removed
            // before any history request.
            Thread.Sleep(3000);
            client.RemoveConnection();

            DateTime day = new DateTime(2026, 12, 1);
            IBarData bars;
            // bars is reused: each request overwrites it through out, so each result must be
            // printed before the next request.
            client.requestIntraDayBars(user, password, "IBM", day, day.AddDays(1), 5, out bars);
            PrintBars(bars);
            client.requestIntraDayBars(user, password, "ES #F", day, day.AddDays(1), 5, out bars);
            PrintBars(bars);
            client.requestHistoricalBars(user, password, "ES #F", day, day.AddDays(30), HistoricalRequestType.DAILY, out bars);
            PrintBars(bars);
            client.requestHistoricalBars(user, password, "ES #F", day, day.AddDays(30), HistoricalRequestType.WEEKLY, out bars);
            PrintBars(bars);

            ITickData ticks;
            client.requestTicks(user, password, "IBM", day, day.AddDays(1), out ticks);
            if (ticks == null)
            {
                Console.WriteLine("no ticks came back; see " + log);
            }
            else
            {
                Console.WriteLine("ticks of " + ticks.m_symbol + ": " + ticks.m_numberOfTicks);
                bool valid;
                // nextTick returns a tick and sets valid; the loop ends at the first call that
                // reports false, and the tick from that call is not printed.
                for (Tick t = ticks.nextTick(out valid); valid; t = ticks.nextTick(out valid))
                {
                    Console.WriteLine("  {0:yyyy-MM-dd HH:mm:ss} {1} x {2}", t.m_timeStamp, t.m_price, t.m_size);
                }
            }
            client.ReleaseCom();
        }

        static void PrintBars(IBarData bars)
        {
            if (bars == null)
            {
                Console.WriteLine("no bars came back; see " + log);
                return;
            }
            Console.WriteLine("bars of " + bars.m_symbol + ": " + bars.m_numberOfBars);
            bool valid;
            for (Bar b = bars.nextBar(out valid); valid; b = bars.nextBar(out valid))
            {
                Console.WriteLine("  {0:yyyy-MM-dd HH:mm} O {1} H {2} L {3} C {4} V {5}", b.m_timeStamp, b.m_open, b.m_high, b.m_low, b.m_close, b.m_volume);
            }
        }
    }
}
