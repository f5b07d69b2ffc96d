/*
 * Each test creates a provider from an event interface's ComEventInterface attribute, adds and
 * removes delegates, and fires source methods through EventServer. It then checks the log of
 * handler calls, the connection point's sink count and its COM reference count. xUnit makes a new
 * instance for every test, so the server, log and provider list start fresh each time. Dispose
 * runs after every test and disposes each provider that Provider made.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using ComServerStub;
using Xunit;

namespace EntServiceAppLib.Tests
{
    /// <summary>
    /// xUnit calls Dispose after each test because the class implements IDisposable.
    /// </summary>
    public class EventProviderTests : IDisposable
    {
        /// <summary>
        /// All four source interfaces are registered, so every provider's connection point lookup
        /// finds an entry.
        /// </summary>
        private readonly EventServer server = new EventServer(typeof(_IBasicServiceControlEvents),
            typeof(_IRedlinesCollectionEvents), typeof(_IRealTimeSessionEvents), typeof(_IRedlineEvents));
        private readonly List<string> log = new List<string>();
        /// <summary>
        /// Every provider made is recorded here, so Dispose reaches it even when a test fails
        /// before its own removes run.
        /// </summary>
        private readonly List<IDisposable> providers = new List<IDisposable>();

        // Makes the provider as the .NET runtime does: from the event interface's ComEventInterface
        // attribute, with the COM object as the source.
        private T Provider<T>()
        {
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            // NonPublic lets CreateInstance reach a constructor that is not public; the server is
            // its only argument.
            object provider = Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { server }, null);
            // A provider that does not implement IDisposable fails this cast before the test body
            // runs.
            providers.Add((IDisposable)provider);
            return (T)provider;
        }

        // Releases every connection point here rather than on Mono's finalizer thread: a connection
        // point left to it was seen to hang the run, the stand-in's managed Release being called
        // under Mono's COM interop lock.
        public void Dispose()
        {
            providers.ForEach(provider => provider.Dispose());
        }

        // Fires each named event of the source interface with the value that follows its name.
        private void Fire(Type sourceInterface, params object[] namesAndValues)
        {
            // Arguments come in name/value pairs, so eight arguments give four Fire calls; an odd
            // count makes the last i + 1 index past the end.
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                server.Fire(sourceInterface, (string)namesAndValues[i], namesAndValues[i + 1]);
            }
        }

        [Fact]
        public void BasicServiceControlEventsReachOnlyTheirOwnHandlerUntilRemoved()
        {
            var events = Provider<_IBasicServiceControlEvents_Event>();
            // Handlers are kept in variables so that -= passes the same delegate that += added.
            _IBasicServiceControlEvents_OnOnlineChangedEventHandler online = a => log.Add("online " + a);
            _IBasicServiceControlEvents_OnNewRTSessionEventHandler session = a => log.Add("session " + a);
            _IBasicServiceControlEvents_OnConnectedToProjectEventHandler connected = a => log.Add("connected " + a);
            _IBasicServiceControlEvents_OnDisconnectedFromProjectEventHandler disconnected = a => log.Add("disconnected " + a);
            events.OnOnlineChanged += online;
            events.OnNewRTSession += session;
            events.OnConnectedToProject += connected;
            events.OnDisconnectedFromProject += disconnected;
            Fire(typeof(_IBasicServiceControlEvents), "OnOnlineChanged", true, "OnNewRTSession", "s1", "OnConnectedToProject", "p1", "OnDisconnectedFromProject", "p2");
            events.OnOnlineChanged -= online;
            // OnOnlineChanged's handler is gone, so this round adds no "online False" entry.
            Fire(typeof(_IBasicServiceControlEvents), "OnOnlineChanged", false, "OnNewRTSession", "s2", "OnConnectedToProject", "p3", "OnDisconnectedFromProject", "p4");
            events.OnNewRTSession -= session;
            events.OnConnectedToProject -= connected;
            events.OnDisconnectedFromProject -= disconnected;
            // Seven entries: four from the first round and three from the second.
            Assert.Equal(new[] { "online True", "session s1", "connected p1", "disconnected p2", "session s2", "connected p3", "disconnected p4" }, log);
            // Once every handler is removed, no sink stays advised on the connection point.
            Assert.Equal(0, server.SinkCount(typeof(_IBasicServiceControlEvents)));
        }

        [Fact]
        public void RedlinesCollectionEventsReachOnlyTheirOwnHandlerUntilRemoved()
        {
            var events = Provider<_IRedlinesCollectionEvents_Event>();
            _IRedlinesCollectionEvents_OnRedlineAddedEventHandler added = a => log.Add("added " + a);
            _IRedlinesCollectionEvents_OnRedlineRemovedEventHandler removed = a => log.Add("removed " + a);
            _IRedlinesCollectionEvents_OnRedlineChangedEventHandler changed = a => log.Add("changed " + a);
            events.OnRedlineAdded += added;
            events.OnRedlineRemoved += removed;
            events.OnRedlineChanged += changed;
            Fire(typeof(_IRedlinesCollectionEvents), "OnRedlineAdded", "r1", "OnRedlineRemoved", "r2", "OnRedlineChanged", "r3");
            events.OnRedlineAdded -= added;
            Fire(typeof(_IRedlinesCollectionEvents), "OnRedlineAdded", "r4", "OnRedlineRemoved", "r5", "OnRedlineChanged", "r6");
            events.OnRedlineRemoved -= removed;
            events.OnRedlineChanged -= changed;
            // "added r4" is absent because OnRedlineAdded's handler was removed before the second
            // round.
            Assert.Equal(new[] { "added r1", "removed r2", "changed r3", "removed r5", "changed r6" }, log);
            Assert.Equal(0, server.SinkCount(typeof(_IRedlinesCollectionEvents)));
        }

        [Fact]
        public void RealTimeSessionEventsReachOnlyTheirOwnHandlerUntilRemoved()
        {
            var events = Provider<_IRealTimeSessionEvents_Event>();
            _IRealTimeSessionEvents_OnDataEventHandler data = a => log.Add("data " + a);
            _IRealTimeSessionEvents_OnStatusEventHandler status = a => log.Add("status " + a);
            events.OnData += data;
            events.OnStatus += status;
            Fire(typeof(_IRealTimeSessionEvents), "OnData", "d1", "OnStatus", 7);
            events.OnStatus -= status;
            Fire(typeof(_IRealTimeSessionEvents), "OnData", "d2", "OnStatus", 8);
            events.OnData -= data;
            // "status 8" is absent because OnStatus's handler was removed first.
            Assert.Equal(new[] { "data d1", "status 7", "data d2" }, log);
            Assert.Equal(0, server.SinkCount(typeof(_IRealTimeSessionEvents)));
        }

        [Fact]
        public void RedlineEventsProviderIsMadeAndDisposed()
        {
            var events = Provider<_IRedlineEvents_Event>();
            ((IDisposable)events).Dispose();
            // No COM reference to the connection point may remain after Dispose.
            Assert.Equal(0, server.References(typeof(_IRedlineEvents)));
        }

        [Fact]
        public void DisposeUnadvisesEverySinkAndReleasesTheConnectionPoint()
        {
            var events = Provider<_IRealTimeSessionEvents_Event>();
            events.OnData += a => log.Add("data " + a);
            events.OnStatus += a => log.Add("status " + a);
            // One handler each on two events gives two advised sinks.
            Assert.Equal(2, server.SinkCount(typeof(_IRealTimeSessionEvents)));
            // While sinks are advised, the provider holds the connection point.
            Assert.NotEqual(0, server.References(typeof(_IRealTimeSessionEvents)));
            ((IDisposable)events).Dispose();
            // After Dispose, firing reaches no handler, so the log must stay empty.
            server.Fire(typeof(_IRealTimeSessionEvents), "OnStatus", 1);
            Assert.Equal(0, server.SinkCount(typeof(_IRealTimeSessionEvents)));
            Assert.Equal(0, server.References(typeof(_IRealTimeSessionEvents)));
            Assert.Empty(log);
        }

        [Fact]
        public void SameHandlerAddedTwiceIsCalledTwiceAndOneRemoveLeavesOne()
        {
            var events = Provider<_IRedlinesCollectionEvents_Event>();
            _IRedlinesCollectionEvents_OnRedlineChangedEventHandler changed = a => log.Add("changed " + a);
            events.OnRedlineChanged += changed;
            // Adding the same delegate twice makes one Fire call it twice.
            events.OnRedlineChanged += changed;
            server.Fire(typeof(_IRedlinesCollectionEvents), "OnRedlineChanged", 1);
            // One remove takes away a single copy, so "changed 2" is logged once.
            events.OnRedlineChanged -= changed;
            server.Fire(typeof(_IRedlinesCollectionEvents), "OnRedlineChanged", 2);
            Assert.Equal(new[] { "changed 1", "changed 1", "changed 2" }, log);
        }

        [Fact]
        public void RemovingAHandlerNotAddedChangesNothing()
        {
            var events = Provider<_IBasicServiceControlEvents_Event>();
            // This lambda uses log, a field, so each => here makes a new delegate equal to none
            // that was added.
            events.OnNewRTSession -= a => log.Add("never added");
            events.OnConnectedToProject += a => log.Add("connected " + a);
            events.OnNewRTSession -= a => log.Add("never added");
            // Removing an unequal delegate leaves the added OnConnectedToProject handler and its
            // sink in place.
            events.OnConnectedToProject -= a => log.Add("never added");
            server.Fire(typeof(_IBasicServiceControlEvents), "OnConnectedToProject", "p1");
            Assert.Equal(new[] { "connected p1" }, log);
            Assert.Equal(1, server.SinkCount(typeof(_IBasicServiceControlEvents)));
        }

        [Fact]
        public void RemovingTheLastSinkReleasesTheConnectionPointAndTheNextAddLooksItUpAgain()
        {
            var events = Provider<_IRealTimeSessionEvents_Event>();
            _IRealTimeSessionEvents_OnDataEventHandler data = a => log.Add("data " + a);
            events.OnData += data;
            // Removing the only handler drops the connection point's references to zero, as the
            // next line asserts.
            events.OnData -= data;
            Assert.Equal(0, server.References(typeof(_IRealTimeSessionEvents)));
            // Adding after that release has to look up the connection point again, or the fire
            // below would reach no handler.
            events.OnData += data;
            server.Fire(typeof(_IRealTimeSessionEvents), "OnData", "d2");
            Assert.Equal(new[] { "data d2" }, log);
            Assert.NotEqual(0, server.References(typeof(_IRealTimeSessionEvents)));
        }
    }
}
