/*
 * Tests the ManagedPlugin host against the example plugins folder, covering listing plugins as
 * XML, creating instances by unique name, login, start, stop, window handles, the popup and exit
 * events, and empty or false results for unknown input. A directory is set first. InitPlugin then
 * returns an id that every later per-instance call takes, in the order SetLoginCompany,
 * StartPlugin, StopPlugin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AFTPluginHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PluginHostTests
{
    /// <summary>
    /// Four levels up from the test output folder to the example plugins.
    /// </summary>
    static readonly string PluginFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../examples/PluginHost/plugins");

    /// <summary>
    /// Events are recorded as "exit id" and "popup id handle".
    /// </summary>
    ManagedPlugin NewHost(List<string> events)
    {
        var host = new ManagedPlugin();
        host.PluginExitedEvent += (id, message) => events.Add("exit " + id);
        host.PluginRequestedPopupEvent += (id, popup) => events.Add("popup " + id + " " + popup);
        host.SetPluginDirectory(PluginFolder);
        return host;
    }

    [Fact]
    public void PluginRunsThroughItsWholeLife()
    {
        var events = new List<string>();
        var host = NewHost(events);
        Assert.Contains("<uniqueName>ExamplePlugin</uniqueName>", host.GetListOfPlugins());

        string id = host.InitPlugin("ExamplePlugin");
        Assert.NotEqual("", id);
        host.SetLoginCompany(id, "user", "demo");
        Assert.True(host.StartPlugin(id));

        IntPtr handle = host.GetPluginWindowHandle(id);
        // SetLoginCompany(id, "user", "demo") shows up in the title as company then login, giving
        // "demo:user".
        Assert.Equal("Example Plugin - demo:user", Control.FromHandle(handle).Text);

        Assert.Single(events);
        Assert.StartsWith("popup " + id + " ", events[0]);
        // The third word of the popup entry is the popup window's handle as an integer.
        int popup = int.Parse(events[0].Split(' ')[2]);
        Form popupForm = (Form)Control.FromHandle(new IntPtr(popup));
        // Closing by handle must dispose the popup form.
        host.CloseWindowFromHandle(popup);
        Assert.True(popupForm.IsDisposed);

        Assert.True(host.StopPlugin(id));
        // Stopping raises the exit event as the second event, after which the instance has no
        // window handle.
        Assert.Equal("exit " + id, events[1]);
        Assert.Equal(IntPtr.Zero, host.GetPluginWindowHandle(id));

        // A COM client's sink binds each source interface method to the event of the same name.
        foreach (var method in typeof(IManagedPluginEvents).GetMethods())
            Assert.NotNull(typeof(ManagedPlugin).GetEvent(method.Name));
    }

    [Fact]
    public void FolderScanSkipsNativeDllsAndIncompletePlugins()
    {
        string folder = Path.Combine(Path.GetTempPath(), "aft-plugins-" + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        // The folder holds a real plugin, this test assembly (which contains IncompletePlugin),
        // and a four-byte file that is no loadable assembly. Only the real plugin may be listed.
        File.Copy(Path.Combine(PluginFolder, "ExamplePlugin.dll"), Path.Combine(folder, "ExamplePlugin.dll"));
        File.Copy(typeof(IncompletePlugin).Assembly.Location, Path.Combine(folder, "Tests.dll"));
        File.WriteAllBytes(Path.Combine(folder, "native.dll"), new byte[] { 0x4d, 0x5a, 0, 0 });

        var host = new ManagedPlugin();
        host.SetPluginDirectory(folder);
        string list = host.GetListOfPlugins();
        Assert.Contains("<uniqueName>ExamplePlugin</uniqueName>", list);
        Assert.DoesNotContain("IncompletePlugin", list);
    }

    [Fact]
    public void StopAllPluginsStopsEveryInstance()
    {
        var events = new List<string>();
        var host = NewHost(events);
        string first = host.InitPlugin("ExamplePlugin");
        string second = host.InitPlugin("ExamplePlugin");
        host.StartPlugin(first);
        host.StartPlugin(second);

        host.StopAllPlugins();
        Assert.Contains("exit " + first, events);
        Assert.Contains("exit " + second, events);
        Assert.Equal(IntPtr.Zero, host.GetPluginWindowHandle(first));
    }

    [Fact]
    public void UnknownNamesIdsAndFoldersFailQuietly()
    {
        var host = NewHost(new List<string>());
        Assert.Equal("", host.InitPlugin("NoSuchPlugin"));
        Assert.False(host.StartPlugin("no-such-id"));
        Assert.False(host.StopPlugin("no-such-id"));
        Assert.Equal(IntPtr.Zero, host.GetPluginWindowHandle("no-such-id"));

        var empty = new ManagedPlugin();
        empty.SetPluginDirectory(Path.Combine(PluginFolder, "missing"));
        // A folder that does not exist gives an empty AvailablePlugins element rather than an
        // error.
        Assert.Equal("<AvailablePlugins />", empty.GetListOfPlugins());
    }
}

/// <summary>A plugin that gives no version, which the folder scan must not list.</summary>
public class IncompletePlugin : AFTPluginInterface.IAFTPlugin
{
    public string DisplayName { get { return "Incomplete"; } }
    public string UniqueName { get { return "IncompletePlugin"; } }
    public string Author { get { return "Tests"; } }
    public string Description { get { return "No version."; } }
    /// <summary>
    /// The empty Version is what keeps this plugin off the host's list.
    /// </summary>
    public string Version { get { return ""; } }
    public IntPtr WindowHandle { get { return IntPtr.Zero; } }
    /// <summary>
    /// The accessors ignore subscriptions, so the host's handlers are never stored.
    /// </summary>
    public event AFTPluginInterface.PluginExitEventHandler exitingPlugin { add { } remove { } }
    public event AFTPluginInterface.PluginPopupEventHandler popupRequest { add { } remove { } }
    public void Initialize() { }
    public void SetLoginCompany(string a_login, string a_companyPrefix) { }
    public bool Start() { return true; }
    public bool Stop() { return true; }
    public void Dispose() { }
}
