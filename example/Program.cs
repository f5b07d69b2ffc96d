// The event providers end to end against the stand-in server of stubs/. On Windows the .NET runtime
// creates a provider when a caller adds a handler to a COM object's event interface, and the COM
// server fires the events; under Mono this program does both.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ComServerStub;
using EntServiceAppLib;

internal static class Program
{
    private static readonly Type[] sources = { typeof(_IBasicServiceControlEvents), typeof(_IRedlinesCollectionEvents), typeof(_IRealTimeSessionEvents), typeof(_IRedlineEvents) };

    // Creates the provider as the runtime does: the event interface's ComEventInterface attribute
    // names it, and it is made through reflection, being internal, with the COM object as the source.
    private static T Provider<T>(EventServer server)
    {
        var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
        return (T)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { server }, null);
    }

    private static void Print(string name, object value)
    {
        Console.WriteLine(name + " handler: " + value);
    }

    private static void Main()
    {
        var server = new EventServer(sources);
        var basic = Provider<_IBasicServiceControlEvents_Event>(server);
        var redlines = Provider<_IRedlinesCollectionEvents_Event>(server);
        var session = Provider<_IRealTimeSessionEvents_Event>(server);
        var redline = Provider<_IRedlineEvents_Event>(server);

        _IBasicServiceControlEvents_OnOnlineChangedEventHandler online = a => Print("OnOnlineChanged", a);
        basic.OnOnlineChanged += online;
        basic.OnNewRTSession += a => Print("OnNewRTSession", a);
        basic.OnConnectedToProject += a => Print("OnConnectedToProject", a);
        basic.OnDisconnectedFromProject += a => Print("OnDisconnectedFromProject", a);
        redlines.OnRedlineAdded += a => Print("OnRedlineAdded", a);
        redlines.OnRedlineRemoved += a => Print("OnRedlineRemoved", a);
        redlines.OnRedlineChanged += a => Print("OnRedlineChanged", a);
        session.OnData += a => Print("OnData", a);
        session.OnStatus += a => Print("OnStatus", a);

        server.Fire(typeof(_IBasicServiceControlEvents), "OnOnlineChanged", true);
        server.Fire(typeof(_IBasicServiceControlEvents), "OnNewRTSession", "session 1");
        server.Fire(typeof(_IBasicServiceControlEvents), "OnConnectedToProject", "project A");
        server.Fire(typeof(_IBasicServiceControlEvents), "OnDisconnectedFromProject", "project B");
        server.Fire(typeof(_IRedlinesCollectionEvents), "OnRedlineAdded", "markup 1");
        server.Fire(typeof(_IRedlinesCollectionEvents), "OnRedlineRemoved", "markup 2");
        server.Fire(typeof(_IRedlinesCollectionEvents), "OnRedlineChanged", "markup 3");
        server.Fire(typeof(_IRealTimeSessionEvents), "OnData", "data 1");
        server.Fire(typeof(_IRealTimeSessionEvents), "OnStatus", 200);

        basic.OnOnlineChanged -= online;
        Console.WriteLine("OnOnlineChanged handler removed; firing OnOnlineChanged again");
        server.Fire(typeof(_IBasicServiceControlEvents), "OnOnlineChanged", false);

        foreach (IDisposable provider in new object[] { basic, redlines, session, redline })
        {
            provider.Dispose();
        }
        foreach (Type source in sources)
        {
            Console.WriteLine(source.Name + ": " + server.SinkCount(source) + " sinks held");
        }
    }
}
