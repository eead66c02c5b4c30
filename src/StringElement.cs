/*
 * Typed wrapper for a native string element that takes its ownership handling from Disposable;
 * GetImpObj passes the typed pointer to native calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Runtime;

namespace Autodesk.Gis.Common
{
  public sealed class StringElement : Disposable
  {
    public StringElement(IntPtr unmanaged, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanaged, autoDelete)
    {
    }

    internal unsafe GisStringElement* GetImpObj()
    {
      return (GisStringElement*) this.UnmanagedObject.ToPointer();
    }
  }
}
