using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Common;
using Autodesk.Gis.Common.Xml;
using Autodesk.Gis.Runtime;

namespace Autodesk.Gis.Common.Xml
{
  /// <summary>
  /// SAX handler wrapper whose native object is freed with delete.
  /// </summary>
  public class XmlSaxHandler : Disposable, IXmlSaxHandler
  {
    public XmlSaxHandler(IntPtr @unmanaged, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(@unmanaged, autoDelete)
    {
    }

    internal unsafe GisXmlSaxHandler* GetImpObj()
    {
      IntPtr unmanagedObject = this.UnmanagedObject;
      return (GisXmlSaxHandler*) unmanagedObject.ToPointer();
    }

    /// <summary>
    /// Uses delete rather than ReleaseObject. Detach afterwards makes repeat calls return early.
    /// </summary>
    protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (this.Disposed)
        return;
      NativeMethods.delete((void*) this.GetImpObj());
      this.Detach();
    }
  }
}
