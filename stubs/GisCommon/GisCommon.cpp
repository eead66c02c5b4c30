// Stand-in for the native GIS common library (libGisCommon.so), which cannot be had here. It holds
// only what the managed wrappers in src/ and the host's part (GisHost.cs) call. The native objects
// count themselves, so that the host can see a release.
#include <algorithm>
#include <string>
#include <vector>

typedef std::u16string ustring;

static int alive = 0;
static thread_local ustring lastError;

struct Native {
    Native() { ++alive; }
    virtual ~Native() { --alive; }
};

// Reference-counted objects, freed by ReleaseObject when the last reference goes.
struct GisIDisposable : Native { int refs = 1; };
struct GisStringElement : GisIDisposable { ustring text; };
struct GisDictionaryElement : GisIDisposable { ustring name, value; };
struct GisXmlAttribute : GisIDisposable { ustring values[8]; };
struct GisIStreamReader : GisIDisposable { int type = 0; };

extern "C" void ReleaseObject(GisIDisposable* obj)
{
    if (--obj->refs == 0)
        delete obj;
}

// One ordered collection serves as GisStringCollection, GisDictionary and GisXmlAttributeCollection.
// It keeps a reference to each element it holds.
struct GisCollection : GisIDisposable {
    std::vector<GisIDisposable*> items;
    ~GisCollection() { clear(); }
    void clear()
    {
        for (GisIDisposable* item : items)
            ReleaseObject(item);
        items.clear();
    }
};

// SAX handlers are plain objects, freed by delete. The base's events do nothing.
struct GisXmlSaxHandler : Native {
    virtual GisXmlSaxHandler* XmlStartDocument(GisIDisposable*) { return nullptr; }
    virtual void XmlEndDocument(GisIDisposable*) {}
    virtual GisXmlSaxHandler* XmlStartElement(GisIDisposable*, const char16_t*, const char16_t*, const char16_t*, GisCollection*) { return nullptr; }
    virtual bool XmlEndElement(GisIDisposable*, const char16_t*, const char16_t*, const char16_t*) { return false; }
    virtual void XmlCharacters(GisIDisposable*, const char16_t*) {}
};

// True when index lies outside [0, limit); the message is kept for LastError.
static bool outOfRange(int index, size_t limit)
{
    if (index >= 0 && (size_t) index < limit)
        return false;
    std::string message = "Index " + std::to_string(index) + " is out of range [0, " + std::to_string(limit) + ").";
    lastError.assign(message.begin(), message.end());
    return true;
}

extern "C" {

void GisDelete(GisXmlSaxHandler* handler) { delete handler; }

const char16_t* LastError() { return lastError.c_str(); }

int CollectionCount(GisCollection* collection) { return (int) collection->items.size(); }

GisIDisposable* CollectionItem(GisCollection* collection, int index)
{
    return outOfRange(index, collection->items.size()) ? nullptr : collection->items[index];
}

bool CollectionSetItem(GisCollection* collection, int index, GisIDisposable* element)
{
    if (outOfRange(index, collection->items.size()))
        return false;
    ++element->refs;
    ReleaseObject(collection->items[index]);
    collection->items[index] = element;
    return true;
}

bool CollectionInsert(GisCollection* collection, int index, GisIDisposable* element)
{
    if (outOfRange(index, collection->items.size() + 1))
        return false;
    ++element->refs;
    collection->items.insert(collection->items.begin() + index, element);
    return true;
}

int CollectionIndexOf(GisCollection* collection, GisIDisposable* element)
{
    auto found = std::find(collection->items.begin(), collection->items.end(), element);
    return found == collection->items.end() ? -1 : (int) (found - collection->items.begin());
}

bool CollectionRemoveAt(GisCollection* collection, int index)
{
    if (outOfRange(index, collection->items.size()))
        return false;
    ReleaseObject(collection->items[index]);
    collection->items.erase(collection->items.begin() + index);
    return true;
}

int CollectionAdd(GisCollection* collection, GisIDisposable* element)
{
    CollectionInsert(collection, (int) collection->items.size(), element);
    return (int) collection->items.size() - 1;
}

void CollectionRemove(GisCollection* collection, GisIDisposable* element)
{
    int index = CollectionIndexOf(collection, element);
    if (index >= 0)
        CollectionRemoveAt(collection, index);
}

void CollectionClear(GisCollection* collection) { collection->clear(); }

GisXmlAttribute* CreateXmlAttribute(const char16_t* name, const char16_t* value, const char16_t* localName, const char16_t* attributeURI,
                                    const char16_t* prefix, const char16_t* valueURI, const char16_t* localValue, const char16_t* valuePrefix)
{
    GisXmlAttribute* attribute = new GisXmlAttribute;
    const char16_t* values[8] = { name, value, localName, attributeURI, prefix, valueURI, localValue, valuePrefix };
    std::copy(values, values + 8, attribute->values);
    return attribute;
}

int StreamReaderType(GisIStreamReader* reader) { return reader->type; }

GisXmlSaxHandler* SaxStartDocument(GisXmlSaxHandler* handler, GisIDisposable* context) { return handler->XmlStartDocument(context); }

void SaxEndDocument(GisXmlSaxHandler* handler, GisIDisposable* context) { handler->XmlEndDocument(context); }

GisXmlSaxHandler* SaxStartElement(GisXmlSaxHandler* handler, GisIDisposable* context, const char16_t* resourceLocation,
                                  const char16_t* name, const char16_t* qualifiedName, GisCollection* attributes)
{
    return handler->XmlStartElement(context, resourceLocation, name, qualifiedName, attributes);
}

bool SaxEndElement(GisXmlSaxHandler* handler, GisIDisposable* context, const char16_t* resourceLocation,
                   const char16_t* name, const char16_t* qualifiedName)
{
    return handler->XmlEndElement(context, resourceLocation, name, qualifiedName);
}

void SaxCharacters(GisXmlSaxHandler* handler, GisIDisposable* context, const char16_t* characters)
{
    handler->XmlCharacters(context, characters);
}

}

// What the host program does before it calls the wrappers: create native objects, used by GisHost.cs.

// The host's own SAX handler logs each event with its arguments; its XmlStartElement answers itself
// and its XmlEndElement answers true.
struct HostSaxHandler : GisXmlSaxHandler {
    ustring log;
    GisXmlSaxHandler* XmlStartDocument(GisIDisposable*) override
    {
        log += u"StartDocument\n";
        return nullptr;
    }
    void XmlEndDocument(GisIDisposable*) override { log += u"EndDocument\n"; }
    GisXmlSaxHandler* XmlStartElement(GisIDisposable*, const char16_t* resourceLocation, const char16_t* name,
                                      const char16_t* qualifiedName, GisCollection* attributes) override
    {
        std::string count = std::to_string(attributes->items.size());
        log += u"StartElement " + ustring(resourceLocation) + u" " + name + u" " + qualifiedName + u" " + ustring(count.begin(), count.end()) + u"\n";
        return this;
    }
    bool XmlEndElement(GisIDisposable*, const char16_t* resourceLocation, const char16_t* name, const char16_t* qualifiedName) override
    {
        log += u"EndElement " + ustring(resourceLocation) + u" " + name + u" " + qualifiedName + u"\n";
        return true;
    }
    void XmlCharacters(GisIDisposable*, const char16_t* characters) override { log += u"Characters " + ustring(characters) + u"\n"; }
};

extern "C" {

int HostAliveCount() { return alive; }

GisIDisposable* HostCreateObject() { return new GisIDisposable; }

GisCollection* HostCreateCollection() { return new GisCollection; }

GisStringElement* HostCreateStringElement(const char16_t* text)
{
    GisStringElement* element = new GisStringElement;
    element->text = text;
    return element;
}

GisDictionaryElement* HostCreateDictionaryElement(const char16_t* name, const char16_t* value)
{
    GisDictionaryElement* element = new GisDictionaryElement;
    element->name = name;
    element->value = value;
    return element;
}

GisIStreamReader* HostCreateStreamReader(int type)
{
    GisIStreamReader* reader = new GisIStreamReader;
    reader->type = type;
    return reader;
}

GisXmlSaxHandler* HostCreateSaxHandler() { return new HostSaxHandler; }

const char16_t* HostSaxLog(HostSaxHandler* handler) { return handler->log.c_str(); }

}
