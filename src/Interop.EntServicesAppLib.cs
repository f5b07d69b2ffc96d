using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;
namespace EntServiceAppLib
{

#pragma warning disable 1591
    /// <summary>
    /// Sink object handed to the connection point. Each subscription gets its own instance, so only
    /// one of the delegate fields below is set and the others stay null.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IBasicServiceControlEvents_SinkHelper : _IBasicServiceControlEvents
    {

        #region _IBasicServiceControlEvents Members

        public _IBasicServiceControlEvents_OnOnlineChangedEventHandler m_OnOnlineChangedDelegate;

        public _IBasicServiceControlEvents_OnNewRTSessionEventHandler m_OnNewRTSessionDelegate;

        public _IBasicServiceControlEvents_OnConnectedToProjectEventHandler m_OnConnectedToProjectDelegate;

        public _IBasicServiceControlEvents_OnDisconnectedFromProjectEventHandler m_OnDisconnectedFromProjectDelegate;

        /// <summary>
        /// Cookie returned by Advise for this sink. Remove passes it back to Unadvise, so it must
        /// stay unchanged while the sink is in the list.
        /// </summary>
        public int m_dwCookie;

        public void OnOnlineChanged(bool online)
        {
            // Events for which this sink holds no delegate are dropped here. That covers the short
            // gap between Advise and the delegate being assigned.
            if ((m_OnOnlineChangedDelegate != null))
            {
                m_OnOnlineChangedDelegate(online);
            }
            return;
        }

        public void OnNewRTSession(object session)
        {
            if ((m_OnNewRTSessionDelegate != null))
            {
                m_OnNewRTSessionDelegate(session);
            }
            return;
        }

        public void OnConnectedToProject(object project)
        {
            if ((m_OnConnectedToProjectDelegate != null))
            {
                m_OnConnectedToProjectDelegate(project);
            }
            return;
        }

        public void OnDisconnectedFromProject(object project)
        {
            if ((m_OnDisconnectedFromProjectDelegate != null))
            {
                m_OnDisconnectedFromProjectDelegate(project);
            }
            return;
        }

        #endregion
        /// <summary>
        /// Internal, so only the event provider creates sinks. It starts with cookie 0 and no
        /// delegates until Advise succeeds.
        /// </summary>
        internal _IBasicServiceControlEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnOnlineChangedDelegate = null;
            m_OnNewRTSessionDelegate = null;
            m_OnConnectedToProjectDelegate = null;
            m_OnDisconnectedFromProjectDelegate = null;
            return;
        }
    }

    // Event provider implementation
    //
    // The general idea is to provide a method of firing events to multiple clients. We
    // accomplish this by providing an IConnectionPointContainer container and IConnectionPoint
    // objects. When a client wants to connect to an event source they ask the container
    // for the connection point associated with a given outbound interface ID. Once a client
    // has the connection point, it tells the connection point where its advise sink is
    // located. When the event provider wants to issue an event, it calls off to its 
    // connection point object telling it which DISPID is begin fired. Once the CP knows 
    // that, the CP tells all of the clients attached with that interface that the given 
    // event is being fired. Eventually a sink gets the event from the provider and
    // dispatches it off to the client.

    // Notes: -------------------------------------------------------------
    // 
    // Keeping track of the clients:
    //
    // A given connection point has a certain interface it manages, and there can be more
    // than one client hooked up. So, we need a list of clients to manage by hand. Problems
    // arise if you want to remove elements from an array since you have to reallocate. So,
    // we use an ArrayList to keep track, since the ArrayList can "easily" remove items. 

    // Private EventProvider class
    //
    // We wish to hide all of these implementation details so that the user of this
    // class will never need to see the idea of a ConnectionPointContainer, etc.
    // So, we create a private implementation class that we then associate with the
    // outer class.
    internal sealed partial class _IBasicServiceControlEvents_EventProvider : _IBasicServiceControlEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and kept for the provider's lifetime. Init looks the
        /// connection point up through it again each time the list has emptied.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink per add call, in add order. It is null before the first add and again after the
        /// last remove, and that null is what remove checks first.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet hooked, or unhooked after the last sink was removed. The add methods
        /// use this null to decide whether to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface named by the fixed GUID and starts
        /// a fresh, empty sink list. Callers hold the lock and call this only while the connection
        /// point is null.
        /// </summary>
        private void Init()
        {
            // This GUID must match the source interface the COM component exposes, or the lookup
            // finds no connection point.
            Guid g = typeof(_IBasicServiceControlEvents).GUID;

            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);

            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a new sink, even for a delegate already subscribed. Subscribing the
        /// same handler twice makes it fire twice and needs two removes.
        /// </summary>
        public void add_OnOnlineChanged(_IBasicServiceControlEvents_OnOnlineChangedEventHandler eventSink)
        {
            // All add and remove methods lock this provider, so list changes and connection point
            // setup or teardown never interleave.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IBasicServiceControlEvents_SinkHelper helper = new _IBasicServiceControlEvents_SinkHelper();

                // The sink is advised before its delegate is set. An event fired in between
                // reaches a sink with a null delegate and is ignored.
                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnOnlineChangedDelegate = eventSink;

                // The sink is added to the list only after Advise has returned a cookie. If Advise
                // throws, nothing is recorded and the lock is still released.
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unhooks the first sink whose delegate equals the given one; later duplicates stay
        /// hooked. A handler that was never added, or a call made before any add, does nothing.
        /// </summary>
        public void remove_OnOnlineChanged(_IBasicServiceControlEvents_OnOnlineChangedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null here means nothing is subscribed, or the last sink was already removed.
                if ((m_aEventSinkHelpers != null))
                {
                    // The count is taken before RemoveAt, so a value of 1 means this removal
                    // empties the list.
                    int ix = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < ix); i++)
                    {
                        _IBasicServiceControlEvents_SinkHelper helper = ((_IBasicServiceControlEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Delegate Equals matches on the same target and method, so an equivalent
                        // new delegate instance still finds its sink. Sinks created for other
                        // events have a null field here and are skipped.
                        if (((helper.m_OnOnlineChangedDelegate != null) 
                                    && helper.m_OnOnlineChangedDelegate.Equals(eventSink)))
                        {
                            // The list entry is removed before Unadvise is called. If Unadvise
                            // throws, the sink is already gone from the list.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The last sink is gone. The connection point is released and both
                            // fields are nulled so that the next add runs Init again.
                            if ((ix == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stop after one match. The indices have shifted after RemoveAt, and
                            // only one subscription is removed per call.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as add_OnOnlineChanged: one new sink and one Advise per call.
        /// </summary>
        public void add_OnNewRTSession(_IBasicServiceControlEvents_OnNewRTSessionEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IBasicServiceControlEvents_SinkHelper helper = new _IBasicServiceControlEvents_SinkHelper();

                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnNewRTSessionDelegate = eventSink;

                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as remove_OnOnlineChanged, matched on the new-session delegate.
        /// </summary>
        public void remove_OnNewRTSession(_IBasicServiceControlEvents_OnNewRTSessionEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int ix = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < ix); i++)
                    {
                        _IBasicServiceControlEvents_SinkHelper helper = ((_IBasicServiceControlEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnNewRTSessionDelegate != null) 
                                    && helper.m_OnNewRTSessionDelegate.Equals(eventSink)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releasing the connection point once the list is empty lets the next
                            // add start over through Init.
                            if ((ix == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as add_OnOnlineChanged: one new sink and one Advise per call.
        /// </summary>
        public void add_OnConnectedToProject(_IBasicServiceControlEvents_OnConnectedToProjectEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IBasicServiceControlEvents_SinkHelper helper = new _IBasicServiceControlEvents_SinkHelper();

                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnConnectedToProjectDelegate = eventSink;

                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as remove_OnOnlineChanged, matched on the connected-to-project delegate.
        /// </summary>
        public void remove_OnConnectedToProject(_IBasicServiceControlEvents_OnConnectedToProjectEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int ix = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < ix); i++)
                    {
                        _IBasicServiceControlEvents_SinkHelper helper = ((_IBasicServiceControlEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnConnectedToProjectDelegate != null) 
                                    && helper.m_OnConnectedToProjectDelegate.Equals(eventSink)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((ix == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as add_OnOnlineChanged: one new sink and one Advise per call.
        /// </summary>
        public void add_OnDisconnectedFromProject(_IBasicServiceControlEvents_OnDisconnectedFromProjectEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IBasicServiceControlEvents_SinkHelper helper = new _IBasicServiceControlEvents_SinkHelper();

                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnDisconnectedFromProjectDelegate = eventSink;

                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as remove_OnOnlineChanged, matched on the disconnected-from-project
        /// delegate.
        /// </summary>
        public void remove_OnDisconnectedFromProject(_IBasicServiceControlEvents_OnDisconnectedFromProjectEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int ix = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < ix); i++)
                    {
                        _IBasicServiceControlEvents_SinkHelper helper = ((_IBasicServiceControlEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnDisconnectedFromProjectDelegate != null) 
                                    && helper.m_OnDisconnectedFromProjectDelegate.Equals(eventSink)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((ix == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The source must implement IConnectionPointContainer, or this cast throws
        /// InvalidCastException. No connection point is looked up until the first add.
        /// </summary>
        public _IBasicServiceControlEvents_EventProvider(object objSource)
        {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(objSource));
            return;
        }

        /// <summary>
        /// Runs the finalizer logic directly, then suppresses finalization so that logic does not
        /// run a second time when the object is collected.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Sink for the markup collection events. Each subscription gets its own instance, with only
    /// one delegate field set.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IRedlinesCollectionEvents_SinkHelper : _IRedlinesCollectionEvents
    {

        #region _IRedlinesCollectionEvents Members
        public _IRedlinesCollectionEvents_OnRedlineAddedEventHandler m_OnRedlineAddedDelegate;

        public _IRedlinesCollectionEvents_OnRedlineRemovedEventHandler m_OnRedlineRemovedDelegate;

        public _IRedlinesCollectionEvents_OnRedlineChangedEventHandler m_OnRedlineChangedDelegate;


        /// <summary>
        /// Cookie from Advise, later handed back to Unadvise when this sink is removed.
        /// </summary>
        public int m_dwCookie;
        public void OnRedlineAdded(object redline)
        {
            // A sink created for a different markup event has a null delegate here and ignores
            // this event.
            if ((m_OnRedlineAddedDelegate != null))
            {
                m_OnRedlineAddedDelegate(redline);
            }
            return;
        }

        public void OnRedlineRemoved(object redline)
        {
            if ((m_OnRedlineRemovedDelegate != null))
            {
                m_OnRedlineRemovedDelegate(redline);
            }
            return;
        }

        public void OnRedlineChanged(object redline)
        {
            if ((m_OnRedlineChangedDelegate != null))
            {
                m_OnRedlineChangedDelegate(redline);
            }
            return;
        }

        #endregion
        /// <summary>
        /// Internal, so only the provider creates sinks. It starts with cookie 0 and no delegates.
        /// </summary>
        internal _IRedlinesCollectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnRedlineAddedDelegate = null;
            m_OnRedlineRemovedDelegate = null;
            m_OnRedlineChangedDelegate = null;
            return;
        }
    }

    // Event provider implementation
    //
    // The general idea is to provide a method of firing events to multiple clients. We
    // accomplish this by providing an IConnectionPointContainer container and IConnectionPoint
    // objects. When a client wants to connect to an event source they ask the container
    // for the connection point associated with a given outbound interface ID. Once a client
    // has the connection point, it tells the connection point where its advise sink is
    // located. When the event provider wants to issue an event, it calls off to its 
    // connection point object telling it which DISPID is begin fired. Once the CP knows 
    // that, the CP tells all of the clients attached with that interface that the given 
    // event is being fired. Eventually a sink gets the event from the provider and
    // dispatches it off to the client.

    // Notes: -------------------------------------------------------------
    // 
    // Keeping track of the clients:
    //
    // A given connection point has a certain interface it manages, and there can be more
    // than one client hooked up. So, we need a list of clients to manage by hand. Problems
    // arise if you want to remove elements from an array since you have to reallocate. So,
    // we use an ArrayList to keep track, since the ArrayList can "easily" remove items. 

    // Private EventProvider class
    //
    // We wish to hide all of these implementation details so that the user of this
    // class will never need to see the idea of a ConnectionPointContainer, etc.
    // So, we create a private implementation class that we then associate with the
    // outer class.
    internal sealed partial class _IRedlinesCollectionEvents_EventProvider : _IRedlinesCollectionEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null until the first add and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for the markup collection event interface and resets the sink
        /// list. It is only called under the lock while the connection point is null.
        /// </summary>
        private void Init()
        {
            Guid g = typeof(_IRedlinesCollectionEvents).GUID;

            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);

            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// A new sink is advised per call, so adding the same handler twice delivers each event
        /// twice.
        /// </summary>
        public void add_OnRedlineAdded(_IRedlinesCollectionEvents_OnRedlineAddedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IRedlinesCollectionEvents_SinkHelper helper = new _IRedlinesCollectionEvents_SinkHelper();

                // The delegate is assigned after Advise. An event arriving in between is dropped
                // by the sink's null check.
                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnRedlineAddedDelegate = eventSink;

                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes only the first matching sink. It does nothing if the list is null or no sink
        /// matches.
        /// </summary>
        public void remove_OnRedlineAdded(_IRedlinesCollectionEvents_OnRedlineAddedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    // The count is taken before removal: 1 means the list becomes empty.
                    int ix = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < ix); i++)
                    {
                        _IRedlinesCollectionEvents_SinkHelper helper = ((_IRedlinesCollectionEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnRedlineAddedDelegate != null) 
                                    && helper.m_OnRedlineAddedDelegate.Equals(eventSink)))
                        {
                            // The entry is removed from the list before Unadvise.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The last subscriber is gone, so the connection point is released and
                            // the next add calls Init again.
                            if ((ix == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Indices have shifted after RemoveAt, so the loop must not continue.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as add_OnRedlineAdded: one new sink and one Advise per call.
        /// </summary>
        public void add_OnRedlineRemoved(_IRedlinesCollectionEvents_OnRedlineRemovedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IRedlinesCollectionEvents_SinkHelper helper = new _IRedlinesCollectionEvents_SinkHelper();

                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnRedlineRemovedDelegate = eventSink;

                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as remove_OnRedlineAdded, matched on the removed-markup delegate.
        /// </summary>
        public void remove_OnRedlineRemoved(_IRedlinesCollectionEvents_OnRedlineRemovedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int ix = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < ix); i++)
                    {
                        _IRedlinesCollectionEvents_SinkHelper helper = ((_IRedlinesCollectionEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnRedlineRemovedDelegate != null) 
                                    && helper.m_OnRedlineRemovedDelegate.Equals(eventSink)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((ix == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as add_OnRedlineAdded: one new sink and one Advise per call.
        /// </summary>
        public void add_OnRedlineChanged(_IRedlinesCollectionEvents_OnRedlineChangedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IRedlinesCollectionEvents_SinkHelper helper = new _IRedlinesCollectionEvents_SinkHelper();

                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnRedlineChangedDelegate = eventSink;

                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as remove_OnRedlineAdded, matched on the changed-markup delegate.
        /// </summary>
        public void remove_OnRedlineChanged(_IRedlinesCollectionEvents_OnRedlineChangedEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int ix = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < ix); i++)
                    {
                        _IRedlinesCollectionEvents_SinkHelper helper = ((_IRedlinesCollectionEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnRedlineChangedDelegate != null) 
                                    && helper.m_OnRedlineChangedDelegate.Equals(eventSink)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((ix == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The source must implement IConnectionPointContainer, or the cast throws. Hooking is
        /// deferred until the first add.
        /// </summary>
        public _IRedlinesCollectionEvents_EventProvider(object objSource)
        {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(objSource));
            return;
        }

        /// <summary>
        /// Runs the finalizer logic now and suppresses the later finalizer call.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Sink for real-time session data and status. There is one instance per subscription.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IRealTimeSessionEvents_SinkHelper : _IRealTimeSessionEvents
    {

        #region _IRealTimeSessionEvents Members

        public _IRealTimeSessionEvents_OnDataEventHandler m_OnDataDelegate;

        public _IRealTimeSessionEvents_OnStatusEventHandler m_OnStatusDelegate;

        public int m_dwCookie;

        public void OnData(object data)
        {
            if ((m_OnDataDelegate != null))
            {
                m_OnDataDelegate(data);
            }
            return;
        }

        /// <summary>
        /// The status arrives as a plain int and is passed through unchanged.
        /// </summary>
        public void OnStatus(int status)
        {
            if ((m_OnStatusDelegate != null))
            {
                m_OnStatusDelegate(status);
            }
            return;
        }

        #endregion

        /// <summary>
        /// Internal, so only the provider creates sinks. It starts with cookie 0 and no delegates.
        /// </summary>
        internal _IRealTimeSessionEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnDataDelegate = null;
            m_OnStatusDelegate = null;
            return;
        }
    }

    // Event provider implementation
    //
    // The general idea is to provide a method of firing events to multiple clients. We
    // accomplish this by providing an IConnectionPointContainer container and IConnectionPoint
    // objects. When a client wants to connect to an event source they ask the container
    // for the connection point associated with a given outbound interface ID. Once a client
    // has the connection point, it tells the connection point where its advise sink is
    // located. When the event provider wants to issue an event, it calls off to its 
    // connection point object telling it which DISPID is begin fired. Once the CP knows 
    // that, the CP tells all of the clients attached with that interface that the given 
    // event is being fired. Eventually a sink gets the event from the provider and
    // dispatches it off to the client.

    // Notes: -------------------------------------------------------------
    // 
    // Keeping track of the clients:
    //
    // A given connection point has a certain interface it manages, and there can be more
    // than one client hooked up. So, we need a list of clients to manage by hand. Problems
    // arise if you want to remove elements from an array since you have to reallocate. So,
    // we use an ArrayList to keep track, since the ArrayList can "easily" remove items. 

    // Private EventProvider class
    //
    // We wish to hide all of these implementation details so that the user of this
    // class will never need to see the idea of a ConnectionPointContainer, etc.
    // So, we create a private implementation class that we then associate with the
    // outer class.
    internal sealed partial class _IRealTimeSessionEvents_EventProvider : _IRealTimeSessionEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null until the first add and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for the real-time session event interface and resets the
        /// list. It is only called under the lock while the connection point is null.
        /// </summary>
        private void Init()
        {
            Guid g = typeof(_IRealTimeSessionEvents).GUID;

            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);

            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// A new sink is advised per call, so a handler added twice receives each data event twice.
        /// </summary>
        public void add_OnData(_IRealTimeSessionEvents_OnDataEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IRealTimeSessionEvents_SinkHelper helper = new _IRealTimeSessionEvents_SinkHelper();

                // The delegate is set after Advise. Data arriving in between is ignored by the
                // sink.
                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnDataDelegate = eventSink;

                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes only the first sink holding an equal delegate. It does nothing when nothing is
        /// subscribed.
        /// </summary>
        public void remove_OnData(_IRealTimeSessionEvents_OnDataEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    // The count is taken before RemoveAt: 1 means this removal empties the list.
                    int ix = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < ix); i++)
                    {
                        _IRealTimeSessionEvents_SinkHelper helper = ((_IRealTimeSessionEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnDataDelegate != null) 
                                    && helper.m_OnDataDelegate.Equals(eventSink)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The last sink is gone, so the connection point is released and the
                            // next add looks it up again.
                            if ((ix == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only one subscription is removed per call, and the indices have
                            // shifted.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as add_OnData: one new sink and one Advise per call.
        /// </summary>
        public void add_OnStatus(_IRealTimeSessionEvents_OnStatusEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IRealTimeSessionEvents_SinkHelper helper = new _IRealTimeSessionEvents_SinkHelper();

                m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnStatusDelegate = eventSink;

                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as remove_OnData, matched on the status delegate.
        /// </summary>
        public void remove_OnStatus(_IRealTimeSessionEvents_OnStatusEventHandler eventSink)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int ix = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < ix); i++)
                    {
                        _IRealTimeSessionEvents_SinkHelper helper = ((_IRealTimeSessionEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((helper.m_OnStatusDelegate != null) 
                                    && helper.m_OnStatusDelegate.Equals(eventSink)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((ix == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The source must implement IConnectionPointContainer, or the cast throws. Nothing is
        /// hooked until the first add.
        /// </summary>
        public _IRealTimeSessionEvents_EventProvider(object objSource)
        {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(objSource));
            return;
        }

        /// <summary>
        /// Runs the finalizer logic now and suppresses the later finalizer call.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// This sink has no event members, so it carries only a cookie.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IRedlineEvents_SinkHelper : _IRedlineEvents
    {
        public int m_dwCookie;
        internal _IRedlineEvents_SinkHelper()
        {
            m_dwCookie = 0;
            return;
        }
    }

    // Event provider implementation
    //
    // The general idea is to provide a method of firing events to multiple clients. We
    // accomplish this by providing an IConnectionPointContainer container and IConnectionPoint
    // objects. When a client wants to connect to an event source they ask the container
    // for the connection point associated with a given outbound interface ID. Once a client
    // has the connection point, it tells the connection point where its advise sink is
    // located. When the event provider wants to issue an event, it calls off to its 
    // connection point object telling it which DISPID is begin fired. Once the CP knows 
    // that, the CP tells all of the clients attached with that interface that the given 
    // event is being fired. Eventually a sink gets the event from the provider and
    // dispatches it off to the client.

    // Notes: -------------------------------------------------------------
    // 
    // Keeping track of the clients:
    //
    // A given connection point has a certain interface it manages, and there can be more
    // than one client hooked up. So, we need a list of clients to manage by hand. Problems
    // arise if you want to remove elements from an array since you have to reallocate. So,
    // we use an ArrayList to keep track, since the ArrayList can "easily" remove items. 

    // Private EventProvider class
    //
    // We wish to hide all of these implementation details so that the user of this
    // class will never need to see the idea of a ConnectionPointContainer, etc.
    // So, we create a private implementation class that we then associate with the
    // outer class.
    internal sealed partial class _IRedlineEvents_EventProvider : _IRedlineEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Init sets this field, but this provider has no add or remove methods that use it.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for the markup event interface and creates an empty sink
        /// list.
        /// </summary>
        private void Init()
        {
            Guid g = typeof(_IRedlineEvents).GUID;

            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);

            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The source must implement IConnectionPointContainer, or the cast throws.
        /// </summary>
        public _IRedlineEvents_EventProvider(object objSource)
        {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(objSource));
            return;
        }

        /// <summary>
        /// Runs the finalizer logic now and suppresses the later finalizer call.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
#pragma warning restore 1591
}
