/*
 * Forwards SAX parse events to a native handler. Each event method passes the native context and
 * arguments straight through. The start methods wrap whatever handler pointer comes back as a new
 * non-owning XmlSaxHandler, or return null for zero, so the caller never frees those. Dispose
 * deletes the native handler only when this wrapper owns it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Runtime;

namespace Autodesk.Gis.Common.Xml
{
  public class XmlSaxHandler : Disposable, IXmlSaxHandler
  {
    public XmlSaxHandler(IntPtr unmanaged, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanaged, autoDelete)
    {
    }

    internal unsafe GisXmlSaxHandler* GetImpObj()
    {
      return (GisXmlSaxHandler*) this.UnmanagedObject.ToPointer();
    }

    /// <summary>
    /// The native handler's answer comes back as a wrapper that does not own it, or null for none.
    /// </summary>
    public unsafe IXmlSaxHandler XmlStartDocument(XmlSaxContext context)
    {
      // The returned handler is borrowed: wrapping it with false means disposing it later never
      // deletes it.
      IntPtr handler = NativeMethods.SaxStartDocument(this.GetImpObj(), context.GetImpObj());
      return handler == IntPtr.Zero ? null : new XmlSaxHandler(handler, false);
    }

    public unsafe void XmlEndDocument(XmlSaxContext context)
    {
      NativeMethods.SaxEndDocument(this.GetImpObj(), context.GetImpObj());
    }

    public unsafe IXmlSaxHandler XmlStartElement(XmlSaxContext context, string resourceLocation, string name, string qualifiedName, XmlAttributeCollection attributes)
    {
      // A null attributes or context argument fails on GetImpObj with NullReferenceException
      // before any native call.
      IntPtr handler = NativeMethods.SaxStartElement(this.GetImpObj(), context.GetImpObj(), resourceLocation, name, qualifiedName, attributes.GetImpObj());
      return handler == IntPtr.Zero ? null : new XmlSaxHandler(handler, false);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool XmlEndElement(XmlSaxContext context, string resourceLocation, string name, string qualifiedName)
    {
      // The native boolean result comes straight back to the caller.
      return NativeMethods.SaxEndElement(this.GetImpObj(), context.GetImpObj(), resourceLocation, name, qualifiedName);
    }

    public unsafe void XmlCharacters(XmlSaxContext context, string characters)
    {
      NativeMethods.SaxCharacters(this.GetImpObj(), context.GetImpObj(), characters);
    }

    /// <summary>
    /// Uses delete rather than ReleaseObject, on an owned (AutoDelete) handler only. Detach afterwards
    /// makes repeat calls return early.
    /// </summary>
    protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (this.Disposed)
        return;
      if (this.AutoDelete)
        NativeMethods.delete(this.GetImpObj());
      this.Detach();
    }
  }
}
