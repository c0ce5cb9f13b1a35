/*
 * Exercises the ddfpluscom Client end to end: a live feed connection with event subscribers, feed
 * errors reaching OnError and the log file, and history requests for intraday bars, daily, weekly
 * and monthly bars, and ticks. Each test builds its Client through NewClient, which sends logging
 * to a per-instance temp folder and appends every event to the shared seen list under a lock.
 * Assertions then read that list and the log text. Live tests sleep or poll through WaitFor
 * because events arrive on another thread, while history results come back through out parameters
 * and are read directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ddfpluscom;
using Xunit;

/// <summary>
/// Runs against stubs/ddfplus-server, which tests/run.sh starts on localhost:7500 (feed) and 7580 (history).
/// </summary>
public class DdfplusTests
{
    const string User = "demo", Password = "demo-pass";
    static readonly DateTime Day = new DateTime(2026, 12, 1);
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own log folder and event
    /// lists.
    /// </summary>
    readonly string logDir = Path.Combine(Path.GetTempPath(), "ddfplus-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Every event handler appends here under lock(seen), and quotes and quoteThreads are written
    /// inside that same lock.
    /// </summary>
    readonly List<string> seen = new List<string>();
    readonly List<IQuote> quotes = new List<IQuote>();
    readonly List<int> quoteThreads = new List<int>();

    Client NewClient()
    {
        Directory.CreateDirectory(logDir);
        var client = new Client { LogFilePath = logDir, LogFileName = "client.log" };
        // Only the first timestamp sleeps for 1000 ms. This holds the delivering thread so that
        // the following feed data queues up behind it, which is the busy-worker case the IBM
        // assertions check.
        client.OnNewTimeStamp += stamp => { lock (seen) seen.Add("timestamp"); if (seen.Count(s => s == "timestamp") == 1) Thread.Sleep(1000); };
        // Records the raising thread's id so that the live test can assert that no quote was
        // raised on the test thread.
        client.OnNewQuote += q => { lock (seen) { quotes.Add(q); quoteThreads.Add(Thread.CurrentThread.ManagedThreadId); seen.Add("quote"); } };
        // Uses only the top level of the book, giving an entry such as "book IBM 221.2x250".
        client.OnNewBookQuote += b => { lock (seen) seen.Add("book " + b.Symbol + " " + b.BidPrices[0] + "x" + b.BidSizes[0]); };
        client.OnNewMessage += m => { lock (seen) seen.Add("message " + m); };
        client.OnError += (e, d) => { lock (seen) seen.Add("error " + e + " " + d); };
        return client;
    }

    string Log() { return File.ReadAllText(Path.Combine(logDir, "client.log")); }

    void WaitFor(string prefix)
    {
        // Polls at most 100 times at 50 ms, about 5 s in total, scanning a copy of seen. On
        // timeout it returns silently and leaves the caller's assertion to fail.
        for (int i = 0; i < 100 && !seen.ToArray().Any(s => s.StartsWith(prefix)); i++) Thread.Sleep(50);
    }

    [Fact]
    public void LiveQuotesArriveThroughTheWorkerUntilRemoveConnection()
    {
        var client = NewClient();
        client.CreateConnection(User, Password, "localhost:7500");
        client.Symbols = "IBM,ESZ6";
        // A fixed 2.5 s wait, longer than the one-second stall in the first timestamp handler.
        Thread.Sleep(2500);

        Assert.Contains("message CONNECTED", seen);
        Assert.Contains("message Feed session open", seen);
        Assert.Contains("book ESZ6 6050.25x12", seen);
        Assert.Contains("book IBM 221.2x250", seen);
        Assert.Contains("timestamp", seen);
        Assert.DoesNotContain(Thread.CurrentThread.ManagedThreadId, quoteThreads);

        // The feed sends IBM trade, trade, and three non-trade quotes while the worker is busy.
        var ibm = quotes.Where(q => q.Symbol == "IBM").ToList();
        // Subrecord '7' marks trade quotes: both IBM trades arrive in order, while of the three
        // non-trade quotes only one, with Bid 221.2, comes through.
        Assert.Equal(new[] { 221.2f, 221.25f }, ibm.Where(q => q.Subrecord == '7').Select(q => q.Last));
        Assert.Equal(new[] { 221.2f }, ibm.Where(q => q.Subrecord != '7').Select(q => q.Bid));
        var es = quotes.First(q => q.Symbol == "ESZ6" && q.Subrecord == '7');
        Assert.Equal(QuoteType.Delayed, es.Permission);
        Assert.Equal(2104550u, es.OpenInterest);
        Assert.Equal(812304u, es.Volume);

        // Two delayed CME quotes give one warning; real-time NYSE gives none.
        Assert.Single(seen, s => s.StartsWith("error Other") && s.EndsWith("exchange - CME"));
        Assert.DoesNotContain(seen, s => s.Contains("NYSE"));

        // After RemoveConnection, no further event may arrive during the next 1.5 s.
        client.RemoveConnection();
        int count = seen.Count;
        Thread.Sleep(1500);
        Assert.Equal(count, seen.Count);

        string log = Log();
        Assert.Contains("[REQUEST] Requesting quotes for symbols: IBM,ESZ6.", log);
        // These strings must match the log text character for character, including its spelling.
        Assert.Contains("Previous staus: Disconnected. New status: Connected.", log);
        Assert.Contains("[RESPONSE] Message received from the API: Feed session open.", log);
    }

    [Fact]
    public void EventsWithNoSubscriberAreSkipped()
    {
        Directory.CreateDirectory(logDir);
        // No handlers are attached, so every event is raised with no subscriber; the test passes
        // only if the log never records an exception.
        var client = new Client { LogFilePath = logDir, LogFileName = "client.log" };
        client.CreateConnection(User, Password, "localhost:7500");
        client.Symbols = "IBM,ESZ6";
        Thread.Sleep(2500);
        client.RemoveConnection();
        // A second session on the same Client with a bad password makes the feed return an error,
        // which must also be logged without an exception.
        client.CreateConnection(User, "wrong-password", "localhost:7500");
        client.Symbols = "IBM";
        Thread.Sleep(1000);
        client.RemoveConnection();

        Assert.Contains("[RESPONSE] Error received from the API: ", Log());
        Assert.DoesNotContain("[EXCEPTION]", Log());
    }

    /// <summary>
    /// One case is refused credentials, the other an unreachable port on localhost. Each must raise
    /// OnError with the named code and also write an error line to the log.
    /// </summary>
    [Theory]
    [InlineData("wrong-password", "localhost:7500", "error ServerLockout")]
    [InlineData(Password, "localhost:1", "error ConnectionFailure")]
    public void FeedErrorsReachOnErrorAndTheLog(string password, string host, string expected)
    {
        var client = NewClient();
        client.CreateConnection(User, password, host);
        client.Symbols = "IBM";
        WaitFor(expected);
        client.RemoveConnection();

        Assert.Contains(seen, s => s.StartsWith(expected));
        Assert.Contains("[RESPONSE] Error received from the API: ", Log());
    }

    static List<Bar> Read(IBarData data)
    {
        var bars = new List<Bar>();
        bool valid;
        // nextBar signals the end through valid being false; the bar returned with that false flag
        // is dropped.
        for (Bar b = data.nextBar(out valid); valid; b = data.nextBar(out valid)) bars.Add(b);
        return bars;
    }

    [Fact]
    public void IntraDayBarsGroupByIntervalAndNearbyAsksTheFrontContract()
    {
        var client = NewClient();
        IBarData plain, nearby, contract;
        // With an interval of 5 minutes, IBM yields bars at 09:30 and 09:35.
        client.requestIntraDayBars(User, Password, "IBM", Day, Day.AddDays(1), 5, out plain);
        client.requestIntraDayBars(User, Password, "ES #F", Day, Day.AddDays(1), 5, out nearby);
        client.requestIntraDayBars(User, Password, "ESZ6", Day, Day.AddDays(1), 5, out contract);

        Assert.Equal("IBM", plain.m_symbol);
        Assert.Equal(new[] { "09:30", "09:35" }, Read(plain).Select(b => b.m_timeStamp.ToString("HH:mm")));
        Assert.Equal("ES #F", nearby.m_symbol);
        // The "ES #F" request must return the same volumes as the ESZ6 contract request, though it
        // keeps its own symbol.
        Assert.Equal(Read(contract).Select(b => b.m_volume), Read(nearby).Select(b => b.m_volume));
    }

    [Fact]
    public void FuturesHistoryFollowsTheContinuationAndGroupsWeeks()
    {
        var client = NewClient();
        IBarData daily, weekly, front, next, monthly;
        client.requestHistoricalBars(User, Password, "ES #F", Day, Day.AddDays(30), HistoricalRequestType.DAILY, out daily);
        client.requestHistoricalBars(User, Password, "ES #F", Day, Day.AddDays(30), HistoricalRequestType.WEEKLY, out weekly);
        client.requestHistoricalBars(User, Password, "ESZ6", Day, Day.AddDays(30), HistoricalRequestType.DAILY, out front);
        client.requestHistoricalBars(User, Password, "ESH7", Day, Day.AddDays(30), HistoricalRequestType.DAILY, out next);
        client.requestHistoricalBars(User, Password, "IBM", Day, Day.AddDays(30), HistoricalRequestType.MONTHLY, out monthly);

        // The continuation takes ESZ6 closes up to and including 18 Dec 2026, then ESH7 closes
        // after it.
        var expiry = new DateTime(2026, 12, 18);
        var expected = Read(front).Where(b => b.m_timeStamp <= expiry).Concat(Read(next).Where(b => b.m_timeStamp > expiry));
        var continuation = Read(daily);
        Assert.Equal(expected.Select(b => b.m_close), continuation.Select(b => b.m_close));

        var weeks = Read(weekly);
        // Thirty days of dailies fold into 5 weekly bars, each stamped on a Monday, whose volumes
        // sum to the daily total.
        Assert.Equal(5, weeks.Count);
        Assert.All(weeks, b => Assert.Equal(DayOfWeek.Monday, b.m_timeStamp.DayOfWeek));
        Assert.Equal(continuation.Sum(b => b.m_volume), weeks.Sum(b => b.m_volume));
        Assert.Single(Read(monthly));
    }

    [Fact]
    public void TicksAreReadUntilTheListEnds()
    {
        var client = NewClient();
        ITickData ticks;
        client.requestTicks(User, Password, "IBM", Day, Day.AddDays(1), out ticks);
        // Reports 6 ticks: the first is at 09:30, the sixth read is still valid, and a seventh
        // read returns valid false.
        Assert.Equal(6, ticks.m_numberOfTicks);
        bool valid;
        Tick first = ticks.nextTick(out valid);
        Assert.True(valid);
        Assert.Equal(new DateTime(2026, 12, 1, 9, 30, 0), first.m_timeStamp);
        for (int i = 1; i < 6; i++) ticks.nextTick(out valid);
        Assert.True(valid);
        ticks.nextTick(out valid);
        Assert.False(valid);
    }

    [Fact]
    public void RefusedHistoryGivesNoDataAndALogLine()
    {
        var client = NewClient();
        IBarData bars;
        // A refused history request leaves the out value null and logs an exception line naming
        // the symbol.
        client.requestIntraDayBars(User, "wrong-password", "IBM", Day, Day.AddDays(1), 5, out bars);
        Assert.Null(bars);
        Assert.Contains("[EXCEPTION] Exception occurred while executing intraday request for: IBM", Log());

        // Holders that never got a list are collected quietly.
        new Action(() => { new BarData(true); new TickData(); })();
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }
}
