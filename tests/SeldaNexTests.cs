/*
 * Drives the SeldaNex WebView form against the research stub through reflection: it reads private
 * controls by field name, clicks buttons, sets date pickers and invokes private event handlers.
 * Window wraps one shown WebView and uses a timer that closes message boxes and keeps their texts,
 * so error paths can be asserted without blocking. Before sign-in only the Daily Outlook and
 * Calendar tabs exist, and selecting Calendar signs in and adds the rest, so most tests start
 * there. Disposing a Window closes any BrowserView windows that links and reports opened.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SeldaNex;
using Xunit;

/// <summary>
/// Drives WebView against stubs/arc-server (started by tests/run.sh on localhost:8090, data stubs/arc-server/data.json).
/// </summary>
public class SeldaNexTests
{
    /// <summary>
    /// Reflection flags for WebView's private instance fields and handlers.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// Must equal the form's message text exactly, since Messages is compared whole.
    /// </summary>
    const string AuthenticationFailed = "Authentication failed for research content. Please consult your provider and ensure that your subscription has not expired.";

    /// <summary>A WebView as Program creates it; message boxes are closed and their texts kept in Messages.</summary>
    sealed class Window : IDisposable
    {
        public readonly WebView View = new WebView();
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it fires while a modal message box runs
        /// its own message loop and can close that box.
        /// </summary>
        readonly Timer boxes = new Timer { Interval = 50 };

        public Window(string user = null, string prefix = null)
        {
            // Without a user the view keeps its default sign-in, which the tests treat as fully
            // entitled.
            if (user != null) View.setUser(user, prefix);
            View.Show();
            boxes.Tick += (s, e) =>
            {
                // Finds message boxes by type name and reads their private msgbox_text field. The
                // list is copied first because closing a box changes OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add((string)box.GetType().GetField("msgbox_text", Private).GetValue(box));
                    box.Close();
                }
            };
            boxes.Start();
        }

        /// <summary>
        /// GetField returns null for a misspelled name, so a wrong field name fails here with a
        /// null reference.
        /// </summary>
        public T Get<T>(string field) { return (T)typeof(WebView).GetField(field, Private).GetValue(View); }
        /// <summary>
        /// DoEvents lets the click's queued UI work finish before the test reads the results.
        /// </summary>
        public void Click(string button) { Get<Button>(button).PerformClick(); Application.DoEvents(); }
        public void Dates(string from, string to, DateTime first, DateTime last) { Get<DateTimePicker>(from).Value = first; Get<DateTimePicker>(to).Value = last; }
        public IEnumerable<string> Tabs(string control) { return Get<TabControl>(control).TabPages.Cast<TabPage>().Select(t => t.Text); }
        /// <summary>Selects a tab of tabControl1; selecting Calendar signs in, as on first use.</summary>
        public void Select(string tab) { Get<TabControl>("tabControl1").SelectedTab = Get<TabPage>(tab); Application.DoEvents(); }
        public List<string[]> Rows(string grid)
        {
            // Skips the grid's new-row placeholder and reads each cell as a string; a non-string
            // value becomes null.
            return Get<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value as string).ToArray()).ToList();
        }

        public void Dispose()
        {
            boxes.Stop();
            // Report windows are closed before the view so that none carry over into the next
            // test's OpenForms checks.
            foreach (Form f in Application.OpenForms.Cast<Form>().OfType<BrowserView>().ToList()) f.Close();
            View.Close();
        }
    }

    /// <summary>
    /// Dec5 ends at 23:59:59 so that the range covers all of 5 December.
    /// </summary>
    static readonly DateTime Dec1 = new DateTime(2026, 12, 1), Dec5 = new DateTime(2026, 12, 5, 23, 59, 59);

    [Theory]
    [InlineData(null, null, true)]
    [InlineData("trader", "fx", false)]
    public void SignInSetsTheTabsFromTheEntitlements(string user, string prefix, bool full)
    {
        // The default sign-in is entitled to FixedOvernight, while trader with prefix fx is not;
        // both get FxOvernight.
        using (var w = new Window(user, prefix))
        {
            Assert.Equal(new[] { "Daily Outlook", "Calendar" }, w.Tabs("tabControl1"));
            w.Select("tabCalendar");
            Assert.Equal(new[] { "Daily Outlook", "Calendar", "Alert List", "Economic Reports", "Daily Reports" }, w.Tabs("tabControl1"));
            Assert.Contains("FxOvernight", w.Tabs("tabControl2"));
            Assert.Equal(full, w.Tabs("tabControl2").Contains("FixedOvernight"));
            Assert.Empty(w.Messages);
        }
    }

    [Fact]
    public void AWrongPasswordIsRefused()
    {
        using (var w = new Window("user", "old"))
        {
            w.Click("btnFetchMessage");
            Assert.Equal(new[] { AuthenticationFailed }, w.Messages);
            // A refused sign-in adds no tabs, leaving the two starting ones.
            Assert.Equal(2, w.Tabs("tabControl1").Count());
        }
    }

    [Fact]
    public void DailyOutlookForADateWithAndWithoutAMessage()
    {
        using (var w = new Window())
        {
            w.Get<DateTimePicker>("dateMessage").Value = new DateTime(2026, 12, 3);
            w.Click("btnFetchMessage");
            Assert.Empty(w.Messages);
            w.Get<DateTimePicker>("dateMessage").Value = new DateTime(2026, 12, 4);
            w.Click("btnFetchMessage");
            // The expected text uses the machine culture's short date, as the form does.
            Assert.Equal(new[] { "No Daily Outlook available for " + new DateTime(2026, 12, 4).ToShortDateString() }, w.Messages);
        }
    }

    [Fact]
    public void AlertsForARangeShowInLocalTime()
    {
        using (var w = new Window())
        {
            w.Select("tabCalendar");
            w.Select("tabAlertList");
            w.Dates("fromDate", "toDate", Dec1, Dec5);
            w.Click("ShowAlerts");
            // The alert is stored as 08:15 UTC on 2 December, and the grid must show it in the
            // machine's local zone.
            var local = new DateTime(2026, 12, 2, 8, 15, 0, DateTimeKind.Utc).ToLocalTime();
            var rows = w.Rows("alertGrid");
            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { local.ToString("dd-MMM-yyyy"), local.ToString("HH:mm"), "ECB speakers lean dovish" }, rows[0].Take(3));
            Assert.Equal("Local Time", w.Get<DataGridView>("alertGrid").Columns[1].HeaderText);
        }
    }

    [Fact]
    public void TheDateChecksRefuseAFromLaterThanTo()
    {
        using (var w = new Window())
        {
            w.Select("tabCalendar");
            w.Select("tabAlertList");
            w.Dates("fromDate", "toDate", Dec5, Dec1);
            w.Click("ShowAlerts");
            Assert.Equal(new[] { "The 'from' date cannot be later than the 'to' date." }, w.Messages);
        }
    }

    [Fact]
    public void CalendarFiltersByLocaleAndCategoryAndOpensTheInternalReport()
    {
        using (var w = new Window())
        {
            w.Select("tabCalendar");
            w.Dates("dateCalendarFrom", "dateCalendarTo", Dec1, Dec5);
            var locale = w.Get<ComboBox>("comboLocale1");
            var category = w.Get<ComboBox>("comboCategory");
            Assert.Equal(new[] { "All", "Asia", "Europe", "North America" }, locale.Items.Cast<string>());

            locale.SelectedItem = "Europe";
            w.Click("btnFetchCalendar");
            // Column 3 holds the event name, and the Europe filter leaves one event.
            Assert.Equal(new[] { "Euro Area HICP Flash" }, w.Rows("gridCalendar").Select(r => r[3]));

            locale.SelectedItem = "All";
            category.SelectedItem = "Employment";
            w.Click("btnFetchCalendar");
            var rows = w.Rows("gridCalendar");
            Assert.Equal(new[] { "Nonfarm Payrolls", "Japan Unemployment Rate" }, rows.Select(r => r[3]));
            // Column 9 of the first row is the "More.." link, and invoking the cell handler on
            // column 9, row 0 opens a BrowserView titled with that event.
            Assert.Equal("More..", rows[0][9]);

            typeof(WebView).GetMethod("gridCalendar_CellContentClick", Private).Invoke(w.View, new object[] { null, new DataGridViewCellEventArgs(9, 0) });
            Assert.Equal(new[] { "Nonfarm Payrolls" }, Application.OpenForms.OfType<BrowserView>().Select(f => f.Text));

            // Lists with nothing selected filter nothing.
            locale.SelectedIndex = -1;
            category.SelectedIndex = -1;
            w.Click("btnFetchCalendar");
            // With neither list selected, all three events in the range come back.
            Assert.Equal(3, w.Rows("gridCalendar").Count);
            Assert.Empty(w.Messages);
        }
    }

    [Fact]
    public void EconomicReportsListThenOpenTheFullReport()
    {
        using (var w = new Window())
        {
            w.Select("tabCalendar");
            w.Select("tabReports");
            var types = w.Get<ComboBox>("comboReportTypes");
            Assert.Equal(new[] { "Employment", "Inflation" }, types.Items.Cast<string>());
            types.SelectedItem = "Employment";
            w.Dates("dateReportsfrom", "dateReportsTo", Dec1, Dec5);
            w.Click("btnFetchReport");
            var rows = w.Rows("gridReportList");
            Assert.Equal(new[] { "Payrolls beat forecasts", "Jobless claims steady" }, rows.Select(r => r[1]));
            // The first row must match in full, cell by cell.
            Assert.Equal(new[] { "04-Dec-2026", "Payrolls beat forecasts", "101", "Hiring picked up in November." }, rows[0]);

            w.Click("btnFetchFullReport");
            // The report window title is the row's date, two spaces, then the long date for that
            // day.
            Assert.Equal(new[] { "04-Dec-2026  " + new DateTime(2026, 12, 4).ToLongDateString() }, Application.OpenForms.OfType<BrowserView>().Select(f => f.Text));
            Assert.Empty(w.Messages);
        }
    }

    [Fact]
    public void DailyReportsForARange()
    {
        using (var w = new Window())
        {
            w.Select("tabCalendar");
            w.Select("tabDailyReports");
            w.Dates("dateDailyReportsFrom", "dateDailyReportsTo", Dec1, Dec5);
            w.Click("buttonFetchDailyReports");
            Assert.Empty(w.Messages);
        }
    }

    [Fact]
    public void LinksInsidePanesOpenTheCalendarTheActionReportOrOneResearchWindow()
    {
        using (var w = new Window())
        {
            w.Select("tabCalendar");
            // A link carrying calendar_type_id and europe_events switches to the Calendar tab with
            // locale Europe and fetches. An empty result then shows a message.
            Navigate(w, "http://research-host/page?calendar_type_id=3&europe_events");
            Assert.Equal("Calendar", w.Get<TabControl>("tabControl1").SelectedTab.Text);
            Assert.Equal("Europe", w.Get<ComboBox>("comboLocale1").SelectedItem);
            Assert.Equal(new[] { "No calendar items available for this date range" }, w.Messages);

            // Cancel true means the view handled the link itself: this one selects Daily Outlook
            // and its Report tab.
            Assert.True(Navigate(w, "http://research-host/ShowReport.aspx/?z=actionreport"));
            Assert.Equal("Daily Outlook", w.Get<TabControl>("tabControl1").SelectedTab.Text);
            Assert.Equal("Report", w.Get<TabControl>("tabControl2").SelectedTab.Text);

            Assert.True(Navigate(w, "http://research-host/ShowFront.aspx"));
            Assert.True(Navigate(w, "http://research-host/ShowFront.aspx?page=2"));
            // Both ShowFront links must reuse a single BrowserView.
            Assert.Single(Application.OpenForms.OfType<BrowserView>());
        }
    }

    /// <summary>
    /// Calls the private Navigating handler with a made-up event and returns whether it cancelled
    /// the navigation.
    /// </summary>
    static bool Navigate(Window w, string url)
    {
        var e = new WebBrowserNavigatingEventArgs(new Uri(url), "");
        typeof(WebView).GetMethod("webMessageBullets_Navigating", Private).Invoke(w.View, new object[] { w.Get<WebBrowser>("webMessageBullets"), e });
        return e.Cancel;
    }

    [Fact]
    public void TheCopyrightPictureShowsTheCopyright()
    {
        using (var w = new Window())
        {
            typeof(WebView).GetMethod("pictureBox2_Click", Private).Invoke(w.View, new object[] { null, EventArgs.Empty });
            Assert.StartsWith("Copyright ©", Assert.Single(w.Messages));
        }
    }

    [Fact]
    public void ColumnWidthsAreKeptAcrossRuns()
    {
        // Random.Next excludes its upper bound, giving a width from 150 to 349, so a width left
        // over from an earlier run is unlikely to match by chance.
        int width = new Random().Next(150, 350);
        using (var w = new Window())
        {
            w.Get<DataGridView>("alertGrid").Columns[2].Width = width;
        }
        // Reload rereads the stored settings and drops in-memory values, so the second window only
        // sees the width if it was saved when the first window closed.
        var settings = (ApplicationSettingsBase)typeof(WebView).Assembly.GetType("SeldaNex.Properties.Settings").GetProperty("Default").GetValue(null);
        settings.Reload();
        using (var w = new Window())
        {
            Assert.Equal(width, w.Get<DataGridView>("alertGrid").Columns[2].Width);
        }
    }
}
