/*
 * Checks the handle rules that every wrapper shares through Disposable. Factory methods give null
 * for a zero handle and otherwise keep the handle and ownership flag they get. Equality and
 * hashing follow the handle, even across wrapper types. Attach refuses a wrapper that already
 * holds a handle, and Detach empties one without freeing it. Releasing frees the native object
 * only when the wrapper owns it, and a second Dispose frees nothing more, all measured by the
 * host's live-object count.
 */
using System;
using System.Collections.Generic;
using Autodesk.Gis.Common;
using Autodesk.Gis.Common.Io;
using Autodesk.Gis.Common.Xml;
using Autodesk.Gis.Common.Xsl;
using Autodesk.Gis.Runtime;
using Xunit;

// Tests read the host's count of live native objects, so none run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WrapperTests
{
    [Fact]
    public void ObjectFactoryWrapsEachHandleOrGivesNullForZero()
    {
        // A plain host object serves every factory, since the factories store the handle without
        // checking its native type.
        var factories = new (Func<IntPtr, bool, Disposable> create, Type type)[]
        {
            (ObjectFactory.CreateDictionaryElementCollection, typeof(DictionaryElementCollection)),
            (ObjectFactory.CreateStringElement, typeof(StringElement)),
            (ObjectFactory.CreateDictionaryElement, typeof(DictionaryElement)),
            (ObjectFactory.CreateStringCollection, typeof(StringCollection)),
            (ObjectFactory.CreateXmlReader, typeof(XmlReader)),
            (ObjectFactory.CreateXmlWriter, typeof(XmlWriter)),
            (ObjectFactory.CreateXmlSaxContext, typeof(XmlSaxContext)),
            (ObjectFactory.CreateXmlAttributeCollection, typeof(XmlAttributeCollection)),
            (ObjectFactory.CreateXmlAttribute, typeof(XmlAttribute)),
            (ObjectFactory.CreateIoTextWriter, typeof(IoTextWriter)),
            (ObjectFactory.CreateIoTextReader, typeof(IoTextReader)),
        };
        // The flag alternates per factory, true for the first, false for the second, so both
        // ownership values are tested.
        bool autoDelete = false;
        foreach (var (create, type) in factories)
        {
            // A zero handle gives null even when ownership is asked for.
            Assert.Null(create(IntPtr.Zero, true));
            IntPtr handle = GisHost.CreateObject();
            autoDelete = !autoDelete;
            Disposable wrapper = create(handle, autoDelete);
            Assert.IsType(type, wrapper);
            Assert.Equal(handle, wrapper.UnmanagedObject);
            Assert.Equal(autoDelete, wrapper.AutoDelete);
        }
    }

    [Fact]
    public void DisposableFollowsItsHandle()
    {
        IntPtr handle = GisHost.CreateObject();
        // Two wrappers of different types over one handle, only the first owning it.
        XmlSaxContext owner = ObjectFactory.CreateXmlSaxContext(handle, true);
        XmlReader view = ObjectFactory.CreateXmlReader(handle, false);
        // Equality, inequality and the HashSet all treat them as one because they compare handles.
        Assert.True(owner == view);
        Assert.False(owner != view);
        Assert.Single(new HashSet<Disposable> { owner, view });
        // The view already holds a handle, so Attach throws until it is detached.
        Assert.Throws<InvalidOperationException>(() => view.Attach(handle, false));

        // Clearing AutoDelete changes only ownership; the handle stays.
        owner.AutoDelete = false;
        Assert.False(owner.AutoDelete);
        Assert.Equal(handle, owner.UnmanagedObject);

        // Detach drops the handle without freeing it, marks the wrapper disposed and clears its
        // ownership, so the two now differ.
        view.Detach();
        Assert.True(view.Disposed);
        Assert.False(view.AutoDelete);
        Assert.True(owner != view);
        Assert.False(owner.Equals(null));

        // Once detached, the wrapper accepts a handle again with a new flag, and equality returns.
        view.Attach(handle, true);
        Assert.True(view.AutoDelete);
        Assert.True(owner.Equals(view));
    }

    [Fact]
    public void ReleaseFreesAnOwnedNativeObjectNow()
    {
        // A wrapper that does not own its handle leaves the native object to its owner.
        foreach (bool autoDelete in new[] { true, false })
        foreach (Disposable wrapper in new Disposable[]
        {
            ObjectFactory.CreateXmlAttributeCollection(GisHost.CreateCollection(), autoDelete),
            new IoByteStreamReader(GisHost.CreateStreamReader((int) StreamReaderType.StreamReaderType_Byte), autoDelete),
            new IoCharStreamReader(GisHost.CreateStreamReader((int) StreamReaderType.StreamReaderType_Char), autoDelete),
            new IoFileStream(GisHost.CreateObject(), autoDelete),
            new IoMemoryStream(GisHost.CreateObject(), autoDelete),
            new XmlCharDataHandler(GisHost.CreateSaxHandler(), autoDelete),
            new XmlCopyHandler(GisHost.CreateSaxHandler(), autoDelete),
            new XmlSkipElementHandler(GisHost.CreateSaxHandler(), autoDelete),
            ObjectFactory.CreateXmlReader(GisHost.CreateObject(), autoDelete),
            ObjectFactory.CreateXmlWriter(GisHost.CreateObject(), autoDelete),
            ObjectFactory.CreateXmlSaxContext(GisHost.CreateObject(), autoDelete),
            new XslTransformer(GisHost.CreateObject(), autoDelete),
            ObjectFactory.CreateStringCollection(GisHost.CreateCollection(), autoDelete),
        })
        {
            // Reading the count just before each release isolates that release's effect.
            int alive = GisHost.AliveCount();
            // StringCollection is released through Dispose; the others go through ReleaseHandle,
            // bound by dynamic on their runtime type.
            if (wrapper is StringCollection)
                wrapper.Dispose();
            else
                ((dynamic) wrapper).ReleaseHandle();
            // An owning wrapper frees one native object and a non-owning one frees none, while
            // both count as disposed.
            Assert.Equal(autoDelete ? alive - 1 : alive, GisHost.AliveCount());
            Assert.True(wrapper.Disposed);
        }

        StringCollection strings = ObjectFactory.CreateStringCollection(GisHost.CreateCollection(), true);
        int before = GisHost.AliveCount();
        strings.Dispose();
        Assert.True(strings.Disposed);
        // The second Dispose frees nothing, so the count falls by one in all.
        strings.Dispose();
        Assert.Equal(before - 1, GisHost.AliveCount());
    }
}
