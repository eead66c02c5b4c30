using Autodesk.Gis.Runtime;
using System;

namespace Autodesk.Gis.Common.Io {
    /// <summary>
    /// An impl class for a character stream reader
    /// </summary>
    public sealed class IoCharStreamReader : IStreamReaderImp
    {
        /// <summary>
        /// autoDelete controls whether this wrapper deletes the native character reader.
        /// </summary>
        public IoCharStreamReader(IntPtr unmanaged, bool autoDelete) : base(unmanaged, autoDelete) { }

        internal unsafe GisIoCharStreamReader*  GetImpObj () { return (GisIoCharStreamReader* ) UnmanagedObject.ToPointer (); }

        /// <summary>
        /// Releases the native reader immediately; the finalizer is suppressed so it runs only
        /// once.
        /// </summary>
        public void ReleaseHandle() { GC.SuppressFinalize(this); Finalize(); }
    }
}
