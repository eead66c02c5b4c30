/*
 * Wraps a native file stream handle as an IoStream: the constructor hands the pointer and
 * autoDelete flag to the base, and GetImpObj casts that pointer to the native file stream type
 * without a null check.
 */
using System;
using System.Security.Permissions;

using stl = System.Collections.Generic;

using Autodesk.Gis.Runtime;

#pragma warning disable 108
#pragma warning disable 1591

namespace Autodesk.Gis.Common.Io {
    //==============================================================
    //
    //  Input/Output
    //
    //==============================================================
    /// <summary>
    /// File stream object
    /// </summary>
    public sealed class IoFileStream : IoStream
    {
        public IoFileStream ( IntPtr unmanaged, bool autoDelete ) : base(unmanaged, autoDelete) { }

        internal unsafe GisIoFileStream*    GetImpObj () { return (GisIoFileStream* ) UnmanagedObject.ToPointer (); }

        public void ReleaseHandle() { GC.SuppressFinalize(this); Finalize(); }
    }
}
