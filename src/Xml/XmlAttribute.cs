/*
 * Wraps a native XML attribute, either around an existing pointer or by creating a new one from
 * strings. The string constructors start from a detached base and then call InitConstruct, which
 * has the native side build the attribute from eight values and attaches it as owned. Any value a
 * shorter constructor leaves out is passed as string.Empty, so every overload reaches the same
 * native call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Runtime;

namespace Autodesk.Gis.Common.Xml
{
  public sealed partial class XmlAttribute : Disposable
  {
    public XmlAttribute(IntPtr unmanaged, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanaged, autoDelete)
    {
    }

    /// <summary>
    /// The zero pointer leaves the base detached, which is the state Attach requires.
    /// </summary>
    public XmlAttribute(string name, string value)
      : base(IntPtr.Zero, false)
    {
      // Here the six values after name and value are passed empty.
      this.InitConstruct(name, value, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public XmlAttribute(string name, string value, string localName)
      : base(IntPtr.Zero, false)
    {
      this.InitConstruct(name, value, localName, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public XmlAttribute(string name, string value, string localName, string attributeURI)
      : base(IntPtr.Zero, false)
    {
      this.InitConstruct(name, value, localName, attributeURI, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public XmlAttribute(string name, string value, string localName, string attributeURI, string prefix)
      : base(IntPtr.Zero, false)
    {
      this.InitConstruct(name, value, localName, attributeURI, prefix, string.Empty, string.Empty, string.Empty);
    }

    public XmlAttribute(string name, string value, string localName, string attributeURI, string prefix, string valueURI)
      : base(IntPtr.Zero, false)
    {
      this.InitConstruct(name, value, localName, attributeURI, prefix, valueURI, string.Empty, string.Empty);
    }

    public XmlAttribute(string name, string value, string localName, string attributeURI, string prefix, string valueURI, string localValue)
      : base(IntPtr.Zero, false)
    {
      this.InitConstruct(name, value, localName, attributeURI, prefix, valueURI, localValue, string.Empty);
    }

    public XmlAttribute(string name, string value, string localName, string attributeURI, string prefix, string valueURI, string localValue, string valuePrefix)
      : base(IntPtr.Zero, false)
    {
      this.InitConstruct(name, value, localName, attributeURI, prefix, valueURI, localValue, valuePrefix);
    }

    /// <summary>
    /// Creates the native attribute from the eight values and attaches it to this wrapper, which
    /// owns it.
    /// </summary>
    private void InitConstruct(string name, string value, string localName, string attributeURI, string prefix, string valueURI, string localValue, string valuePrefix)
    {
      // Attach with true registers the wrapper for finalization. If the native call returns a zero
      // pointer, Attach throws InvalidOperationException.
      this.Attach(NativeMethods.CreateXmlAttribute(name, value, localName, attributeURI, prefix, valueURI, localValue, valuePrefix), true);
    }

    internal unsafe GisXmlAttribute* GetImpObj()
    {
      return (GisXmlAttribute*) this.UnmanagedObject.ToPointer();
    }
  }
}
