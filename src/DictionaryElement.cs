/*
 * Typed wrapper for a native dictionary element that takes its ownership handling from Disposable;
 * GetImpObj passes the typed pointer to native calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Runtime;

namespace Autodesk.Gis.Common
{
  public sealed class DictionaryElement : Disposable
  {
    public DictionaryElement(IntPtr unmanaged, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanaged, autoDelete)
    {
    }

    internal unsafe GisDictionaryElement* GetImpObj()
    {
      return (GisDictionaryElement*) this.UnmanagedObject.ToPointer();
    }
  }
}
