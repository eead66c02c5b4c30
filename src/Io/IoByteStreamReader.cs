/*
 * Wraps a native byte stream reader: the base keeps the handle and ownership flag, and GetImpObj
 * casts that handle to the native reader type.
 */
using Autodesk.Gis.Runtime;
using System;

namespace Autodesk.Gis.Common.Io {
    /// <summary>
    /// An impl for a byte stream reader
    /// </summary>
    public sealed class IoByteStreamReader : IStreamReaderImp
    {
        public IoByteStreamReader (IntPtr unmanaged, bool autoDelete) : base(unmanaged, autoDelete) { }

        internal unsafe GisIoByteStreamReader*  GetImpObj () { return (GisIoByteStreamReader* ) UnmanagedObject.ToPointer (); }

        public void ReleaseHandle() { GC.SuppressFinalize(this); Finalize(); }
    }
}
