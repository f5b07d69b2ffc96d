// Stand-in for the COM server whose events the library subscribes to: no COM server runs here.
// It sources the given source interfaces through real COM connection points, so the event
// providers advise, unadvise and release them through the runtime's own COM interop.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace ComServerStub
{
    /// <summary>
    /// A COM object's connection point container: one connection point for each source interface,
    /// keyed by its IID.
    /// </summary>
    public sealed class EventServer : IConnectionPointContainer
    {
        internal const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        private readonly Dictionary<Guid, ConnectionPointObject> points = new Dictionary<Guid, ConnectionPointObject>();

        public EventServer(params Type[] sourceInterfaces)
        {
            foreach (Type sourceInterface in sourceInterfaces)
            {
                points[sourceInterface.GUID] = new ConnectionPointObject();
            }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ConnectionPointObject point;
            if (!points.TryGetValue(riid, out point))
            {
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = (IConnectionPoint)Marshal.GetObjectForIUnknown(point.Pointer);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calls the source interface's method with the value on every sink advised on its
        /// connection point, as the server does when it fires an event.
        /// </summary>
        public void Fire(Type sourceInterface, string method, object value)
        {
            MethodInfo sourceMethod = sourceInterface.GetMethod(method);
            foreach (object sink in new List<object>(points[sourceInterface.GUID].Sinks.Values))
            {
                sourceMethod.Invoke(sink, new[] { value });
            }
        }

        public int SinkCount(Type sourceInterface)
        {
            return points[sourceInterface.GUID].Sinks.Count;
        }

        /// <summary>
        /// COM references held on the source interface's connection point: 0 once every caller
        /// has released it.
        /// </summary>
        public int References(Type sourceInterface)
        {
            return points[sourceInterface.GUID].References;
        }
    }

    /// <summary>
    /// An IConnectionPoint as a COM object: a vtable in unmanaged memory built from delegates,
    /// so that Marshal.ReleaseComObject reaches its Release.
    /// </summary>
    internal sealed class ConnectionPointObject
    {
        private delegate int QueryInterfaceMethod(IntPtr self, ref Guid iid, out IntPtr ppv);
        private delegate int RefCountMethod(IntPtr self);
        private delegate int AdviseMethod(IntPtr self, IntPtr pUnkSink, out int pdwCookie);
        private delegate int UnadviseMethod(IntPtr self, int dwCookie);

        private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        private const int E_NOINTERFACE = unchecked((int)0x80004002);

        // Kept here so that the delegates behind the vtable's function pointers stay alive.
        private readonly Delegate[] methods;
        internal readonly IntPtr Pointer;
        internal readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
        internal int References;
        private int lastCookie;

        internal ConnectionPointObject()
        {
            // IUnknown, then IConnectionPoint in its order: GetConnectionInterface,
            // GetConnectionPointContainer, Advise, Unadvise, EnumConnections.
            methods = new Delegate[]
            {
                (QueryInterfaceMethod)QueryInterface, (RefCountMethod)AddRef, (RefCountMethod)Release,
                null, null, (AdviseMethod)Advise, (UnadviseMethod)Unadvise, null
            };
            IntPtr vtable = Marshal.AllocHGlobal(IntPtr.Size * methods.Length);
            for (int i = 0; i < methods.Length; i++)
            {
                Marshal.WriteIntPtr(vtable, i * IntPtr.Size, methods[i] == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(methods[i]));
            }
            Pointer = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(Pointer, vtable);
        }

        private int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv)
        {
            if (iid == IID_IUnknown || iid == typeof(IConnectionPoint).GUID)
            {
                ppv = self;
                AddRef(self);
                return 0;
            }
            ppv = IntPtr.Zero;
            return E_NOINTERFACE;
        }

        private int AddRef(IntPtr self)
        {
            return Interlocked.Increment(ref References);
        }

        private int Release(IntPtr self)
        {
            return Interlocked.Decrement(ref References);
        }

        private int Advise(IntPtr self, IntPtr pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            Sinks.Add(pdwCookie, Marshal.GetObjectForIUnknown(pUnkSink));
            return 0;
        }

        private int Unadvise(IntPtr self, int dwCookie)
        {
            return Sinks.Remove(dwCookie) ? 0 : EventServer.CONNECT_E_NOCONNECTION;
        }
    }
}
