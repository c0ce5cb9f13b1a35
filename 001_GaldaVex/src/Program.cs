/*
 * Starts a WPF App with explicit shutdown and, on startup, handles Squirrel install events and
 * checks for updates against a bucket URL built from app settings. Applied updates show a progress
 * window fed through MainViewModel and then restart the app. A plain launch starts the configured
 * process only after the agreement is accepted, which is recorded by a marker file. Both the
 * normal path and the error handler end by shutting the App down.
 */
using Squirrel;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Configuration;
using System.Windows.Threading;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace GaldaVex
{
    /// <summary>
    /// Outcome of Update: squirrelEvent marks a launch that handled an install, update or uninstall
    /// event, and restart marks that releases were applied.
    /// </summary>
    class SquirrelResult
    {
        public bool squirrelEvent;
        public bool restart;
    }


    static class Program
    {
        [STAThread]
        static void Main()
        {
            var app = new App();
            var squirrelBucket = getSquirrelBucketUrl();


            app.Startup += OnApplicationStartup;
            // The App stays alive when the progress or agreement window closes; StartAsync and
            // HandleExceptions end it by calling Shutdown.
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());

            app.Run();
        }

        private static void OnApplicationStartup(object sender, StartupEventArgs e)
        {
            HandleExceptions(StartAsync());
        }

        private static MainViewModel ShowWindow()
        {
            var bootstrapper = new Bootstrapper();
            bootstrapper.Initialize();
            bootstrapper.Start();
            return bootstrapper.GetMainViewModel();
        }

        /// <summary>
        /// Lets the Startup handler start the work without awaiting it; any exception from
        /// StartAsync is shown and ends the App instead of leaving it running with no window.
        /// </summary>
        private static async void HandleExceptions(Task task)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message.ToString());
                System.Windows.Application.Current.Shutdown();
            }
        }

        private static async Task StartAsync()
        {
            SquirrelResult result = null;

            try
            {
                // An update failure is reported but not fatal: result stays null, and the app
                // still goes on to the agreement check and launch.
                result = await Update();
            }
            catch (Exception e)
            {
                ShowMessage(e.Message.ToString());
            }

            if (result?.restart ?? false)
            {
                    UpdateManager.RestartApp();
            }

            var processName = ConfigurationManager.AppSettings["processName"];

            // This is skipped when Squirrel launched this exe for an install, update or uninstall
            // event. The marker lives in Squirrel's local app data folder under squirrelID.
            if ((result == null) || !result.squirrelEvent)
            {
                var squirrelID = ConfigurationManager.AppSettings["squirrelID"];
                var squirrelAppDir = UpdateManager.GetLocalAppDataDirectory();
                if (checkEula(squirrelAppDir + "\\" + squirrelID)) Process.Start(processName);
            }

            System.Windows.Application.Current.Shutdown();
        }

        private static async Task<SquirrelResult> Update()
        {
            var result = new SquirrelResult();
            var eventName = "eventNameNotSet";
            var squirrelBucket = getSquirrelBucketUrl();
            using (var mgr = new UpdateManager(squirrelBucket))
            {
                    // This is here to handle Squirrel events correctly (like: desktop shortcut creation, etc)
                    void markSquirrelEvent(Action f, string _eventName)
                    {
                        // Errors from creating or removing shortcuts are shown, not rethrown, so
                        // the launch is still counted as a Squirrel event.
                        result.squirrelEvent = true;
                        eventName = _eventName;
                        try
                        {
                            f();
                        }
                        catch (Exception e)
                        {
                            ShowMessage(e.Message.ToString());
                        }
                    }


                    SquirrelAwareApp.HandleEvents(
                        onInitialInstall: v => markSquirrelEvent(() => mgr.CreateShortcutForThisExe(), "initialInstall"),
                        onAppUpdate: v => markSquirrelEvent(() => mgr.CreateShortcutForThisExe(), "appUpdate"),
                        onAppUninstall: v => markSquirrelEvent(() => mgr.RemoveShortcutForThisExe(), "appUninstall"),
                        onFirstRun: () => { });


                    var updateInfo = await mgr.CheckForUpdate();
                    result.restart = updateInfo.ReleasesToApply.Any();

                    // A no-op default, so UpdateApp always gets a callback even when no progress
                    // window is shown.
                    Action<int> progressCallback = _ => {};

                    if (updateInfo.ReleasesToApply.Any())
                    {
                        // The progress window opens only when releases are pending, and each
                        // reported progress value goes to its view model.
                        var vm = ShowWindow();
                        progressCallback = (progress) =>
                        {
                            vm.ProgressBarValue = progress;
                        };
                    }

                    await mgr.UpdateApp(progressCallback);

            }


            return result;
        }

        private static void ShowMessage(String msg)
        {
            MessageBox.Show(msg);
        }

        private static String getSquirrelBucketUrl()
        {
            var squirrelName = ConfigurationManager.AppSettings["squirrelBucket"];
            // Uri resolution follows RFC 3986: a base ending in "/releases/" with bucket "stable"
            // gives ".../releases/stable", but without the trailing slash the last segment is
            // replaced, giving ".../stable".
            var baseUri = new Uri(ConfigurationManager.AppSettings["squirrelBaseURL"]);
            var squirrelBucket = new Uri(baseUri, squirrelName);
            return squirrelBucket.ToString();
        }

        private static bool? ShowEula()
        {
            var bootstrapper = new Bootstrapper();
            bootstrapper.Initialize();
            return bootstrapper.ShowEula();
        }

        private static bool checkEula(String baseAppPath)
        {
            var eulaAccepted = "eula-accepted";
            var eulaAcceptConfirmationFile = baseAppPath + "\\" + eulaAccepted;
            if (File.Exists(eulaAcceptConfirmationFile))
            {
                return true;
            }
            else
            {
                // A null dialog result is treated as acceptance, just like Accept.
                var result = ShowEula() ?? true;
                if (result)
                {
                    // The empty file records acceptance, and Dispose closes the handle that Create
                    // opened. A decline writes nothing, so the dialog appears again on the next
                    // launch.
                    File.Create(eulaAcceptConfirmationFile).Dispose();
                    return true;
                }
                else
                {
                    return false;
                }

            }

        }

    }


}
