using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Runtime;

namespace Autodesk.Gis.Common.Io
{
  /// <summary>
  /// Wrapper over a native stream handle. Release depends on the base class and the AutoDelete
  /// flag.
  /// </summary>
  public class IoStream : Disposable
  {
    public IoStream(IntPtr unmanaged, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanaged, autoDelete)
    {
    }

    /// <summary>
    /// Valid only while attached. A disposed wrapper yields a null pointer.
    /// </summary>
    internal unsafe GisIoStream* GetImpObj()
    {
      return (GisIoStream*) this.UnmanagedObject.ToPointer();
    }

    /// <summary>
    /// The native stream, if owned (AutoDelete), is released first, then Detach clears the
    /// handle. Repeat calls see Disposed and return early.
    /// </summary>
    protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (this.Disposed)
        return;
      if (this.AutoDelete)
        NativeMethods.ReleaseObject((GisIDisposable*) this.GetImpObj());
      this.Detach();
    }
  }
}
