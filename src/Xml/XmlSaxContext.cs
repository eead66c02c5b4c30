using Autodesk.Gis.Common.Io;
using Autodesk.Gis.Runtime;
using System;

namespace Autodesk.Gis.Common.Xml {
    /// <summary>
    /// Provides methods for accessing the current element
    /// </summary>
    /// <remarks>Parsing context</remarks>
    public class XmlSaxContext : Autodesk.Gis.Runtime.Disposable
    {
        /// <summary>
        /// Wraps a native parsing context; when autoDelete is false, the native side keeps
        /// ownership.
        /// </summary>
        public XmlSaxContext ( IntPtr unmanaged, bool autoDelete ) : base(unmanaged, autoDelete) { }

        internal unsafe GisXmlSaxContext*   GetImpObj () { return (GisXmlSaxContext* ) UnmanagedObject.ToPointer (); }

        /// <summary>
        /// Releases the native context on demand; the finalizer will not run again afterwards.
        /// </summary>
        public void ReleaseHandle() { GC.SuppressFinalize(this); Finalize(); }

        /// <summary>
        /// Releases the native object if this wrapper owns it (AutoDelete), then Detach clears the
        /// handle, so a repeat call returns early.
        /// </summary>
        protected override unsafe void Dispose(bool disposing)
        {
            if ( Disposed )
                return;
            if ( AutoDelete )
                NativeMethods.ReleaseObject((GisIDisposable*) GetImpObj());
            Detach();
        }
    }
}
