using System;
namespace EntServiceAppLib
{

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
        /// Called by Dispose. Under the same lock as add and remove, it unadvises every sink still in
        /// the list and releases the connection point. As finalizer logic it lets no exception out.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint != null))
                {
                    foreach (_IBasicServiceControlEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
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
        /// Called by Dispose. Under the same lock as add and remove, it unadvises every sink still in
        /// the list and releases the connection point. As finalizer logic it lets no exception out.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint != null))
                {
                    foreach (_IRedlinesCollectionEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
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
        /// Called by Dispose. Under the same lock as add and remove, it unadvises every sink still in
        /// the list and releases the connection point. As finalizer logic it lets no exception out.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint != null))
                {
                    foreach (_IRealTimeSessionEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IRedlineEvents_EventProvider
    {
        /// <summary>
        /// Called by Dispose. Under the same lock as add and remove, it unadvises every sink still in
        /// the list and releases the connection point. As finalizer logic it lets no exception out.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint != null))
                {
                    foreach (_IRedlineEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
