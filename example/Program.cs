// The library's example: does the host's part (GisHost), then calls every wrapper.
using System;
using Autodesk.Gis.Common;
using Autodesk.Gis.Common.Io;
using Autodesk.Gis.Common.Xml;

// The start count is the baseline against which the counts before and after release are read.
Console.WriteLine($"native objects alive at start: {GisHost.AliveCount()}");

// Strings: three added, one inserted in front.
StringCollection strings = ObjectFactory.CreateStringCollection(GisHost.CreateCollection(), true);
// The elements are wrapped with autoDelete false, so their wrappers do not free them; the
// collection wrapper, made with true, owns its handle.
StringElement[] texts = Array.ConvertAll(new[] { "alpha", "beta", "gamma", "delta" },
    text => ObjectFactory.CreateStringElement(GisHost.CreateStringElement(text), false));
strings.Add(texts[0]);
strings.Add(texts[1]);
strings.Add(texts[2]);
// Inserting delta at 0 gives delta, alpha, beta, gamma, so the line below prints Count 4,
// IndexOf(alpha) 1 and IndexOf(delta) 0.
strings.Insert(0, texts[3]);
Console.WriteLine($"strings: Count {strings.Count}, IndexOf(alpha) {strings.IndexOf(texts[0])}, IndexOf(delta) {strings.IndexOf(texts[3])}");
// Removal matches the same native element, leaving Count 3 and Contains(beta) false.
strings.Remove(texts[1]);
Console.WriteLine($"strings after Remove(beta): Count {strings.Count}, Contains(beta) {strings.Contains(texts[1])}");

// A dictionary of two elements.
DictionaryElementCollection dictionary = ObjectFactory.CreateDictionaryElementCollection(GisHost.CreateCollection(), true);
DictionaryElement units = ObjectFactory.CreateDictionaryElement(GisHost.CreateDictionaryElement("units", "m"), false);
dictionary.Add(ObjectFactory.CreateDictionaryElement(GisHost.CreateDictionaryElement("srs", "EPSG:4326"), false));
// Add answers the new element's index: srs went in first at 0, so units gets 1 and Count is 2.
Console.WriteLine($"dictionary: Add(units) gave index {dictionary.Add(units)}, Count {dictionary.Count}");

// XML attributes made by the library itself.
XmlAttributeCollection attributes = ObjectFactory.CreateXmlAttributeCollection(GisHost.CreateCollection(), true);
// An attribute built by the library owns its new native object, so AutoDelete prints true.
XmlAttribute id = new XmlAttribute("id", "f1");
XmlAttribute href = new XmlAttribute("xlink:href", "#p1", "href", "http://www.w3.org/1999/xlink", "xlink", "", "p1", "");
attributes.Add(id);
attributes.Add(href);
Console.WriteLine($"attributes: Count {attributes.Count}, IndexOf(href) {attributes.IndexOf(href)}, owned {id.AutoDelete}");

// Stream readers.
IoByteStreamReader bytes = new IoByteStreamReader(GisHost.CreateStreamReader((int) StreamReaderType.StreamReaderType_Byte), true);
IoCharStreamReader chars = new IoCharStreamReader(GisHost.CreateStreamReader((int) StreamReaderType.StreamReaderType_Char), true);
Console.WriteLine($"readers: {bytes.Type}, {chars.Type}");

// SAX events reach the host's handler, which logs them.
IntPtr native = GisHost.CreateSaxHandler();
// The raw pointer is kept as well, so the host's log can be read after the events.
XmlSaxHandler handler = new XmlSaxHandler(native, true);
XmlSaxContext context = ObjectFactory.CreateXmlSaxContext(GisHost.CreateObject(), true);
// The host's handler answers null here, and StartElement answers a non-owning wrapper equal to
// handler.
IXmlSaxHandler started = handler.XmlStartDocument(context);
IXmlSaxHandler inner = handler.XmlStartElement(context, "file.gml", "Feature", "gml:Feature", attributes);
handler.XmlCharacters(context, "text");
bool ended = handler.XmlEndElement(context, "file.gml", "Feature", "gml:Feature");
handler.XmlEndDocument(context);
// One logged line per event in call order; the StartElement line ends with the attribute count, 2.
Console.Write(GisHost.Log(native));
Console.WriteLine($"answers: StartDocument {(started == null ? "null" : "a handler")}, StartElement is this handler {handler.Equals(inner)}, EndElement {ended}");

// A bad index is reported by the native side.
try
{
    // Count is 3 here, so the native side rejects index 7 and Check throws its message, "Index 7
    // is out of range [0, 3)."
    Console.WriteLine(strings[7]);
}
catch (Autodesk.Gis.Common.Exception e)
{
    // The full name is needed because using System also brings System.Exception into scope.
    Console.WriteLine($"strings[7]: {e.Message}");
}

// Release.
Console.WriteLine($"native objects alive before release: {GisHost.AliveCount()}");
// StringCollection is released with Dispose and the others with ReleaseHandle or Dispose; each
// owning wrapper frees its native object now.
strings.Dispose();
attributes.ReleaseHandle();
bytes.ReleaseHandle();
chars.Dispose();
handler.Dispose();
context.ReleaseHandle();
// The drop from the previous count is the number of native objects these releases freed;
// non-owning wrappers such as inner free none.
Console.WriteLine($"native objects alive after release: {GisHost.AliveCount()}");
