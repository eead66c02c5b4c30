/*
 * Typed wrapper for a native text reader that takes its ownership handling from Disposable;
 * GetImpObj passes the typed pointer to native calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Runtime;

namespace Autodesk.Gis.Common.Io
{
  public sealed class IoTextReader : Disposable
  {
    public IoTextReader(IntPtr unmanaged, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanaged, autoDelete)
    {
    }

    internal unsafe GisIoTextReader* GetImpObj()
    {
      return (GisIoTextReader*) this.UnmanagedObject.ToPointer();
    }
  }
}
