/*
 * Checks wrappers that do more than hold a handle. Stream readers report the native type they were
 * created with, XmlAttribute constructors create owned native objects that a collection accepts,
 * and XmlSaxHandler passes each SAX call to the host's handler, whose event log is compared at the
 * end.
 */
using System;
using Autodesk.Gis.Common;
using Autodesk.Gis.Common.Io;
using Autodesk.Gis.Common.Xml;
using Xunit;

public class ReaderAndXmlTests
{
    [Fact]
    public void ReadersTellTheirNativeType()
    {
        Assert.Equal(StreamReaderType.StreamReaderType_Byte, new IoByteStreamReader(GisHost.CreateStreamReader((int) StreamReaderType.StreamReaderType_Byte), true).Type);
        Assert.Equal(StreamReaderType.StreamReaderType_Char, new IoCharStreamReader(GisHost.CreateStreamReader((int) StreamReaderType.StreamReaderType_Char), true).Type);
    }

    [Fact]
    public void ConstructedAttributesAreOwnedAndCanBeAdded()
    {
        // Each constructor creates one native object, so the live count rises by exactly two.
        int alive = GisHost.AliveCount();
        XmlAttribute shortest = new XmlAttribute("id", "f1");
        XmlAttribute longest = new XmlAttribute("xlink:href", "#p1", "href", "urn:xlink", "xlink", "urn:gml", "p1", "gml");
        Assert.Equal(alive + 2, GisHost.AliveCount());
        Assert.True(shortest.AutoDelete && longest.AutoDelete);

        XmlAttributeCollection attributes = ObjectFactory.CreateXmlAttributeCollection(GisHost.CreateCollection(), true);
        attributes.Add(shortest);
        attributes.Add(longest);
        Assert.Equal(1, attributes.IndexOf(longest));
        Assert.True(attributes.Contains(shortest));
    }

    [Fact]
    public void SaxEventsReachTheNativeHandler()
    {
        IntPtr native = GisHost.CreateSaxHandler();
        XmlSaxHandler handler = new XmlSaxHandler(native, true);
        XmlSaxContext context = ObjectFactory.CreateXmlSaxContext(GisHost.CreateObject(), true);
        XmlAttributeCollection attributes = ObjectFactory.CreateXmlAttributeCollection(GisHost.CreateCollection(), true);
        attributes.Add(new XmlAttribute("id", "f1"));
        // With two attributes, the logged StartElement line ends in 2.
        attributes.Add(new XmlAttribute("gml:id", "f2"));

        // The host's handler answers no new handler for StartDocument.
        Assert.Null(handler.XmlStartDocument(context));
        IXmlSaxHandler inner = handler.XmlStartElement(context, "a.gml", "Feature", "gml:Feature", attributes);
        handler.XmlCharacters(context, "12 34");
        Assert.True(handler.XmlEndElement(context, "a.gml", "Feature", "gml:Feature"));
        handler.XmlEndDocument(context);

        // For StartElement it answers itself, which comes back as a non-owning wrapper equal to
        // handler, so releasing inner would not free the native handler.
        Assert.Equal(handler, inner);
        Assert.False(((XmlSaxHandler) inner).AutoDelete);
        // One line per event, in call order; the characters pass through unchanged, space
        // included.
        Assert.Equal("StartDocument\nStartElement a.gml Feature gml:Feature 2\nCharacters 12 34\n"
            + "EndElement a.gml Feature gml:Feature\nEndDocument\n", GisHost.Log(native));
    }
}
