/*
 * Defines the callbacks that are invoked with an XmlSaxContext at document start and end, element
 * start and end, and for character data. The two start callbacks return a handler, and
 * XmlEndElement's bool is marshalled as a single byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Gis.Common.Xml {
    /// <summary>
    /// An interface for XmlSaxHandler
    /// </summary>
    public interface IXmlSaxHandler : IDisposable {
        IXmlSaxHandler  XmlStartDocument( XmlSaxContext context );
        void            XmlEndDocument( XmlSaxContext context );
        IXmlSaxHandler  XmlStartElement( XmlSaxContext context, string resourceLocation, string name, string qualifiedName, XmlAttributeCollection attributes);
        [return: MarshalAs( UnmanagedType.U1 )]
        bool            XmlEndElement( XmlSaxContext context, string resourceLocation, string name, string qualifiedName );
        void            XmlCharacters( XmlSaxContext context, string characters );
    }
}
