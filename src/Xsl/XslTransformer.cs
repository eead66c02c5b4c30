using System;
using System.Security.Permissions;

using stl = System.Collections.Generic;

using Autodesk.Gis.Runtime;

#pragma warning disable 108
#pragma warning disable 1591

namespace Autodesk.Gis.Common.Xsl {
    /// <summary>
    /// provides methods for producing an output XML stream from an input XML stream.
    /// </summary>
    public sealed class XslTransformer : Autodesk.Gis.Runtime.Disposable
    {
        /// <summary>
        /// Wraps an existing native transformer; when autoDelete is false, the native side keeps
        /// ownership.
        /// </summary>
        public XslTransformer ( IntPtr unmanaged, bool autoDelete ) : base(unmanaged, autoDelete) { }

        internal unsafe GisXslTransformer*  GetImpObj () { return (GisXslTransformer* ) UnmanagedObject.ToPointer (); }

        /// <summary>
        /// Frees the native transformer immediately; SuppressFinalize means Finalize runs only
        /// here.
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
    }   // end of XslTransformer class definition
}  // end of Autodesk.Gis.Common.Xsl namespace
