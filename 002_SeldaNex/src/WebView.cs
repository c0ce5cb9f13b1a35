/*
 * Shows research content fetched from a web service in a tabbed window: alerts, an economic
 * calendar, a daily outlook split into sections, economic report lists and a daily report summary.
 * The constructor hides most tabs and logs in lazily: each fetch action first calls
 * AuthenticationProblem, which runs the login and the dropdown loads on a BackgroundWorker while
 * the UI thread pumps messages, then shows further tabs according to the returned entitlement XML.
 * The entitlement string returned by the login is passed as the first argument to every later
 * service call. Replies are XML nodes whose children are copied into grid rows or whose HTML is
 * put into WebBrowser controls, and clicks inside those browsers are routed by navigateToURL. Grid
 * column layouts are saved to application settings before each refill and on close, and restored
 * after each refill and at start-up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace SeldaNex
{
    public partial class WebView : Form
    {
        /// <summary>
        /// Passed as the BackgroundWorker argument and dispatched in TimeConsumingOperation; the
        /// numeric values have no other use in this class.
        /// </summary>
        enum TimeConsumingOperations { OP_LOGIN = 1, OP_FILLREPORTDROPDOWNS = 2, OP_FILLCALENDARDROPDOWNS=3 }
        /// <summary>
        /// Flag values are distinct powers of two so EnableUIElements can OR several entitlements
        /// together, e.g. "FOREX" plus "US FIXED INCOME" gives 2 | 4 = 6, and each can later be
        /// tested with a mask.
        /// </summary>
        enum entitlementBits{ENT_FULL = 1, ENT_FOREX = 2, ENT_USFIXED = 4, ENT_EURFIXED = 8, ENT_GLOBALFIXED = 16}

		/// <summary>
		/// These three values are sent unchanged with both the authenticate call and the
		/// entitlement call.
		/// </summary>
		private string    g_moduleName = "ARC";
		private string    g_moduleVersion = "1.00";
		private string    g_moduleGroup = "Research";

		/// <summary>
		/// Shared by the date-range checks of every fetch button and by AuthenticationProblem.
		/// </summary>
		private string strMSG_TODATEBEFOREFROMDATE = "The 'from' date cannot be later than the 'to' date.";
		private string strMSG_NOTYETAUTHENTICATED = "Still authenticating. Please retry after a short while.";
		private string strMSG_AUTHENTICATIONFAILED = "Authentication failed for research content. Please consult your provider and ensure that your subscription has not expired.";

		/// <summary>
		/// Construction does not contact the server; all four authentication flags start false so
		/// the first action that calls AuthenticationProblem triggers the login.
		/// </summary>
		public WebView()
        {
            // The previous cursor is kept so it can be restored at the end; because the catch
            // below swallows any start-up exception, the restore still runs when initialisation
            // fails part way.
            Cursor tmp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            fAuthenticated = false;
            fAuthenticationFailed = false;
            fauthenticating = false;
            fbackgroundtaskworking = false;
            InitializeComponent();
            try
            {
                // The designer adds every tab page; they are all stripped here and only the teaser
                // pages are put back, so the remaining pages appear only after EnableUIElements
                // finds a known entitlement.
                RemoveAllContent();
                AddTeaserContent();
                ToolTip tip = new ToolTip { AutoPopDelay = 3000, InitialDelay = 1000, ReshowDelay = 500, ShowAlways = true };
                tip.SetToolTip(pictureBox2, "Copyright Info");
                g_fCalendarDropDowns = false;
                g_fReportDropDowns = false;
                // backgroundWorker1 is created here rather than in InitializeComponent, so this
                // must run before anything can reach authenticateUser.
                InitBWThread();
                // Hides the status label and progress bar until an operation reports progress.
                changeProgressInformation("CLEAR", -1);
                // Start pickers get 00:00:01 and end pickers 23:59:59 of today, so a one-day range
                // sent to the service spans the whole day; the string round trip through
                // ToShortDateString and Parse uses the current culture both ways.
                fromDate.Value = DateTime.Parse(DateTime.Today.ToShortDateString() + " 00:00:01");
                toDate.Value = DateTime.Parse(DateTime.Today.ToShortDateString() + " 23:59:59");
                dateCalendarFrom.Value = DateTime.Parse(DateTime.Today.ToShortDateString() + " 00:00:01");
                dateCalendarTo.Value = DateTime.Parse(DateTime.Today.ToShortDateString() + " 23:59:59");
                dateDailyReportsFrom.Value = DateTime.Parse(DateTime.Today.ToShortDateString() + " 00:00:01");
                dateDailyReportsTo.Value = DateTime.Parse(DateTime.Today.ToShortDateString() + " 23:59:59");
                dateMessage.Value = DateTime.Parse(DateTime.Today.ToShortDateString() + " 00:00:01");
                dateReportsfrom.Value = DateTime.Parse(DateTime.Today.ToShortDateString() + " 00:00:01");
                dateReportsTo.Value = DateTime.Parse(DateTime.Today.ToShortDateString() + " 23:59:59");

                // Gives the report pane the same background colour that
                // gridReportList_SelectionChanged uses for abstracts.
                webReports.DocumentText = "<html><body bgcolor=\"lemonchiffon\"></body></html>";
                // This text becomes the header of the alert grid's second column below, replacing
                // the designer's header.
                gstrTimeZone = "Local Time";
                // Default credentials; setUser replaces the username with the same
                // prefix-colon-user form before a login happens.
                g_Username = "demo:user";
                g_Password = "<password>";
				// Saved layouts are applied before the form is first shown, so the grids open with
				// the widths and column order of the last session.
				InitGridColumnWidths();
				alertGrid.Columns[1].HeaderText = gstrTimeZone;
                // Applies the same browser settings to all nine browsers, including those the
                // designer left at their defaults.
                setBrowserContextMenus();
            }
            catch (Exception e)
            {
                // Any start-up failure is reported in a message box only; the form is still
                // created and usable.
                MessageBox.Show("Error initializing Research component. Exception:" + e.Message.ToString());
            }
            Cursor.Current = tmp;
        }

		/// <summary>
		/// Pages visible before entitlements are known: the Daily Outlook tab with only its Bullets
		/// sub-tab, and the Calendar tab.
		/// </summary>
		private void AddTeaserContent()
        {
            tabControl1.TabPages.Add(tabDailyMessage);
            tabControl2.TabPages.Add(tabMessageBullets);
            tabControl1.TabPages.Add(tabCalendar);
        }

        private void RemoveTeaserContent()
        {
        }

        /// <summary>
        /// Appends every other page after the teaser pages, so Daily Outlook and Calendar keep the
        /// first positions; EnableUIElements calls this only when at least one known entitlement
        /// was found and then removes the overnight sub-tabs the user is not entitled to.
        /// </summary>
        private void AddUnconditionalContent()
        {
            tabControl2.TabPages.Add(tabMessageAlerts);
            tabControl2.TabPages.Add(tabMessageFxOvernight);
            tabControl2.TabPages.Add(tabMessageFixedOvernight);
            tabControl2.TabPages.Add(tabMessageOpeningAction);
            tabControl2.TabPages.Add(tabMessageReport);
            tabControl1.TabPages.Add(tabAlertList);
            tabControl1.TabPages.Add(tabReports);
            tabControl1.TabPages.Add(tabDailyReports);
        }

		/// <summary>
		/// Removes every page from both tab controls, leaving empty tab strips until
		/// AddTeaserContent runs.
		/// </summary>
		private void RemoveAllContent()
		{
                tabControl2.TabPages.Remove(tabMessageAlerts);
                tabControl2.TabPages.Remove(tabMessageFxOvernight);
                tabControl2.TabPages.Remove(tabMessageFixedOvernight);
                tabControl2.TabPages.Remove(tabMessageOpeningAction);
                tabControl2.TabPages.Remove(tabMessageReport);
                tabControl2.TabPages.Remove(tabMessageBullets);
                tabControl1.TabPages.Remove(tabAlertList);
                tabControl1.TabPages.Remove(tabDailyReports);
                tabControl1.TabPages.Remove(tabReports);
                tabControl1.TabPages.Remove(tabDailyMessage);
                tabControl1.TabPages.Remove(tabCalendar);
        }
        
        /// <summary>
        /// Builds a flag set from the text of each "Entitlement" child node, matched without regard
        /// to case, and then shows tabs according to those flags.
        /// </summary>
        private void EnableUIElements(XmlNode entXML)
        {
            // Starts with no flags; if entXML is null or the loop throws, the catch leaves this at
            // zero and the tab layout is not changed.
            entitlementBits init = 0;
            try
            {
                XmlNodeList entlist = entXML.SelectNodes("Entitlement");
                foreach (XmlNode entval in entlist)
                {
                    switch (entval.InnerText.ToUpper())
                    {
                        case "FULL":
                            init |= entitlementBits.ENT_FULL;
                            break;
                        case "FOREX":
                            init |= entitlementBits.ENT_FOREX;
                            break;
                        case "US FIXED INCOME":
                            init |= entitlementBits.ENT_USFIXED;
                            break;
                        case "EUROPE FIXED INCOME":
                            init |= entitlementBits.ENT_EURFIXED;
                            break;
                        case "GLOBAL FIXED INCOME":
                            init |= entitlementBits.ENT_GLOBALFIXED;
                            break;
                        default:
                            // An unknown entitlement adds no flag, so a reply holding only unknown
                            // values leaves the teaser layout in place.
                            MessageBox.Show(string.Format("Unexpected entitlement '{0}' set for user. Please report this to Administrator.", entval.InnerText));
                            break;
                    }
                }
            }
            catch { }
            // Only a recognised entitlement makes the value non-zero.
            if (init > 0)
            {
                RemoveTeaserContent();
                AddUnconditionalContent();
                // FULL keeps every sub-tab. Otherwise FxOvernight needs FOREX and FixedOvernight
                // needs any of the three fixed income bits; e.g. only "EUROPE FIXED INCOME" gives
                // 8, which removes FxOvernight and keeps FixedOvernight.
                if (0 == (init & entitlementBits.ENT_FULL))
                {
                    if (0 == (init & entitlementBits.ENT_FOREX))
                    {
                        tabControl2.TabPages.Remove(tabMessageFxOvernight);
                    }
                    if (0 == (init & (entitlementBits.ENT_USFIXED | entitlementBits.ENT_EURFIXED | entitlementBits.ENT_GLOBALFIXED)))
                    {
                        tabControl2.TabPages.Remove(tabMessageFixedOvernight);
                    }
                }
            }
        }

        /// <summary>
        /// Called from authenticateUser right after the login finishes. The nested
        /// AuthenticationProblem call re-enters authenticateUser while fauthenticating is still
        /// true, so it does no new work and only checks the flags the login just set.
        /// </summary>
        private void adjustUIForEntitlements()
        {
            if (true == AuthenticationProblem())
            {
                return;
            }
            ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
            try
            {
				// A failed call is ignored and the field keeps its earlier value, which is null
				// before the first success, so EnableUIElements then makes no change.
				g_entitlementsXML = service.getEntitlementsForUserForModule(g_Username, g_Password, g_moduleName, g_moduleVersion, g_moduleGroup);
			}
            catch
            {
            }
            EnableUIElements(g_entitlementsXML);
        }

		/// <summary>
		/// Turns off the context menu and script error dialogs on every browser the form owns.
		/// </summary>
		private void setBrowserContextMenus()
        {
            webAlert.IsWebBrowserContextMenuEnabled = false;
            webDailyReports.IsWebBrowserContextMenuEnabled = false;
            webMessageAlerts.IsWebBrowserContextMenuEnabled = false;
            webMessageBullets.IsWebBrowserContextMenuEnabled = false;
            webMessageFixedOvernight.IsWebBrowserContextMenuEnabled = false;
            webMessageFxOvernight.IsWebBrowserContextMenuEnabled = false;
            webMessageOpeningAction.IsWebBrowserContextMenuEnabled = false;
            webMessageReport.IsWebBrowserContextMenuEnabled = false;
            webReports.IsWebBrowserContextMenuEnabled = false;

            webAlert.ScriptErrorsSuppressed = true;
            webDailyReports.ScriptErrorsSuppressed = true;
            webMessageAlerts.ScriptErrorsSuppressed = true;
            webMessageBullets.ScriptErrorsSuppressed = true;
            webMessageFixedOvernight.ScriptErrorsSuppressed = true;
            webMessageFxOvernight.ScriptErrorsSuppressed = true;
            webMessageOpeningAction.ScriptErrorsSuppressed = true;
            webMessageReport.ScriptErrorsSuppressed = true;
            webReports.ScriptErrorsSuppressed = true;
        }

        /// <summary>
        /// fauthenticating guards against re-entry: waitForBackgroundThread pumps messages, so
        /// clicks made while it waits reach AuthenticationProblem and end up here, where they
        /// return at once. The login repeats while not authenticated or after a failure, and each
        /// dropdown list is loaded until one load succeeds.
        /// </summary>
        private void authenticateUser(string username)
        {
            if (false == fauthenticating)
            {
                fauthenticating = true;
                if (false == fAuthenticated || true == fAuthenticationFailed)
                {
                    // Each RunWorkerAsync is followed by a wait, so the three operations run one
                    // after another; a BackgroundWorker cannot be started again while it is still
                    // busy.
                    backgroundWorker1.RunWorkerAsync(TimeConsumingOperations.OP_LOGIN);
                    waitForBackgroundThread();
                    adjustUIForEntitlements(); 
                }

                
                if (false == g_fCalendarDropDowns && true == fAuthenticated && false == fAuthenticationFailed)
                {
                    backgroundWorker1.RunWorkerAsync(TimeConsumingOperations.OP_FILLCALENDARDROPDOWNS);
                    waitForBackgroundThread();
                    // Binding happens back on the UI thread, after the worker has filled the lists
                    // and has finished.
                    comboLocale1.DataSource = g_localelist;
                    comboCategory.DataSource = g_categorylist;
                }
                if (false == g_fReportDropDowns && true == fAuthenticated && false == fAuthenticationFailed)
                {
                    backgroundWorker1.RunWorkerAsync(TimeConsumingOperations.OP_FILLREPORTDROPDOWNS);
                    waitForBackgroundThread();
                    comboReportTypes.DataSource = g_reportlist;
                    // The hidden combo holds the type ids in the same order as the visible type
                    // names, so btnFetchReport_Click can look up an id by the selected index.
                    comboHiddenTypeID.DataSource = g_typeidlist;
                }
                fauthenticating = false;
            }            
        }

        /// <summary>
        /// Builds the login name as prefix, colon and user, e.g. prefix "abc" and user "jo" give
        /// "abc:jo". It is used at the next login, which runs only while not yet authenticated or
        /// after a failed attempt.
        /// </summary>
        public void setUser(string user, string prefix)
        {
            g_Username = prefix + ":" + user;
        }

        /// <summary>
        /// Progress reporting drives the status strip; cancellation is requested only by
        /// WebView_FormClosed.
        /// </summary>
        private void InitBWThread()
        {
            fbackgroundtaskworking = false;
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
        }

        /// <summary>
        /// Runs on a pool thread. The flag set here keeps waitForBackgroundThread looping until
        /// RunWorkerCompleted clears it; cancellation is checked only after the whole operation has
        /// returned.
        /// </summary>
        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            fbackgroundtaskworking = true;
            BackgroundWorker worker = sender as BackgroundWorker;
            TimeConsumingOperations op = (TimeConsumingOperations)e.Argument;
            TimeConsumingOperation(worker, op);
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread. Only after fbackgroundtaskworking is cleared here does the wait
        /// loop end, so callers see the finished lists and authentication flags.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(String.Format("An error occurred: {0}", e.Error.Message));
            }
            else if (e.Cancelled)
            {
                MessageBox.Show("Operation was canceled");
            }
            changeProgressInformation("CLEAR", -1);
            fbackgroundtaskworking = false;
        }

        /// <summary>
        /// "CLEAR" or a percent of -1 hides both status items; any other call shows the text and
        /// sets the bar, e.g. ("Fetching...", 50) shows a half-filled bar. A value the progress bar
        /// rejects throws, and the empty catch ignores it.
        /// </summary>
        private void changeProgressInformation(string sText, int percent)
        {
            try
            {
                if (0 == String.Compare(sText, "CLEAR") || -1 == percent)
                {
                    toolStripProgressBar1.Visible = false;
                    toolStripStatusLabel1.Visible = false;
                }
                else
                {
                    toolStripProgressBar1.Value = percent;
                    toolStripStatusLabel1.Text = sText;
                    toolStripStatusLabel1.Visible = true;
                    toolStripProgressBar1.Visible = true;
                }
            }
            catch
            { }
        }

        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker's ReportProgress(-1, "CLEAR") calls arrive here and hide the status
            // strip.
            changeProgressInformation(e.UserState.ToString(), e.ProgressPercentage);
        }

        /// <summary>
        /// Blocks the caller but keeps the window responsive by pumping messages. Both conditions
        /// are checked because IsBusy turns false before RunWorkerCompleted has run, while the flag
        /// stays true until that handler finishes.
        /// </summary>
        private void waitForBackgroundThread()
        {
            while (backgroundWorker1.IsBusy || fbackgroundtaskworking)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Maps the worker argument to its routine; an unknown value does nothing.
        /// </summary>
        private void TimeConsumingOperation(BackgroundWorker bw, TimeConsumingOperations Op)
        {
            switch (Op)
            {
                case TimeConsumingOperations.OP_LOGIN:
                    exec_Login(bw);
                    break;
                case TimeConsumingOperations.OP_FILLCALENDARDROPDOWNS:
                    exec_FillCalendarDropdowns(bw);
                    break;
                case TimeConsumingOperations.OP_FILLREPORTDROPDOWNS:
                    exec_FillReportDropdowns(bw);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Decides success only by whether the service returns a non-empty entitlement string; an
        /// exception is treated as a failed login. The two flags are always set to opposite values
        /// here.
        /// </summary>
        private void exec_Login(BackgroundWorker bw)
        {
            bw.ReportProgress(0, "Connecting to server...");
            ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
            bw.ReportProgress(50, "Authenticating user...");
            try
            {
				g_entitlements = service.authenticateUserForModule(g_Username, g_Password, g_moduleName, g_moduleVersion, g_moduleGroup);
				bw.ReportProgress(100, "Done...");
                // The returned string is stored in g_entitlements and passed as the first argument
                // to every later service call.
                if (g_entitlements != "")
                {
                    fAuthenticated = true;
                    fAuthenticationFailed = false;
                }
                else
                {
                    fAuthenticated = false;
                    fAuthenticationFailed = true;
                }
                bw.ReportProgress(-1, "CLEAR");
            }
            catch (System.Exception e)
            {
                bw.ReportProgress(100, "Authentication failed...");
                fAuthenticated = false;
                fAuthenticationFailed = true;
                MessageBox.Show("Error authenticating user.  Exception:" + e.Message.ToString());
                bw.ReportProgress(-1, "CLEAR");
            }
        }

        /// <summary>
        /// Collects the Type and TypeID children of every "ReportType" node into two lists. The
        /// hidden id combo relies on each ReportType having one of each, so that index i names the
        /// same type in both lists.
        /// </summary>
        private void exec_FillReportDropdowns(BackgroundWorker bw)
        {
            try
            {
                bw.ReportProgress(0, "Connecting to server...");
                ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
				XmlNode reportTypes = service.getAllReportTypes(g_entitlements);
                bw.ReportProgress(25, "Fetching report types...");
                g_reportlist = new ArrayList();
                g_typeidlist = new ArrayList();
                foreach (XmlNode element in reportTypes.SelectNodes("ReportType"))
                {
                    foreach (XmlNode child in element.ChildNodes)
                    {
                        if (child.NodeType == XmlNodeType.Element)
                        {
                            switch (child.Name)
                            {
                                case "Type":
                                    g_reportlist.Add(child.InnerText);
                                    break;
                                case "TypeID":
                                    g_typeidlist.Add(child.InnerText);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                bw.ReportProgress(65, "Populating dropdowns...");
                bw.ReportProgress(100, "Done...");
                // The flag is set only when some type was found, so an empty reply makes the next
                // authenticateUser call try the load again.
                if (g_reportlist.Count > 0)
                {
                    g_fReportDropDowns = true;
                }
                bw.ReportProgress(-1, "CLEAR");
            }
            catch (System.Exception e)
            {
                MessageBox.Show("Error getting report types to populate combo box.  Exception:" + e.Message.ToString());
                g_fReportDropDowns = false;
                bw.ReportProgress(-1, "CLEAR");
            }
        }

        /// <summary>
        /// Fetches the locale and category lists and keeps only the "Category" and "Locale" element
        /// children; whether the load counts as done depends on the locale list alone.
        /// </summary>
        private void exec_FillCalendarDropdowns(BackgroundWorker bw)
        {
            try
            {
                bw.ReportProgress(0, "Connecting to server...");
                ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
                bw.ReportProgress(25, "Fetching locales...");
				XmlNode locales = service.getAllCalendarLocales(g_entitlements);
				bw.ReportProgress(50, "Fetching calendar categories...");
				XmlNode categories = service.getAllCalendarCategories(g_entitlements);
                bw.ReportProgress(65, "Populating dropdowns...");
                g_categorylist = new ArrayList();
                foreach (XmlNode child in categories.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element && child.Name == "Category")
                    {
                        g_categorylist.Add(child.InnerText);
                    }
                }
                bw.ReportProgress(80, "Populating dropdowns...");
                g_localelist = new ArrayList();
                foreach (XmlNode child in locales.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element && child.Name == "Locale")
                    {
                        g_localelist.Add(child.InnerText);
                    }
                }
				bw.ReportProgress(100, "Done...");
                if (g_localelist.Count > 0)
                {
                    g_fCalendarDropDowns = true;
                }
                bw.ReportProgress(-1, "CLEAR");
            }
            catch (System.Exception e)
            {
                MessageBox.Show("Error getting locale and category lists to populate combo boxes.  Exception:" + e.Message.ToString());
                g_fCalendarDropDowns = false;
                bw.ReportProgress(-1, "CLEAR");
            }
        }

        /// <summary>
        /// Checks authentication and the date range, then replaces the alert grid with the alerts
        /// from the service. The layout is saved before the refill and restored afterwards so the
        /// user's column widths and order survive it.
        /// </summary>
        private void ShowAlerts_Click(object sender, EventArgs e)
        {
            if (true == AuthenticationProblem())
            {
                return;
            }
            if (fromDate.Value > toDate.Value)
            {
                MessageBox.Show(strMSG_TODATEBEFOREFROMDATE);
                return;
            }
            Cursor tmp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            		 saveAlertGridColumnWidths();
            try
            {
                DateTime fromDateTime = fromDate.Value;
                DateTime toDateTime = toDate.Value;

                ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
                var alerts = service.getAlertsByDate(g_entitlements, fromDateTime, toDateTime);

                // Clears the HTML pane and the rows before filling, so a failure below leaves at
                // most the rows already added.
                webAlert.DocumentText = "";
                webAlert.Refresh();
                alertGrid.Rows.Clear();
                // Populate the list boxes
                var alertList = alerts.SelectNodes("Alert");
                if (alertList.Count > 0)
                {
                    // Date and time cells come from the "timestamp" child. The visible text column
                    // gets CleanText and the hidden fourth column keeps the HTML Content that
                    // alertGrid_SelectionChanged shows.
                    foreach (XmlNode alert in alertList)
                    {
                        string content = string.Empty;
                        string cleantext = string.Empty;
                        DateTime timeDate = System.DateTime.Today;
                        string timeStamp = null;
                        Console.Write(alert.InnerXml);
                        Console.Write("\n");
						foreach (XmlNode child in alert.ChildNodes)
                        {
                            if (child.NodeType == XmlNodeType.Element)
                            {
                                switch (child.Name)
                                {
                                    case "link":
                                        break;
                                    case "Date":
                                        timeDate = DateTime.Parse(child.InnerText);
                                        break;
                                    case "timestamp":
                                        timeStamp = child.InnerText;
                                        break;
                                    case "Content":
                                        content = child.InnerText;
                                        break;
                                    case "CleanText":
                                        cleantext = child.InnerText;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        var localdate = "";
                        var localtime = "";
                        if (null != timeStamp)
                        {
                            // The timestamp is converted to a number of seconds, then passed
                            // through OrionTime.FromEpochTime and ToDisplayTime; a value that is
                            // not numeric makes Convert.ToUInt32 throw, and the outer catch then
                            // stops the loop with the rows added so far.
                            DateTime timeGMT = OrionTime.FromEpochTime(Convert.ToUInt32(timeStamp));
                            DateTime timeLCL = OrionTime.ToDisplayTime(timeGMT);
                            localdate = timeLCL.ToString("dd-MMM-yyyy");
                            localtime = timeLCL.ToString("HH:mm");
                        }
                        // Without a timestamp the date and time cells stay empty strings.
                        alertGrid.Rows.Add(localdate, localtime, cleantext, content);
                    }
                    alertGrid.Select();
                }
                else
                {
                    MessageBox.Show("No alerts found within this date range");
                }
                alertGrid.Refresh();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
			restoreAlertGridColumnWidths();
			Cursor.Current = tmp;
        }

        /// <summary>
        /// Shows the hidden HTML of the current alert row wrapped in a minimal page; any failure,
        /// such as a null cell, is ignored and the pane keeps its previous content.
        /// </summary>
        private void alertGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (null == alertGrid.CurrentRow)
            {
                return;
            }
            try
            {
                // The Url is cleared first when the pane had navigated away, so the new
                // DocumentText is not mixed with a loaded page.
                if (null != webAlert.Url)
                {
                    webAlert.Url = null;
                }
                string htmlText = alertGrid.CurrentRow.Cells[3].Value.ToString();
                string outText = "<html><body>" + htmlText + "</body></html>";
                webAlert.DocumentText = outText;

            }
            catch { }
        }

        /// <summary>
        /// Fetches the outlook for the chosen date and puts each of its six HTML sections into its
        /// own sub-tab browser, clearing them all when the Bullets section is missing or empty.
        /// </summary>
        private void btnFetchMessage_Click(object sender, EventArgs e)
        {
            if (true == AuthenticationProblem())
            {
                return;
            }
            changeProgressInformation("Fetching daily message...", 10);
            Cursor tmp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                changeProgressInformation("Fetching daily message...", 20);
                ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
                var oMessage = service.getLastActionMessageForDate(g_entitlements, dateMessage.Value);
                changeProgressInformation("Fetching daily message...", 50);
                var oMsgFragment = oMessage.SelectSingleNode("Bullets");
                if (null != oMsgFragment && "" != oMsgFragment.InnerText)
                {
                    // The Urls are reset only when the Report pane currently has one, which is the
                    // sign that a navigation happened in the panes.
                    if (null != webMessageReport.Url)
                    {
                        webMessageBullets.Url = null;
                        webMessageAlerts.Url = null;
                        webMessageFixedOvernight.Url = null;
                        webMessageFxOvernight.Url = null;
                        webMessageOpeningAction.Url = null;
                        webMessageReport.Url = null;
                    }
                    webMessageBullets.DocumentText = oMsgFragment.InnerText;
                    // The other sections are expected in the reply; a missing one makes InnerText
                    // throw, and the catch reports it with the panes filled so far left in place.
                    oMsgFragment = oMessage.SelectSingleNode("Alerts");
                    webMessageAlerts.DocumentText = oMsgFragment.InnerText;
                    oMsgFragment = oMessage.SelectSingleNode("Report");
                    webMessageReport.DocumentText = oMsgFragment.InnerText;
                    oMsgFragment = oMessage.SelectSingleNode("FxOvernight");
                    webMessageFxOvernight.DocumentText = oMsgFragment.InnerText;
                    oMsgFragment = oMessage.SelectSingleNode("OpeningAction");
                    webMessageOpeningAction.DocumentText = oMsgFragment.InnerText;
                    oMsgFragment = oMessage.SelectSingleNode("FixedOvernight");
                    webMessageFixedOvernight.DocumentText = oMsgFragment.InnerText;
					changeProgressInformation("Fetching daily message...", 100);
				}
                else
                {
                    MessageBox.Show("No Daily Outlook available for " + dateMessage.Value.ToShortDateString());
                    webMessageBullets.DocumentText = "";
                    webMessageAlerts.DocumentText = "";
                    webMessageFixedOvernight.DocumentText = "";
                    webMessageFxOvernight.DocumentText = "";
                    webMessageOpeningAction.DocumentText = "";
                    webMessageReport.DocumentText = "";
					changeProgressInformation("Fetching daily message...", 100);
				}
            }
            catch (System.Exception r)
            {
                MessageBox.Show("Error retrieving Message for " + dateMessage.Value.ToLongDateString() + "  Exception:" + r.Message.ToString());
            }
            Cursor.Current = tmp;
            changeProgressInformation("CLEAR", -1);
        }

        /// <summary>
        /// Switching to the Calendar or Economic Reports tab triggers authentication, so the
        /// dropdowns for that tab are loaded the first time it is shown; tabs are recognised by
        /// their caption text, compared without regard to case.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            Cursor tmp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if ("Calendar".ToUpper() == e.TabPage.Text.ToUpper())
            {
                if (true == AuthenticationProblem())
                {
                    Cursor.Current = tmp;
                    return;
                }
                comboLocale1.Refresh(); // Redraw list after allow authentication thread to do its work.
                comboCategory.Refresh();
            }
            else if ("Economic Reports".ToUpper() == e.TabPage.Text.ToUpper())
            {
                if (true == AuthenticationProblem())
                {
                    Cursor.Current = tmp;
                    return;
                }
                
                comboReportTypes.Refresh(); // Redraw list after allow authentication thread to do its work.
            }
            Cursor.Current = tmp;
        }

        /// <summary>
        /// Checks authentication and the date range, then fills the calendar grid for the chosen
        /// locale and category.
        /// </summary>
        private void btnFetchCalendar_Click(object sender, EventArgs e)
        {
            if (true == AuthenticationProblem())
            {
                return;
            }
            if (dateCalendarFrom.Value > dateCalendarTo.Value)
            {
                MessageBox.Show(strMSG_TODATEBEFOREFROMDATE);
                return;
            }
            changeProgressInformation("Fetching calendar items...", 10);
            Cursor tmp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
			saveCalendarGridColumnWidths();
			DateTime fromDateTime = dateCalendarFrom.Value;
            DateTime toDateTime = dateCalendarTo.Value;
            // A null selection converts to an empty string, and "All" is also sent as an empty
            // string, so both mean no filter for that field.
            string strLocale = Convert.ToString(comboLocale1.SelectedItem);
            string strCategory = Convert.ToString(comboCategory.SelectedItem);
            if ("All" == strLocale)
            {
                strLocale = string.Empty;
            }
            if ("All" == strCategory)
            {
                strCategory = string.Empty;
            }
            
			try
            {
                changeProgressInformation("Fetching calendar items...", 40);
                ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
                XmlNode alerts = service.getCalendarItemsByDate(g_entitlements, fromDateTime, toDateTime, strLocale, strCategory);
                gridCalendar.Rows.Clear();
                changeProgressInformation("Fetching calendar items...", 70);
                var calList = alerts.SelectNodes("Calendar");
                // Populate the list boxes
                if (calList.Count > 0)
                {
					foreach (XmlNode indicator in calList)
                    {
                        DateTime timestamp = System.DateTime.Today;

						string locale = string.Empty;
                        string name = string.Empty;
                        string period = string.Empty;
                        string forecastvalue = string.Empty;
                        string medianvalue = string.Empty;
                        string lastvalue = string.Empty;
                        string aevalue = string.Empty;
                        string sourcelink = string.Empty;
                        string internallink = string.Empty;
                        string linklabel = string.Empty;

						// Each child is parsed in its own try, so one bad value, such as an
						// unparsable Date, skips only that field; timestamp then stays at today.
						foreach (XmlNode child in indicator.ChildNodes)
                        {
							try
							{
								if (child.NodeType == XmlNodeType.Element)
								{
									switch (child.Name)
									{
										case "ModTime":
											DateTime.Parse(child.InnerText);
											break;
										case "Date":
											timestamp = DateTime.Parse(child.InnerText);
											break;
										case "Locale":
											locale = child.InnerText;
											break;
										case "Name":
											name = child.InnerText;
											break;
										case "Period":
											period = child.InnerText;
											break;
										case "Forecast":
											forecastvalue = child.InnerText;
											break;
										case "Median":
											medianvalue = child.InnerText;
											break;
										case "Last":
											lastvalue = child.InnerText;
											break;
										case "AEForecast":
											aevalue = child.InnerText;
											break;
										case "SourceLink":
											sourcelink = child.InnerText;
											// Either link being non-empty gives the row the
											// "More.." label shown in the Link column.
											if ("" != sourcelink)
											{
												linklabel = "More..";
											}
											break;
										case "InternalLink":
											internallink = child.InnerText;
											if ("" != internallink)
											{
												linklabel = "More..";
											}
											break;
										default:
											break;
									}
								}
							}
							catch (Exception evt)
							{
								evt.Message.ToString();
							}
						}
                        // Date and time are formatted as dd-MMM-yyyy and HH:mm, the same text that
                        // gridCalendar_SortCompare parses back.
                        DateTime eventLCL = OrionTime.ToDisplayTime(timestamp);
                        // Values go in the designer's column order; the last two, the raw source
                        // and internal links, sit in hidden columns that
                        // gridCalendar_CellContentClick reads.
                        gridCalendar.Rows.Add(eventLCL.ToString("dd-MMM-yyyy"), eventLCL.ToString("HH:mm"), locale, name, period, forecastvalue, medianvalue, lastvalue, aevalue, linklabel, sourcelink, internallink);
                        linklabel = string.Empty;
						changeProgressInformation("Fetching calendar items...", 100);
					}
                    
					
                }
                else
                {
                    MessageBox.Show("No calendar items available for this date range");
                }
                gridCalendar.Refresh();
            }
            catch (System.Exception r)
            {
                MessageBox.Show("Error filling calendar grid  Exception:" + r.Message.ToString());
            }
			restoreCalendarGridColumnWidths();
			Cursor.Current = tmp;
            changeProgressInformation("CLEAR", -1);
        }

        /// <summary>
        /// Checks authentication and the date range, then lists the reports of the chosen type with
        /// their date, title, hidden id and hidden abstract.
        /// </summary>
        private void btnFetchReport_Click(object sender, EventArgs e)
        {
            if (true == AuthenticationProblem())
            {
                return;
            }
            if (dateReportsfrom.Value > dateReportsTo.Value)
            {
                MessageBox.Show(strMSG_TODATEBEFOREFROMDATE);
                return;
            }
            changeProgressInformation("Fetching report list...", 10);
            Cursor tmp = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			saveReportListColumnWidths();
			try
            {
                // The selected index is reused on the hidden type id combo, which holds the ids in
                // the same order; a null selection throws and is reported by the catch.
                var tpIndex = comboReportTypes.SelectedIndex;
                var typeName = comboReportTypes.SelectedItem.ToString();
                var typeid = int.Parse(comboHiddenTypeID.Items[tpIndex].ToString());
                gridReportList.Rows.Clear();
                webReports.DocumentText = "";
                changeProgressInformation("Fetching report list...", 30);

                ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
                var reports = service.getReportListByNameAndDate(g_entitlements, typeName, dateReportsfrom.Value, dateReportsTo.Value);
                changeProgressInformation("Fetching report list...", 60);
                var reportList = reports.SelectNodes("Report");
                // Populate the list boxes
                if (reportList.Count > 0)
                {
                    foreach (XmlNode report in reportList)
                    {
                        string title = string.Empty;
                        string abstractText = string.Empty;
                        string reportID = string.Empty;
                        DateTime timeDate = System.DateTime.Today;
                        foreach (XmlNode child in report.ChildNodes)
                        {
                            if (child.NodeType == XmlNodeType.Element)
                            {
                                switch (child.Name)
                                {
                                    case "Date":
                                        timeDate = DateTime.Parse(child.InnerText);
                                        break;
                                    case "Title":
                                        title = child.InnerText;
                                        break;
                                    case "ReportID":
                                        reportID = child.InnerText;
                                        break;
                                    case "Abstract":
                                        abstractText = child.InnerText;
                                        // Strips CDATA markers left in the text, e.g.
                                        // "<![CDATA[Text]]>" becomes "Text]]>" after the Replace,
                                        // LastIndexOf("]]>") gives 4 and Substring(0, 4) leaves
                                        // "Text"; a "]]>" at position 0 is left in place.
                                        int i = abstractText.IndexOf("<![CDATA[");
                                        if (-1 != i)
                                        {
                                            abstractText = abstractText.Replace("<![CDATA[", "");
                                            i = abstractText.LastIndexOf("]]>");
                                            if (i > 0)
                                            {
                                                abstractText = abstractText.Substring(0, i);
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // Column order is date, title, ReportID and abstract; the last two are
                        // hidden and read by btnFetchFullReport_Click and
                        // gridReportList_SelectionChanged.
                        gridReportList.Rows.Add(timeDate.ToString("dd-MMM-yyyy"), title, reportID, abstractText);
                    }
                    gridReportList.Select();
					changeProgressInformation("Fetching report list...", 100);
				}
				else
                {
                    MessageBox.Show("No reports found within this date range");
                }
                gridReportList.Refresh();
            }
            catch (System.Exception r)
            {
                MessageBox.Show("Error getting report list. Exception:" + r.Message.ToString());
            }
			restoreReportListColumnWidths();
			Cursor.Current = tmp;
            changeProgressInformation("CLEAR", -1);
        }
        /// <summary>
        /// Fetches the full report for the selected row and opens it in a new BrowserView window;
        /// each click opens another window, and nothing happens when no row is current.
        /// </summary>
        private void btnFetchFullReport_Click(object sender, EventArgs e)
        {
            if (true == AuthenticationProblem())
            {
                return;
            }
            changeProgressInformation("Fetching full report...", 10);
            Cursor tmp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (gridReportList.CurrentRow != null)
                {
                    changeProgressInformation("Fetching full report...", 20);

                    ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
                    // The id comes from the hidden third column and the date is parsed back from
                    // the dd-MMM-yyyy text of the first column, so it is read with the current
                    // culture's month names.
                    int reportID = int.Parse(gridReportList.CurrentRow.Cells[2].Value.ToString());
                    DateTime when = System.DateTime.Parse(gridReportList.CurrentRow.Cells[0].Value.ToString());
                    var report = service.getActionReportByreportIDAndDate(g_entitlements, reportID, when);
                    changeProgressInformation("Fetching full report...", 50);
                    var contentNode = report.SelectSingleNode("Content");
                    if (null != contentNode)
                    {
                        string content = contentNode.InnerText;
                        // The content is turned into a page by the service, and the window title
                        // is the row's date text followed by the long form of the same date.
                        string html = service.makeHTMLForReport(content, "Unknown");
                        // Open a new browser window
                        BrowserView brow = new BrowserView();
                        brow.setEntitlements(g_entitlements);
                        brow.Show();
                        brow.Text = gridReportList.CurrentRow.Cells[0].Value?.ToString() + "  " + when.ToLongDateString();
                        brow.showHTML(html);
                        brow.Activate();
					changeProgressInformation("Fetching full report...", 100);
				} 
                    else
                    {
                        MessageBox.Show("No report found for date " + dateReportsfrom.Value.ToShortDateString());
                    }
                }
            }
            catch (System.Exception r)
            {
                MessageBox.Show("Error getting report. Exception:" + r.Message.ToString());
            }
            Cursor.Current = tmp;
            changeProgressInformation("CLEAR", -1); 
        }

        /// <summary>
        /// Shows the hidden abstract of the current report row in the side pane on a coloured page;
        /// errors are ignored and the pane keeps whatever was set before the failure.
        /// </summary>
        private void gridReportList_SelectionChanged(object sender, EventArgs e)
        {
            if (null == gridReportList.CurrentRow)
            {
                return;
            }
            Cursor tmp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                webReports.DocumentText = "";
                if (null != webReports.Url)
                {
                    webReports.Url = null;
                }
                string htmlText = gridReportList.CurrentRow.Cells[3].Value.ToString();
                string outText = "<html><body bgcolor=\"lemonchiffon\">" + htmlText + "</body></html>";
                webReports.DocumentText = outText;

            }
            catch { }
            Cursor.Current = tmp;
        }

        /// <summary>
        /// Passes the url straight to launchBrowserExternal; pageTitle does not reach that path.
        /// </summary>
        private void launchBrowser(string pageTitle, string url)
        {
            launchBrowserExternal(url);
        }
        /// <summary>
        /// Only absolute http or https urls are handed to the system's default handler; anything
        /// else, e.g. a relative path or another scheme, is ignored without a message.
        /// </summary>
        private void launchBrowserExternal(string url)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
        }
        /// <summary>
        /// Opens the url inside a new BrowserView window with the given title and the window's
        /// image hidden.
        /// </summary>
        private void launchBrowserInproc(string pageTitle, string url)
        {
            BrowserView brow = new BrowserView();
            brow.hidepoweredByAEImage();
            brow.setEntitlements(g_entitlements);
            brow.Show();
            brow.Text = pageTitle;
            brow.showURL(url);
            brow.Activate();
        }
        /// <summary>
        /// Returns the text after the last "z=" and before the last "#", or up to the end when
        /// there is no "#"; e.g. "a?z=cpi#top" has "z=" at 2 and "#" at 7, so it takes 3 characters
        /// from index 4 and returns "cpi". Without "z=" the start becomes index 1.
        /// </summary>
        private string getCalendarReportNameFromURL(ref string internalurl)
        {
            if (internalurl == "")
            {
                return "";
            }
            var repName = string.Empty;
            int i = internalurl.LastIndexOf("z=") + 2;
            int j = internalurl.LastIndexOf("#");
            if (-1 == j)
            {
                j = internalurl.Length;
            }
            var len = j - i;
            repName = internalurl.Substring(i, len);
            return repName;
        }
        /// <summary>
        /// Takes the report name out of the url the same way as getCalendarReportNameFromURL,
        /// overwriting the repName argument, then fetches today's report of that name and opens it
        /// in a new window titled with the row's Event cell.
        /// </summary>
        private void launchInternalCalendarReport(string internalurl, string repName, int rowIndex)
        {
            if (internalurl == "")
            {
                return;
            }
            var report = string.Empty;
            int i = internalurl.LastIndexOf("z=") + 2;
            int j = internalurl.LastIndexOf("#");
            if (-1 == j)
            {
                j = internalurl.Length;
            }
            var len = j - i;
            repName = internalurl.Substring(i, len);
            try
            {
                ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
                var reports = service.getActionReportByreportNameIDAndDate(g_entitlements, repName, System.DateTime.Today);
                var contentNode = reports.SelectSingleNode("Content");
                if (null != contentNode)
                {
                    string content = contentNode.InnerText;
                    report = service.makeHTMLForReport(content, repName);
                    // Open a new browser window
                    BrowserView brow = new BrowserView();
                    brow.setEntitlements(g_entitlements);
                    brow.Show();
                    brow.Text = (string)gridCalendar.Rows[rowIndex].Cells["Event"].Value;
                    brow.showHTML(report);
                    brow.Activate();
                }
                else
                {
                    MessageBox.Show("No report found for this link " + internalurl);
                }
            }
            catch (System.Exception r)
            {
                MessageBox.Show("Error getting report for link. Exception:" + r.Message.ToString());
            }
        }

        /// <summary>
        /// Only clicks in the Link column (index 9) on a data row are handled; the header row has
        /// index -1. A non-empty source link opens externally, and the internal link is then
        /// handled as well, so one click can open two windows.
        /// </summary>
        private void gridCalendar_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            Cursor tmp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (e.ColumnIndex == 9)
            {
                int rowIndex = e.RowIndex;
                if (-1 != rowIndex)
                {
                    string url = (string)gridCalendar.Rows[e.RowIndex].Cells["sourceLink"].Value;
                    if (url != "")
                    {
                        string name = (string)gridCalendar.Rows[e.RowIndex].Cells["Event"].Value;
                        launchBrowser(name, url);
                    }
                    string internalurl = (string)gridCalendar.Rows[e.RowIndex].Cells["internalLink"].Value;
                    string reportName = getCalendarReportNameFromURL(ref internalurl);
                    launchInternalCalendarReport(internalurl, reportName, rowIndex);
                }
            }
            Cursor.Current = tmp;
        }

        /// <summary>
        /// Shared Navigating handler for every browser on the form. The first matching rule wins:
        /// calendar links drive the Calendar tab, action report links jump to the Report sub-tab,
        /// research host links open in the shared BrowserView with the entitlements added, and any
        /// other link clicked inside injected HTML also opens there. Every handled case cancels the
        /// navigation in the small pane; anything else loads normally.
        /// </summary>
        void navigateToURL(object sender, WebBrowserNavigatingEventArgs e)
        {
            var url = e.Url.ToString();
            var aWebbrowser = (WebBrowser)sender;

            if (url.Contains("calendar_type_id"))
            {
                tabControl1.SelectedTab = tabCalendar;
                // The locale is chosen by a prefix in the url, e.g. "asia_" selects "Asia"; when
                // no prefix matches, the current locale is kept, and a name missing from the list
                // gives index -1, which clears the selection.
                if (url.Contains("europe_"))
                {
                    comboLocale1.SelectedIndex = comboLocale1.Items.IndexOf("Europe");
                }
                else if (url.Contains("asia_"))
                {
                    comboLocale1.SelectedIndex = comboLocale1.Items.IndexOf("Asia");
                }
                else if (url.Contains("us_") || url.Contains("canada_"))
                {
                    comboLocale1.SelectedIndex = comboLocale1.Items.IndexOf("North America");
                }
                dateCalendarFrom.Value = System.DateTime.Today;
                dateCalendarTo.Value = System.DateTime.Today;
                comboCategory.SelectedIndex = comboCategory.Items.IndexOf("All");
                // Runs the normal fetch handler, so authentication and the date check still apply.
                btnFetchCalendar.PerformClick();
                e.Cancel = true;
            }
            else if (url.Contains("ShowReport.aspx/?z=actionreport"))
            {
                tabControl1.SelectedTab = tabDailyMessage;
                tabControl2.SelectedTab = tabMessageReport;
                e.Cancel = true;
            }
            else if (url.Contains("research-content.example") || url.Contains("research-host") || url.Contains("ShowFront.aspx"))
            {
                try
                {
					// The entitlements parameter is added only when the url has none: "page"
					// becomes "page?entitlements=E", "page?x=1" becomes "page?x=1&entitlements=E",
					// and "page?x=1#s" becomes "page?x=1&entitlements=E#s", keeping the fragment
					// last.
					var newloc = "entitlements=" + g_entitlements;
                    if (-1 == url.IndexOf("entitlements="))
                    {
                        if (-1 == url.IndexOf("?"))
                        {
                            url += "?" + newloc;
                        }
                        else
                        {
                            int charpos = url.IndexOf("#");
                            if (-1 == charpos)
                            {
                                url += "&" + newloc;
                            }
                            else
                            {
                                url = url.Substring(0, charpos) + "&" + newloc + url.Substring(charpos);
                            }
                        }
                    }
                    // One static BrowserView is reused for all such links; it is created again
                    // once the user has closed it and it is disposed.
                    if (null == WebView.g_brow || WebView.g_brow.IsDisposed)
                    {
                        WebView.g_brow = new BrowserView();
                        WebView.g_brow.setEntitlements(g_entitlements);
                    }
                    WebView.g_brow.Show();
                    WebView.g_brow.showURL(url);
                    g_brow.Activate();
                    e.Cancel = true;
                }
                catch { }
            }
            else if (null != aWebbrowser.Url && "about:blank" == aWebbrowser.Url.AbsoluteUri && "about:blank" != e.Url.ToString())
            {
                if (null == WebView.g_brow || WebView.g_brow.IsDisposed)
                {
                    WebView.g_brow = new BrowserView();
                    WebView.g_brow.setEntitlements(g_entitlements);
                }
                WebView.g_brow.Show();
                WebView.g_brow.showURL(url);
                g_brow.Activate();
                e.Cancel = true;
            }            
        }
        /// <summary>
        /// Static, so every WebView in the process shares the same popup window.
        /// </summary>
        private static BrowserView g_brow = null;
        /// <summary>
        /// Each browser's Navigating event forwards to navigateToURL so all panes follow the same
        /// routing rules.
        /// </summary>
        private void webAlert_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            navigateToURL(sender, e);
        }

        private void webMessageBullets_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            navigateToURL(sender, e);
        }

        private void webMessageReport_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            navigateToURL(sender, e);
        }

        private void webMessageAlerts_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            navigateToURL(sender, e);
        }

        private void webMessageFxOvernight_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            navigateToURL(sender, e);
        }

        private void webMessageFixedOvernight_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            navigateToURL(sender, e);
        }

        private void webMessageOpeningAction_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            navigateToURL(sender, e);
        }

        private void webReports_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            navigateToURL(sender, e);
        }

        private void webDailyReports_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            navigateToURL(sender, e);
        }
        #region new window requests

        /// <summary>
        /// A request for a new window is cancelled and the same pane navigates to its StatusText,
        /// the link text shown while the link is hovered; that navigation then passes through
        /// navigateToURL like any other click.
        /// </summary>
        private void webDailyReports_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            webDailyReports.Navigate(webDailyReports.StatusText);
            e.Cancel = true;
        }

        private void webReports_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            webReports.Navigate(webReports.StatusText);
            e.Cancel = true;
        }

        private void webAlert_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            webAlert.Navigate(webAlert.StatusText);
            e.Cancel = true;
        }

        /// <summary>
        /// Same redirect as the other panes: cancel the new window and navigate to the status text.
        /// </summary>
        private void webMessageBullets_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            webMessageBullets.Navigate(webMessageBullets.StatusText); 
            e.Cancel = true;
        }
        private void webMessageBullets_NewWindow2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            webMessageBullets.Navigate(webMessageBullets.StatusText);
            e.Cancel = true;
        }
        private void webMessageReport_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            webMessageReport.Navigate(webMessageReport.StatusText);
            e.Cancel = true;
        }

        private void webMessageAlerts_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            webMessageAlerts.Navigate(webMessageAlerts.StatusText);
            e.Cancel = true;
        }

        private void webMessageFxOvernight_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            webMessageFxOvernight.Navigate(webMessageFxOvernight.StatusText);
            e.Cancel = true;
        }

        private void webMessageFixedOvernight_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            webMessageFixedOvernight.Navigate(webMessageFixedOvernight.StatusText);
            e.Cancel = true;
        }

        private void webMessageOpeningAction_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            webMessageOpeningAction.Navigate(webMessageOpeningAction.StatusText);
            e.Cancel = true;
        }

        #endregion

        /// <summary>
        /// Checks authentication and the date range, then shows the HTML summary returned by the
        /// service. The range sent is one day wider on each side, e.g. the 10th to the 20th is sent
        /// as the 9th to the 21st.
        /// </summary>
        private void buttonFetchDailyReports_Click(object sender, EventArgs e)
        {
            if (true == AuthenticationProblem())
            {
                return;
            }
            if (dateDailyReportsFrom.Value > dateDailyReportsTo.Value)
            {
                MessageBox.Show(strMSG_TODATEBEFOREFROMDATE);
                return;
            }
            changeProgressInformation("Fetching daily reports...", 10);
            string reportingString = "";
            Cursor tmp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                changeProgressInformation("Fetching daily reports...", 20);
                DateTime fromDateTime = dateDailyReportsFrom.Value;
                DateTime toDateTime = dateDailyReportsTo.Value;

                ARCwebserver.ARCService service = new SeldaNex.ARCwebserver.ARCService();
                reportingString = service.getActionMessageReportSummaryByDate(g_entitlements, fromDateTime.AddDays(-1), toDateTime.AddDays(1));

                changeProgressInformation("Fetching daily reports...", 60);
            }
            catch (System.Exception r)
            {
                MessageBox.Show("Error getting daily message report summary. Exception:" + r.Message.ToString());
            }
            // Runs after the catch too, so a failed call leaves reportingString empty and clears
            // the pane.
            webDailyReports.DocumentText = reportingString;
            changeProgressInformation("Fetching daily reports...", 100);
            Cursor.Current = tmp;
            changeProgressInformation("CLEAR", -1);
        }

        private void fromDate_Leave(object sender, EventArgs e)
        {
        }

        private void toDate_Leave(object sender, EventArgs e)
        {
            if (toDate.Value < fromDate.Value)
            {
                MessageBox.Show(strMSG_TODATEBEFOREFROMDATE);
            }
        }
        /// <summary>
        /// Date column rows are compared as parsed dates rather than text, because text order would
        /// compare the day number first; other columns use the grid's default comparison.
        /// </summary>
        private void gridReportList_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Name.ToUpper() == "Column5".ToUpper())
            {
                DateTime date1 = DateTime.Parse(e.CellValue1.ToString());
                DateTime date2 = DateTime.Parse(e.CellValue2.ToString());
                e.SortResult = DateTime.Compare(date1, date2);
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Date and time cells are joined and parsed together, so rows sort in time order whichever
        /// of the two columns is clicked; equal dates are ordered by their time.
        /// </summary>
        private void alertGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Name.ToUpper() == "Column1".ToUpper())
            {
                int i = e.RowIndex1;
                DateTime date1 = DateTime.Parse(e.CellValue1.ToString() + " " + alertGrid.Rows[i].Cells[1].Value.ToString());
                i = e.RowIndex2;
                DateTime date2 = DateTime.Parse(e.CellValue2.ToString() + " " + alertGrid.Rows[i].Cells[1].Value.ToString());
                e.SortResult = DateTime.Compare(date1, date2);
                e.Handled = true;
            }
            else if (e.Column.Name.ToUpper() == "Column2".ToUpper())
            {
                int j = e.RowIndex1;
                DateTime date1 = DateTime.Parse(alertGrid.Rows[j].Cells[0].Value.ToString() + " " + e.CellValue1.ToString());
                j = e.RowIndex2;
                DateTime date2 = DateTime.Parse(alertGrid.Rows[j].Cells[0].Value.ToString() + " " + e.CellValue2.ToString());
                e.SortResult = DateTime.Compare(date1, date2);
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Same combined date and time ordering as the alert grid, applied to the Date and Time
        /// columns of the calendar.
        /// </summary>
        private void gridCalendar_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Name.ToUpper() == "Date".ToUpper())
            {
                int j = e.RowIndex1;
                DateTime date1 = DateTime.Parse(e.CellValue1.ToString() + " " + gridCalendar.Rows[j].Cells[1].Value.ToString());
                j = e.RowIndex2;
                DateTime date2 = DateTime.Parse(e.CellValue2.ToString() + " " + gridCalendar.Rows[j].Cells[1].Value.ToString());
                e.SortResult = DateTime.Compare(date1, date2);
                e.Handled = true;
            }
            else if (e.Column.Name.ToUpper() == "Time".ToUpper())
            {
                int j = e.RowIndex1;
                DateTime date1 = DateTime.Parse(gridCalendar.Rows[j].Cells[0].Value.ToString() + " " + e.CellValue1.ToString());
                j = e.RowIndex2;
                DateTime date2 = DateTime.Parse(gridCalendar.Rows[j].Cells[0].Value.ToString() + " " + e.CellValue2.ToString());
                e.SortResult = DateTime.Compare(date1, date2);
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Runs or joins authentication, then tells the caller whether to stop. A failure is
        /// reported only when no authentication is in progress, so the nested check from
        /// adjustUIForEntitlements returns true without a second message; a call that arrives while
        /// the login is still pending shows the "still authenticating" message.
        /// </summary>
        private bool AuthenticationProblem()
        {
            authenticateUser(g_Username);
            if (true == fAuthenticationFailed)
            {
                if (false == fauthenticating)
                {
                    MessageBox.Show(strMSG_AUTHENTICATIONFAILED);
                }
                return true;
            }
            else if (false == fAuthenticated)
            {
                MessageBox.Show(strMSG_NOTYETAUTHENTICATED);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Saves all three grid layouts and persists the settings, then asks the worker to stop and
        /// waits for it before disposing it; CancelAsync only sets a flag, so the wait is what
        /// ensures the worker has finished.
        /// </summary>
        private void WebView_FormClosed(object sender, FormClosedEventArgs e)
        {
            saveAlertGridColumnWidths();
            saveCalendarGridColumnWidths();
            saveReportListColumnWidths();
            Properties.Settings.Default.Save();
            backgroundWorker1.CancelAsync();
            waitForBackgroundThread();
            backgroundWorker1.Dispose();
        }

        

        #region grid column widths
        /// <summary>
        /// Stores one "DisplayIndex,Width,Visible" string per column, in column collection order,
        /// e.g. a visible column shown third with width 80 gives "2,80,True".
        /// </summary>
        private void saveAlertGridColumnWidths()
        {
            StringCollection details = new StringCollection();
            foreach (DataGridViewColumn column in alertGrid.Columns)
            {
                details.Add($"{column.DisplayIndex},{column.Width},{column.Visible}");
            }
            Properties.Settings.Default.AlertListColWidth = details;
        }
        /// <summary>
        /// Entry i is applied to column i, using only the display index and width; if no layout has
        /// been saved yet, the NullReferenceException is caught and the designer layout stays.
        /// </summary>
        private void restoreAlertGridColumnWidths()
        {
            try
            {
                var details = Properties.Settings.Default.AlertListColWidth;
                for (int i = 0; i < details.Count; i++)
                {
                    var columnValue = details[i].Split(',');
                    alertGrid.Columns[i].DisplayIndex = Convert.ToInt16(columnValue[0]);
                    alertGrid.Columns[i].Width = Convert.ToInt16(columnValue[1]);
                }
            }
            catch (NullReferenceException) { }
        }
        /// <summary>
        /// Same encoding as the alert grid, applied to all twelve calendar columns including the
        /// hidden ones.
        /// </summary>
        private void saveCalendarGridColumnWidths()
        {
            StringCollection details = new StringCollection();
            foreach (DataGridViewColumn column in gridCalendar.Columns)
            {
                details.Add($"{column.DisplayIndex},{column.Width},{column.Visible}");
            }
            Properties.Settings.Default.CalendarColWidth = details;
        }
        /// <summary>
        /// Restores display order and widths by position, exactly as the alert grid version does.
        /// </summary>
        private void restoreCalendarGridColumnWidths()
        {
            try
            {
                var details = Properties.Settings.Default.CalendarColWidth;
                for (int i = 0; i < details.Count; i++)
                {
                    var columnValue = details[i].Split(',');
                    gridCalendar.Columns[i].DisplayIndex = Convert.ToInt16(columnValue[0]);
                    gridCalendar.Columns[i].Width = Convert.ToInt16(columnValue[1]);
                }
            }
            catch (NullReferenceException) { }
        }

        /// <summary>
        /// The report list stores only display index and width, without the Visible field the other
        /// two grids include.
        /// </summary>
        private void saveReportListColumnWidths()
        {
            StringCollection details = new StringCollection();
            foreach (DataGridViewColumn column in gridReportList.Columns)
            {
                details.Add($"{column.DisplayIndex},{column.Width}");
            }
            Properties.Settings.Default.EconomicReportColWidth = details;
        }
        /// <summary>
        /// Reads only the first two fields of each entry, so it works with the shorter format the
        /// report list saves.
        /// </summary>
        private void restoreReportListColumnWidths()
        {
            try
            {
                var details = Properties.Settings.Default.EconomicReportColWidth;
                for (int i = 0; i < details.Count; i++)
                {
                    var columnValue = details[i].Split(',');
                    gridReportList.Columns[i].DisplayIndex=Convert.ToInt16(columnValue[0]);
                    gridReportList.Columns[i].Width = Convert.ToInt16(columnValue[1]);
                }
            }
            catch (NullReferenceException) { }
        }
        /// <summary>
        /// Called once from the constructor so all three grids start with the last saved layout.
        /// </summary>
        private void InitGridColumnWidths()
        {
            restoreAlertGridColumnWidths();
            restoreReportListColumnWidths();
            restoreCalendarGridColumnWidths();
        }
        #endregion

        private void tabCalendar_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Copyright © 2009. TorriNor, LLC The content displayed, including but not limited to text, software,music, sound, photographs, video, graphics or other material, is protected by copyrights, trademarks, service marks, patents or other proprietary rights and laws. Further, you acknowledge that the entire content is copyrighted as a collective work under U.S. copyright laws, and AE owns a copyright in the selection, coordination, arrangement and enhancement of the content.\r\rThe content, is intended to be used by you only for the limited commercial purposes set forth herein. You may download, print and store selected portions of the content, provided that you (A) only use these copies of the content for the purposes of and in the manner contemplated by the User Agreement, (B) do not copy or post the content on any network computer or broadcast the content in any media, and (C) do not modify or alter the content in any way, or delete or change any copyright or trademark notice.\r\rNo right, title or interest in any downloaded materials is transferred to you as a result of any such downloading. AE (or its third party licensors) reserves complete title and full intellectual property rights in any content you download from the AE tool.\r\rExcept as noted above, you may not copy, download, reproduce, modify, publish, distribute, transmit, transfer or create derivative works from the content without first obtaining written permission from AE.\r\rTrademarks, service marks and logos used and displayed on this site are registered and unregistered trademarks of AE and others.", "Copyright Information");
        }
    }
}
