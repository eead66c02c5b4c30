using System;
using System.Runtime.InteropServices;

// The native types are opaque: the wrappers only hold pointers to them and pass them back.
internal struct GisIDisposable { }
internal struct GisStringCollection { }
internal struct GisStringElement { }
internal struct GisDictionary { }
internal struct GisDictionaryElement { }
internal struct GisXmlAttribute { }
internal struct GisXmlAttributeCollection { }
internal struct GisIStreamReader { }
internal struct GisIoByteStreamReader { }
internal struct GisIoCharStreamReader { }
internal struct GisIoStream { }
internal struct GisIoFileStream { }
internal struct GisIoMemoryStream { }
internal struct GisIoTextReader { }
internal struct GisIoTextWriter { }
internal struct GisXmlReader { }
internal struct GisXmlWriter { }
internal struct GisXmlSaxContext { }
internal struct GisXmlSaxHandler { }
internal struct GisXmlCharDataHandler { }
internal struct GisXmlCopyHandler { }
internal struct GisXmlSkipElementHandler { }
internal struct GisXslTransformer { }

namespace Autodesk.Gis.Runtime
{
  /// <summary>
  /// The calls into the native library. Strings cross as UTF-16. A call that fails returns false
  /// (or a null pointer) and leaves its message for LastError.
  /// </summary>
  internal static unsafe class NativeMethods
  {
    private const string Lib = "GisCommon";

    [DllImport(Lib)]
    internal static extern void ReleaseObject(GisIDisposable* obj);

    [DllImport(Lib, EntryPoint = "GisDelete")]
    internal static extern void delete(void* obj);

    [DllImport(Lib)]
    private static extern char* LastError();

    /// <summary>
    /// Throws the native message of the last failed call when ok is false.
    /// </summary>
    internal static void Check(bool ok)
    {
      if (!ok)
        throw new Autodesk.Gis.Common.Exception(new string(LastError()));
    }

    [DllImport(Lib)]
    internal static extern int CollectionCount(void* collection);

    [DllImport(Lib)]
    internal static extern IntPtr CollectionItem(void* collection, int index);

    [DllImport(Lib)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool CollectionSetItem(void* collection, int index, void* element);

    [DllImport(Lib)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool CollectionInsert(void* collection, int index, void* element);

    [DllImport(Lib)]
    internal static extern int CollectionIndexOf(void* collection, void* element);

    [DllImport(Lib)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool CollectionRemoveAt(void* collection, int index);

    /// <summary>
    /// Appends the element and answers its index.
    /// </summary>
    [DllImport(Lib)]
    internal static extern int CollectionAdd(void* collection, void* element);

    /// <summary>
    /// Removes the same native element, if the collection holds it.
    /// </summary>
    [DllImport(Lib)]
    internal static extern void CollectionRemove(void* collection, void* element);

    [DllImport(Lib)]
    internal static extern void CollectionClear(void* collection);

    [DllImport(Lib, CharSet = CharSet.Unicode)]
    internal static extern IntPtr CreateXmlAttribute(string name, string value, string localName, string attributeURI, string prefix, string valueURI, string localValue, string valuePrefix);

    [DllImport(Lib)]
    internal static extern int StreamReaderType(GisIStreamReader* reader);

    [DllImport(Lib)]
    internal static extern IntPtr SaxStartDocument(GisXmlSaxHandler* handler, GisXmlSaxContext* context);

    [DllImport(Lib)]
    internal static extern void SaxEndDocument(GisXmlSaxHandler* handler, GisXmlSaxContext* context);

    [DllImport(Lib, CharSet = CharSet.Unicode)]
    internal static extern IntPtr SaxStartElement(GisXmlSaxHandler* handler, GisXmlSaxContext* context, string resourceLocation, string name, string qualifiedName, GisXmlAttributeCollection* attributes);

    [DllImport(Lib, CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool SaxEndElement(GisXmlSaxHandler* handler, GisXmlSaxContext* context, string resourceLocation, string name, string qualifiedName);

    [DllImport(Lib, CharSet = CharSet.Unicode)]
    internal static extern void SaxCharacters(GisXmlSaxHandler* handler, GisXmlSaxContext* context, string characters);
  }
}
