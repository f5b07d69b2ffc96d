/*
 * Declares the COM event contract as four parts that work together: IDispatch source interfaces,
 * each identified by its GUID; one delegate for each source method; and event interfaces whose
 * ComEventInterface attribute pairs each source interface with its provider type. A caller reads
 * that attribute, creates the provider with the COM object as its source, and adds delegates to
 * the event interface. EventServer keys each connection point by the source interface's GUID and
 * calls the source methods on advised sinks. _IRedlineEvents and its event interface declare no
 * members, so that provider can be made and disposed but carries no events.
 */
using System;
using System.Runtime.InteropServices;
namespace EntServiceAppLib
{

#pragma warning disable 1591
    // Source interfaces: the COM server exposes one connection point for each, under its IID, and
    // calls these methods on every advised sink.

    [ComImport]
    [Guid("9B0EAE7F-9130-42B9-AA66-78D439966F4F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IBasicServiceControlEvents
    {
        /// <summary>
        /// EventServer.Fire passes its value through MethodInfo.Invoke, so firing this method needs
        /// a bool, as the tests do with true and false.
        /// </summary>
        void OnOnlineChanged(bool online);
        void OnNewRTSession(object session);
        void OnConnectedToProject(object project);
        void OnDisconnectedFromProject(object project);
    }

    /// <summary>
    /// EventServer registers and finds connection points by Type.GUID, so this GUID is the key that
    /// FindConnectionPoint is asked for.
    /// </summary>
    [ComImport]
    [Guid("EDE4B6EA-2CDC-46B7-AD14-59B7A3468BD8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IRedlinesCollectionEvents
    {
        void OnRedlineAdded(object redline);
        void OnRedlineRemoved(object redline);
        void OnRedlineChanged(object redline);
    }

    [ComImport]
    [Guid("1F31FC93-E09A-49F8-AC79-53C05B6175DB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IRealTimeSessionEvents
    {
        void OnData(object data);
        /// <summary>
        /// The only int parameter: a fired value must be a boxed int, such as the 7, 8 and 200
        /// passed to it.
        /// </summary>
        void OnStatus(int status);
    }

    /// <summary>
    /// Has no methods, so Fire can find nothing to call on it.
    /// </summary>
    [ComImport]
    [Guid("73D103CC-089B-4E29-9735-6FA75C918049")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IRedlineEvents
    {
    }

    // Delegates held by the sink helpers, one for each source interface method.

    public delegate void _IBasicServiceControlEvents_OnOnlineChangedEventHandler(bool online);
    /// <summary>
    /// Each delegate's parameter matches its source method's parameter, so the value a sink
    /// receives reaches the handler with the same type.
    /// </summary>
    public delegate void _IBasicServiceControlEvents_OnNewRTSessionEventHandler(object session);
    public delegate void _IBasicServiceControlEvents_OnConnectedToProjectEventHandler(object project);
    public delegate void _IBasicServiceControlEvents_OnDisconnectedFromProjectEventHandler(object project);
    public delegate void _IRedlinesCollectionEvents_OnRedlineAddedEventHandler(object redline);
    public delegate void _IRedlinesCollectionEvents_OnRedlineRemovedEventHandler(object redline);
    public delegate void _IRedlinesCollectionEvents_OnRedlineChangedEventHandler(object redline);
    public delegate void _IRealTimeSessionEvents_OnDataEventHandler(object data);
    /// <summary>
    /// Takes int to match OnStatus, so the tests' "status 7" comes from an int, not a string.
    /// </summary>
    public delegate void _IRealTimeSessionEvents_OnStatusEventHandler(int status);

    // Event interfaces. ComEventInterface names the source interface and the provider that the
    // .NET runtime creates when a caller adds a handler to a COM object's event interface.

    [ComEventInterface(typeof(_IBasicServiceControlEvents), typeof(_IBasicServiceControlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBasicServiceControlEvents_Event
    {
        event _IBasicServiceControlEvents_OnOnlineChangedEventHandler OnOnlineChanged;
        event _IBasicServiceControlEvents_OnNewRTSessionEventHandler OnNewRTSession;
        event _IBasicServiceControlEvents_OnConnectedToProjectEventHandler OnConnectedToProject;
        event _IBasicServiceControlEvents_OnDisconnectedFromProjectEventHandler OnDisconnectedFromProject;
    }

    /// <summary>
    /// Links this event interface to _IRedlinesCollectionEvents; the tests and the example read the
    /// provider type from this attribute.
    /// </summary>
    [ComEventInterface(typeof(_IRedlinesCollectionEvents), typeof(_IRedlinesCollectionEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IRedlinesCollectionEvents_Event
    {
        event _IRedlinesCollectionEvents_OnRedlineAddedEventHandler OnRedlineAdded;
        event _IRedlinesCollectionEvents_OnRedlineRemovedEventHandler OnRedlineRemoved;
        event _IRedlinesCollectionEvents_OnRedlineChangedEventHandler OnRedlineChanged;
    }

    [ComEventInterface(typeof(_IRealTimeSessionEvents), typeof(_IRealTimeSessionEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IRealTimeSessionEvents_Event
    {
        event _IRealTimeSessionEvents_OnDataEventHandler OnData;
        event _IRealTimeSessionEvents_OnStatusEventHandler OnStatus;
    }

    /// <summary>
    /// Names a provider even though the interface has no events, so the provider can still be
    /// created and disposed.
    /// </summary>
    [ComEventInterface(typeof(_IRedlineEvents), typeof(_IRedlineEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IRedlineEvents_Event
    {
    }
#pragma warning restore 1591
}
