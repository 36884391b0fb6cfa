/*
 * Bridges a COM event source to managed code by holding the connection point container of a
 * runtime callable wrapper, finding the connection point for the event interface in Init, and
 * keeping a list of sink helpers that each carry a cookie field. The constructor only stores the
 * container, so Init must run before the connection point or list is used.
 */
namespace FP_CONNECTLib
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Threading;
    using global::System.Runtime.InteropServices.ComTypes;   
    using global::System.Collections;   
    using global::System.Diagnostics;

    /// <summary>
    /// Sink helper interface for connecting to dispinterface
    /// FP_CONNECTLib._DFP_CONNECTEvents
    /// </summary>
    [TypeLibType((short)(((global::System.Runtime.InteropServices.TypeLibTypeFlags)(
    global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden))))]
    [ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DFP_CONNECTEvents_SinkHelper : _DFP_CONNECTEvents
    {
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only code in this assembly can create sink helpers.
        /// </summary>
        internal _DFP_CONNECTEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>
    /// Event Provider class for connecting managed event handlers to
    /// unmanaged COM server which implements FP_CONNECTLib._DFP_CONNECTEvents
    /// </summary>
    internal sealed partial class _DFP_CONNECTEvents_EventProvider
        : _DFP_CONNECTEvents_Event, global::System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint = null;

        private void Init()
        {
            IConnectionPoint tmp = null;
            // The interface ID is built from a 16-byte array in Guid's byte-array layout and
            // passed by ref, as FindConnectionPoint requires.
            Guid CLSID_ManagedEventInterface
                = new Guid(new byte[] {
                    0x96,0xCC,0x59,0xD3,0xCC,0x52,0xD0,0x45,
                    0x8D,0xD5,0xC7,0x52,0x18,0x33,0x31,0x5C
                });
            m_ConnectionPointContainer.FindConnectionPoint(
                ref CLSID_ManagedEventInterface, out tmp);
            m_ConnectionPoint = (IConnectionPoint)tmp;
            m_aEventSinkHelpers = new ArrayList();
        }

        public _DFP_CONNECTEvents_EventProvider(object RCWofConnectionPointContainer)
        {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer = (IConnectionPointContainer)RCWofConnectionPointContainer;
        }

        public void Dispose()
        {
            // Only the list reference is cleared, while the connection point and container fields
            // keep their values.
            m_aEventSinkHelpers = null;
            GC.SuppressFinalize(this);
        }

    }
}
