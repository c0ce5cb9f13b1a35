/*
 * Every call after InitPlugin names the plugin by the id string that InitPlugin returns, so that
 * call must come first. Application.DoEvents runs queued window messages once between start and
 * stop. Without an argument the folder is "plugins", relative to the working directory.
 */
using System;
using System.Windows.Forms;
using AFTPluginHost;

namespace ExampleHost
{
    /// <summary>
    /// The caller's part: find the plugins in a folder, then create, start and stop one.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var host = new ManagedPlugin();
            host.PluginExitedEvent += (id, message) => Console.WriteLine("exited: " + id + " " + message);
            host.PluginRequestedPopupEvent += (id, popup) =>
            {
                Console.WriteLine("popup: " + id + " " + popup);
                // Closes each reported popup at once, by its handle.
                host.CloseWindowFromHandle(popup.ToInt32());
            };

            host.SetPluginDirectory(args.Length > 0 ? args[0] : "plugins");
            Console.WriteLine(host.GetListOfPlugins());
            string id = host.InitPlugin("ExamplePlugin");
            Console.WriteLine("id: " + id);
            host.SetLoginCompany(id, "user", "demo");
            Console.WriteLine("started: " + host.StartPlugin(id));
            Console.WriteLine("handle: " + host.GetPluginWindowHandle(id));
            Application.DoEvents();
            Console.WriteLine("stopped: " + host.StopPlugin(id));
        }
    }
}
