using System;
using System.Security.Permissions;

using stl = System.Collections.Generic;

#pragma warning disable 108
#pragma warning disable 1591

namespace Autodesk.Gis.Common.Xml {
    /// <summary>
    /// Managed view of a native reader; the base class holds the native pointer and whether this
    /// wrapper deletes it.
    /// </summary>
    public class XmlReader : Autodesk.Gis.Runtime.Disposable {
        internal XmlReader ( IntPtr unmanaged, bool autoDelete ) : base(unmanaged, autoDelete) { }

        internal unsafe GisXmlReader*  GetImpObj () { return (GisXmlReader* ) UnmanagedObject.ToPointer (); }

        /// <summary>
        /// Suppressing finalization first keeps the explicit Finalize call the only release of the
        /// native object.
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
                Autodesk.Gis.Runtime.NativeMethods.ReleaseObject((GisIDisposable*) GetImpObj());
            Detach();
        }
    }
}
