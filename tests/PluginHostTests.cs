using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AFTPluginHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PluginHostTests
{
    static readonly string PluginFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../examples/PluginHost/plugins");

    ManagedPlugin NewHost(List<string> events)
    {
        var host = new ManagedPlugin();
        host.pluginExitedEvent += (id, message) => events.Add("exit " + id);
        host.pluginRequestedPopupEvent += (id, popup) => events.Add("popup " + id + " " + popup);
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
        Assert.Equal("Example Plugin - demo:user", Control.FromHandle(handle).Text);

        Assert.Single(events);
        Assert.StartsWith("popup " + id + " ", events[0]);
        int popup = int.Parse(events[0].Split(' ')[2]);
        Form popupForm = (Form)Control.FromHandle(new IntPtr(popup));
        host.CloseWindowFromHandle(popup);
        Assert.True(popupForm.IsDisposed);

        Assert.True(host.StopPlugin(id));
        Assert.Equal("exit " + id, events[1]);
        Assert.Equal(IntPtr.Zero, host.GetPluginWindowHandle(id));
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
        Assert.Equal("<AvailablePlugins />", empty.GetListOfPlugins());
    }
}
