/*
 * Turns raw native pointers into managed wrappers, one static method per wrapper type. Every
 * method returns null for IntPtr.Zero and otherwise builds the wrapper, passing autoDispose as its
 * autoDelete ownership flag. The collections use these methods with false, so items they hand out
 * never release the native object. The private constructor leaves the class usable only through
 * its static members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Common.Io;
using Autodesk.Gis.Common.Xml;

namespace Autodesk.Gis.Common
{
  public sealed class ObjectFactory
  {
    public static DictionaryElementCollection CreateDictionaryElementCollection(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      // Returning null here avoids a wrapper whose constructor would skip Attach and leave it
      // detached.
      if (ptr == IntPtr.Zero)
        return null;
      // With autoDispose true the wrapper owns the pointer and is registered for finalization;
      // with false it only borrows it.
      return new DictionaryElementCollection(ptr, autoDispose);
    }

    public static StringElement CreateStringElement(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      if (ptr == IntPtr.Zero)
        return null;
      return new StringElement(ptr, autoDispose);
    }

    public static DictionaryElement CreateDictionaryElement(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      if (ptr == IntPtr.Zero)
        return null;
      return new DictionaryElement(ptr, autoDispose);
    }

    public static StringCollection CreateStringCollection(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      if (ptr == IntPtr.Zero)
        return null;
      return new StringCollection(ptr, autoDispose);
    }

    public static XmlReader CreateXmlReader(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      if (ptr == IntPtr.Zero)
        return null;
      return new XmlReader(ptr, autoDispose);
    }

    public static XmlWriter CreateXmlWriter(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      if (ptr == IntPtr.Zero)
        return null;
      return new XmlWriter(ptr, autoDispose);
    }

    public static XmlSaxContext CreateXmlSaxContext(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      if (ptr == IntPtr.Zero)
        return null;
      return new XmlSaxContext(ptr, autoDispose);
    }

    public static XmlAttributeCollection CreateXmlAttributeCollection(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      if (ptr == IntPtr.Zero)
        return null;
      return new XmlAttributeCollection(ptr, autoDispose);
    }

    public static Autodesk.Gis.Common.Xml.XmlAttribute CreateXmlAttribute(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      if (ptr == IntPtr.Zero)
        return null;
      // The fully qualified name selects this library's attribute wrapper.
      return new Autodesk.Gis.Common.Xml.XmlAttribute(ptr, autoDispose);
    }

    public static IoTextWriter CreateIoTextWriter(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      if (ptr == IntPtr.Zero)
        return null;
      return new IoTextWriter(ptr, autoDispose);
    }

    public static IoTextReader CreateIoTextReader(IntPtr ptr, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
    {
      if (ptr == IntPtr.Zero)
        return null;
      return new IoTextReader(ptr, autoDispose);
    }

    /// <summary>
    /// Private, so no instances can be created.
    /// </summary>
    private ObjectFactory()
    {
    }
  }
}
