using System;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;
namespace EntServiceAppLib
{

    /// <summary>
    /// The finalizer logic that each provider's Finalize runs on its own fields.
    /// </summary>
    internal static class EventProviderRelease
    {
        /// <summary>
        /// Under the provider's lock, the same one add and remove take, unadvises every sink still in
        /// the list and releases the connection point where one is held, then nulls both so that the
        /// next add runs Init again. As finalizer logic it lets no exception out.
        /// </summary>
        internal static void Unhook(object provider, ref IConnectionPoint connectionPoint, ref ArrayList sinkHelpers, Func<object, int> cookieOf)
        {
            System.Threading.Monitor.Enter(provider);
            try
            {
                if ((connectionPoint != null))
                {
                    foreach (object helper in sinkHelpers)
                    {
                        connectionPoint.Unadvise(cookieOf(helper));
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                    connectionPoint = null;
                    sinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(provider);
            }
        }
    }

    internal sealed partial class _IBasicServiceControlEvents_EventProvider
    {
        event _IBasicServiceControlEvents_OnOnlineChangedEventHandler _IBasicServiceControlEvents_Event.OnOnlineChanged
        {
            add { add_OnOnlineChanged(value); }
            remove { remove_OnOnlineChanged(value); }
        }

        event _IBasicServiceControlEvents_OnNewRTSessionEventHandler _IBasicServiceControlEvents_Event.OnNewRTSession
        {
            add { add_OnNewRTSession(value); }
            remove { remove_OnNewRTSession(value); }
        }

        event _IBasicServiceControlEvents_OnConnectedToProjectEventHandler _IBasicServiceControlEvents_Event.OnConnectedToProject
        {
            add { add_OnConnectedToProject(value); }
            remove { remove_OnConnectedToProject(value); }
        }

        event _IBasicServiceControlEvents_OnDisconnectedFromProjectEventHandler _IBasicServiceControlEvents_Event.OnDisconnectedFromProject
        {
            add { add_OnDisconnectedFromProject(value); }
            remove { remove_OnDisconnectedFromProject(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still in the list and releases the connection point.
        /// </summary>
        public void Finalize()
        {
            EventProviderRelease.Unhook(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((_IBasicServiceControlEvents_SinkHelper)helper).m_dwCookie);
        }
    }

    internal sealed partial class _IRedlinesCollectionEvents_EventProvider
    {
        event _IRedlinesCollectionEvents_OnRedlineAddedEventHandler _IRedlinesCollectionEvents_Event.OnRedlineAdded
        {
            add { add_OnRedlineAdded(value); }
            remove { remove_OnRedlineAdded(value); }
        }

        event _IRedlinesCollectionEvents_OnRedlineRemovedEventHandler _IRedlinesCollectionEvents_Event.OnRedlineRemoved
        {
            add { add_OnRedlineRemoved(value); }
            remove { remove_OnRedlineRemoved(value); }
        }

        event _IRedlinesCollectionEvents_OnRedlineChangedEventHandler _IRedlinesCollectionEvents_Event.OnRedlineChanged
        {
            add { add_OnRedlineChanged(value); }
            remove { remove_OnRedlineChanged(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still in the list and releases the connection point.
        /// </summary>
        public void Finalize()
        {
            EventProviderRelease.Unhook(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((_IRedlinesCollectionEvents_SinkHelper)helper).m_dwCookie);
        }
    }

    internal sealed partial class _IRealTimeSessionEvents_EventProvider
    {
        event _IRealTimeSessionEvents_OnDataEventHandler _IRealTimeSessionEvents_Event.OnData
        {
            add { add_OnData(value); }
            remove { remove_OnData(value); }
        }

        event _IRealTimeSessionEvents_OnStatusEventHandler _IRealTimeSessionEvents_Event.OnStatus
        {
            add { add_OnStatus(value); }
            remove { remove_OnStatus(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still in the list and releases the connection point.
        /// </summary>
        public void Finalize()
        {
            EventProviderRelease.Unhook(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((_IRealTimeSessionEvents_SinkHelper)helper).m_dwCookie);
        }
    }

    internal sealed partial class _IRedlineEvents_EventProvider
    {
        /// <summary>
        /// Called by Dispose: unadvises every sink still in the list and releases the connection point.
        /// </summary>
        public void Finalize()
        {
            EventProviderRelease.Unhook(this, ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((_IRedlineEvents_SinkHelper)helper).m_dwCookie);
        }
    }
}
