/*
 * Checks that the string, dictionary-element and XML-attribute collections behave as lists over
 * one native collection, through their typed members and through the non-generic IList. The
 * helpers make each collection own its handle and wrap each host element without owning it. One
 * shared routine runs a fixed sequence of adds, inserts, lookups, sets, removals, copies and a
 * clear on each collection, asserting the order after each step. A second test feeds bad indexes
 * and arguments, expecting the native exception for indexes and the standard argument exceptions
 * from CopyTo.
 */
using System;
using System.Collections;
using System.Linq;
using Autodesk.Gis.Common;
using Autodesk.Gis.Common.Xml;
using Autodesk.Gis.Runtime;
using Xunit;

public class CollectionTests
{
    static StringCollection Strings() => ObjectFactory.CreateStringCollection(GisHost.CreateCollection(), true);
    static StringElement String() => ObjectFactory.CreateStringElement(GisHost.CreateStringElement("s"), false);
    static DictionaryElementCollection Dictionary() => ObjectFactory.CreateDictionaryElementCollection(GisHost.CreateCollection(), true);
    static DictionaryElement Entry() => ObjectFactory.CreateDictionaryElement(GisHost.CreateDictionaryElement("k", "v"), false);
    static XmlAttributeCollection Attributes() => ObjectFactory.CreateXmlAttributeCollection(GisHost.CreateCollection(), true);
    /// <summary>
    /// Unlike the other elements, an attribute is built by the library itself rather than wrapped
    /// from a host handle.
    /// </summary>
    static XmlAttribute Attribute() => new XmlAttribute("n", "v");

    [Fact]
    public void StringCollectionServesAsAList() => UseAsList(Strings(), String);

    [Fact]
    public void DictionaryElementCollectionServesAsAList() => UseAsList(Dictionary(), Entry);

    [Fact]
    public void XmlAttributeCollectionServesAsAList() => UseAsList(Attributes(), Attribute);

    // The typed members are reached through dynamic, so that they bind to the element's own type; the
    // non-generic ones through IList.
    static void UseAsList(IList list, Func<Disposable> create)
    {
        dynamic typed = list;
        Disposable a = create(), b = create(), c = create(), d = create();
        // The first Add answers index 0, the position the native append reports.
        Assert.Equal(0, (int) typed.Add((dynamic) a));
        typed.Add((dynamic) b);
        list.Add(c);
        // Inserting d at 1 gives the order a, d, b, c, so Count is 4, IndexOf(d) is 1, IndexOf(c)
        // is 3 and index 2 holds b.
        typed.Insert(1, (dynamic) d);
        Assert.Equal(4, (int) typed.Count);
        Assert.Equal(1, (int) typed.IndexOf((dynamic) d));
        Assert.Equal(3, list.IndexOf(c));
        Assert.True((bool) typed.Contains((dynamic) b));
        Disposable item = typed[2];
        Assert.Equal(b, item);
        // The indexer gives a wrapper that does not own the element, yet it equals b because
        // equality follows the handle.
        Assert.False(item.AutoDelete);

        // Setting slot 0 to c and slot 1 to a gives c, a, b, c; removing b leaves c, a, c, and
        // removing c takes the first one, leaving a, c.
        typed[0] = (dynamic) c;
        list[1] = a;
        list.Remove(b);
        typed.Remove((dynamic) c);
        Assert.False(list.Contains(b));
        Assert.Equal(new[] { a, c }, list.Cast<Disposable>());

        // The array has the element's own type so that the typed CopyTo binds; offset 1 leaves
        // slot 0 null.
        dynamic copy = Array.CreateInstance(a.GetType(), 3);
        typed.CopyTo(copy, 1);
        Assert.Equal(new[] { null, a, c }, (Disposable[]) copy);
        object[] objects = new object[2];
        list.CopyTo(objects, 0);
        Assert.Equal(new object[] { a, c }, objects);

        // Removing index 1 drops c and leaves only a.
        typed.RemoveAt(1);
        Assert.Equal(a, list[0]);
        typed.Clear();
        Assert.Empty(list);
    }

    [Fact]
    public void CollectionsRefuseBadIndexesAndArguments()
    {
        // Each case runs the same checks on a collection that holds exactly one element.
        foreach (var (list, create) in new (IList, Func<Disposable>)[] { (Strings(), String), (Dictionary(), Entry), (Attributes(), Attribute) })
        {
            dynamic typed = list;
            Disposable element = create();
            typed.Add((dynamic) element);

            // The native side rejects the index, and its message names the valid half-open range.
            var error = Assert.Throws<Autodesk.Gis.Common.Exception>(() => list[1]);
            Assert.Equal("Index 1 is out of range [0, 1).", error.Message);
            Assert.Throws<Autodesk.Gis.Common.Exception>(() => list[-1] = element);
            Assert.Throws<Autodesk.Gis.Common.Exception>(() => list.Insert(2, element));
            Assert.Throws<Autodesk.Gis.Common.Exception>(() => list.RemoveAt(1));
            // A fresh enumerator stands before the first item, so Current fails with the native
            // exception too.
            Assert.Throws<Autodesk.Gis.Common.Exception>(() => list.GetEnumerator().Current);
            // None of the failed calls changed the collection.
            Assert.Single(list);

            // CopyTo follows the ICollection rules: a null array, a negative index, too few slots
            // after the index, or a multidimensional array.
            Assert.Throws<ArgumentNullException>(() => list.CopyTo(null, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => list.CopyTo(new object[1], -1));
            Assert.Throws<ArgumentException>(() => list.CopyTo(new object[1], 1));
            Assert.Throws<ArgumentException>(() => list.CopyTo(new object[1, 1], 0));
            dynamic small = Array.CreateInstance(element.GetType(), 1);
            Assert.Throws<ArgumentException>(() => { typed.CopyTo(small, 1); });

            // A bare IntPtr and a string are not the element type, so the casts fail.
            Assert.Throws<InvalidCastException>(() => list.Add(GisHost.CreateObject()));
            Assert.Throws<InvalidCastException>(() => list[0] = "text");
        }
    }
}
