using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Runtime;

namespace Autodesk.Gis.Common
{
  /// <summary>
  /// Stream reader wrapper whose native object is freed through ReleaseObject.
  /// </summary>
  public class IStreamReaderImp : Disposable, IStreamReader
  {
    public IStreamReaderImp(IntPtr unmanaged, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanaged, autoDelete)
    {
    }

    /// <summary>
    /// The native object, if owned (AutoDelete), is released first, then Detach clears the
    /// handle. A second Dispose then sees Disposed and returns early.
    /// </summary>
    protected sealed override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (this.Disposed)
        return;
      if (this.AutoDelete)
        NativeMethods.ReleaseObject((GisIDisposable*) this.GetImpObj());
      this.Detach();
    }

    /// <summary>
    /// Read from the native reader, which knows whether it reads bytes or characters.
    /// </summary>
    public unsafe StreamReaderType Type
    {
      get
      {
        return (StreamReaderType) NativeMethods.StreamReaderType(this.GetImpObj());
      }
    }

    internal unsafe GisIStreamReader* GetImpObj()
    {
      return (GisIStreamReader*) this.UnmanagedObject.ToPointer();
    }
  }
}
