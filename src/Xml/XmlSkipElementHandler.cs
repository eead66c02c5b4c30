/*
 * Wraps a native element-skipping handler as an XmlSaxHandler; GetImpObj casts the base's handle,
 * and ReleaseHandle suppresses the finalizer and then finalizes immediately.
 */
using Autodesk.Gis.Runtime;
using System;

namespace Autodesk.Gis.Common.Xml {
    /// <summary>
    /// Provides methods to cease parsing an element
    /// </summary>
    public sealed class XmlSkipElementHandler : XmlSaxHandler
    {
        public XmlSkipElementHandler( IntPtr unmanaged, bool autoDelete ) : base(unmanaged, autoDelete) { }

        internal unsafe GisXmlSkipElementHandler* GetImpObj() { return (GisXmlSkipElementHandler*) UnmanagedObject.ToPointer(); }

        public void ReleaseHandle() { GC.SuppressFinalize(this); Finalize(); }
    }
}
