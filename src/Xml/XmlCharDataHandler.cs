/*
 * Wraps a native character-data handler as an XmlSaxHandler; GetImpObj casts the base's handle,
 * and ReleaseHandle suppresses the finalizer before running finalization directly.
 */
using Autodesk.Gis.Runtime;
using System;

namespace Autodesk.Gis.Common.Xml {
    /// <summary>
    /// Handles Ascii character data of an element
    /// </summary>
    public sealed class XmlCharDataHandler : XmlSaxHandler
    {
        public XmlCharDataHandler( IntPtr unmanaged, bool autoDelete ) : base(unmanaged, autoDelete) { }

        internal unsafe GisXmlCharDataHandler*  GetImpObj() { return (GisXmlCharDataHandler* ) UnmanagedObject.ToPointer (); }

        public void ReleaseHandle() { GC.SuppressFinalize(this); Finalize(); }
    }
}
