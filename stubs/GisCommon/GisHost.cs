// Stand-in for the host program: what a host does before it calls the wrapper library, that is,
// create native objects in the native stand-in (GisCommon.cpp) and hand over their handles. Used by
// the example and the tests only, never by src/.
using System;
using System.Runtime.InteropServices;

public static class GisHost
{
    private const string Lib = "GisCommon";

    /// <summary>A plain native object, for the wrappers that only hold and release a handle.</summary>
    [DllImport(Lib, EntryPoint = "HostCreateObject")]
    public static extern IntPtr CreateObject();

    /// <summary>An empty native collection: a string collection, a dictionary or an XML attribute collection.</summary>
    [DllImport(Lib, EntryPoint = "HostCreateCollection")]
    public static extern IntPtr CreateCollection();

    [DllImport(Lib, EntryPoint = "HostCreateStringElement", CharSet = CharSet.Unicode)]
    public static extern IntPtr CreateStringElement(string text);

    [DllImport(Lib, EntryPoint = "HostCreateDictionaryElement", CharSet = CharSet.Unicode)]
    public static extern IntPtr CreateDictionaryElement(string name, string value);

    /// <summary>type 0 makes a byte reader, 1 a char reader.</summary>
    [DllImport(Lib, EntryPoint = "HostCreateStreamReader")]
    public static extern IntPtr CreateStreamReader(int type);

    /// <summary>The host's own SAX handler, which logs each event it receives.</summary>
    [DllImport(Lib, EntryPoint = "HostCreateSaxHandler")]
    public static extern IntPtr CreateSaxHandler();

    [DllImport(Lib, EntryPoint = "HostSaxLog")]
    private static extern IntPtr SaxLog(IntPtr handler);

    public static string Log(IntPtr handler) { return Marshal.PtrToStringUni(SaxLog(handler)); }

    /// <summary>How many native objects are alive now.</summary>
    [DllImport(Lib, EntryPoint = "HostAliveCount")]
    public static extern int AliveCount();
}
