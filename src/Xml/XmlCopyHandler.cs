using Autodesk.Gis.Runtime;
using System;

namespace Autodesk.Gis.Common.Xml {
    /// <summary>
    /// Provides methods for efficiently copying an XML document from an input stream to an output stream
    /// </summary>
    public sealed class XmlCopyHandler : XmlSaxHandler
    {
        /// <summary>
        /// Wraps an existing native copy handler; ownership follows autoDelete.
        /// </summary>
        public XmlCopyHandler( IntPtr unmanaged, bool autoDelete ) : base(unmanaged, autoDelete) { }

        internal unsafe GisXmlCopyHandler* GetImpObj() { return (GisXmlCopyHandler*) UnmanagedObject.ToPointer(); }

        /// <summary>
        /// Explicit early release; SuppressFinalize keeps Finalize from running twice.
        /// </summary>
        public void ReleaseHandle() { GC.SuppressFinalize(this); Finalize(); }
    }
}
