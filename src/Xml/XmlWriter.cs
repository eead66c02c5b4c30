using System;
using System.Security.Permissions;

using stl = System.Collections.Generic;

#pragma warning disable 108
#pragma warning disable 1591

namespace Autodesk.Gis.Common.Xml {
    /// <summary>
    /// Provides methods for serializing data to XML in a specified format
    /// </summary>
    public class XmlWriter : Autodesk.Gis.Runtime.Disposable {
        /// <summary>
        /// Break and Indent are separate bits, so they can be combined: 0x3 requests both.
        /// </summary>
        public enum LineFormat
        {
            LineFormat_Indent   = 0x2,
            LineFormat_Break    = 0x1,
            LineFormat_None     = 0x0,
        };

        /// <summary>
        /// autoDelete decides whether this wrapper owns the native writer and deletes it on
        /// release.
        /// </summary>
        internal XmlWriter ( IntPtr unmanaged, bool autoDelete ) : base(unmanaged, autoDelete) { }

        internal unsafe GisXmlWriter*  GetImpObj () { return (GisXmlWriter* ) UnmanagedObject.ToPointer (); }

        /// <summary>
        /// Releases the native writer now; finalization is suppressed so the GC does not run
        /// Finalize a second time.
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
