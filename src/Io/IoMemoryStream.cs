/*
 * Wraps a native memory stream as an IoStream; GetImpObj casts the base's stored handle to the
 * native memory stream type.
 */
using System;
using System.Security.Permissions;

using stl = System.Collections.Generic;

using Autodesk.Gis.Runtime;

#pragma warning disable 108
#pragma warning disable 1591

namespace Autodesk.Gis.Common.Io {
    /// <summary>
    /// Memory based stream object
    /// </summary>
    public sealed class IoMemoryStream : IoStream
    {
        public IoMemoryStream ( IntPtr unmanaged, bool autoDelete ) : base(unmanaged, autoDelete) { }

        internal unsafe GisIoMemoryStream*  GetImpObj () { return (GisIoMemoryStream* ) UnmanagedObject.ToPointer (); }

        /// <summary>
        /// Suppresses the pending finalizer, then runs finalization directly, so it happens once
        /// and right now.
        /// </summary>
        public void ReleaseHandle() { GC.SuppressFinalize(this); Finalize(); }
    }
}
