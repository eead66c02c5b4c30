/*
 * Presents a native dictionary as a mutable IList of DictionaryElement. Every member forwards to a
 * NativeMethods call on the wrapped pointer, and the collection keeps no managed copy of the data.
 * Results are checked with NativeMethods.Check where the native call reports failure. The indexer
 * returns a new non-owning wrapper on each read, and the enumerator and both CopyTo methods read
 * items through it by index.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Runtime;

namespace Autodesk.Gis.Common
{
  public sealed partial class DictionaryElementCollection : Disposable, IList, ICollection, IEnumerable
  {
    internal unsafe GisDictionary* GetImpObj()
    {
      return (GisDictionary*) this.UnmanagedObject.ToPointer();
    }

    /// <summary>
    /// The untyped copy reads through the typed indexer. Count is queried again on each loop pass,
    /// and each query is a native call.
    /// </summary>
    void ICollection.CopyTo(Array array, int index)
    {
      if (array == null)
        throw new ArgumentNullException();
      if (index < 0)
        throw new ArgumentOutOfRangeException();
      // Because index must be below array.Length, copying into a zero-length array throws even
      // when the collection is empty.
      if (array.Rank != 1 || index >= array.Length || index + this.Count > array.Length)
        throw new ArgumentException();
      for (int i = 0; i < this.Count; ++i)
        array.SetValue(this[i], i + index);
    }

    object ICollection.SyncRoot
    {
      get
      {
        // Returns null, so callers have no object to lock on for this collection.
        return null;
      }
    }

    bool ICollection.IsSynchronized
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return false;
      }
    }

    bool IList.IsFixedSize
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return false;
      }
    }

    bool IList.IsReadOnly
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return false;
      }
    }

    int IList.Add(object value)
    {
      // The cast throws InvalidCastException for any other type; a null value passes the cast and
      // then fails on GetImpObj with NullReferenceException.
      return this.Add((DictionaryElement) value);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool IList.Contains(object value)
    {
      return this.Contains((DictionaryElement) value);
    }

    int IList.IndexOf(object value)
    {
      return this.IndexOf((DictionaryElement) value);
    }

    void IList.Insert(int index, object value)
    {
      this.Insert(index, (DictionaryElement) value);
    }

    void IList.Remove(object value)
    {
      this.Remove((DictionaryElement) value);
    }

    object IList.this[int index]
    {
      get
      {
        return this[index];
      }
      set
      {
        this[index] = (DictionaryElement) value;
      }
    }

    public DictionaryElementCollection(IntPtr unmanaged, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanaged, autoDelete)
    {
    }

    public unsafe int Count
    {
      get
      {
        // Not cached: every read asks the native dictionary, so the result reflects changes made
        // through any other wrapper.
        return NativeMethods.CollectionCount(this.GetImpObj());
      }
    }

    /// <summary>
    /// The returned wrapper does not own the element. A bad index throws
    /// Autodesk.Gis.Common.Exception with the native message.
    /// </summary>
    public unsafe DictionaryElement this[int index]
    {
      get
      {
        // A zero result means the lookup failed, and Check turns that into an exception before the
        // factory would otherwise return null.
        IntPtr item = NativeMethods.CollectionItem(this.GetImpObj(), index);
        NativeMethods.Check(item != IntPtr.Zero);
        // Each read builds a fresh wrapper, but == still holds between two reads of one slot
        // because equality compares pointers.
        return ObjectFactory.CreateDictionaryElement(item, false);
      }
      set
      {
        NativeMethods.Check(NativeMethods.CollectionSetItem(this.GetImpObj(), index, value.GetImpObj()));
      }
    }

    public unsafe int Add(DictionaryElement value)
    {
      // Returns the native result unchecked.
      return NativeMethods.CollectionAdd(this.GetImpObj(), value.GetImpObj());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Contains(DictionaryElement value)
    {
      // Relies on IndexOf returning a negative value when the element is absent.
      return this.IndexOf(value) >= 0;
    }

    /// <summary>
    /// Looks up the same native element, not an equal one; -1 when it is not held.
    /// </summary>
    public unsafe int IndexOf(DictionaryElement value)
    {
      return NativeMethods.CollectionIndexOf(this.GetImpObj(), value.GetImpObj());
    }

    public unsafe void Insert(int index, DictionaryElement value)
    {
      NativeMethods.Check(NativeMethods.CollectionInsert(this.GetImpObj(), index, value.GetImpObj()));
    }

    public unsafe void Remove(DictionaryElement value)
    {
      // Unlike RemoveAt, the native result is not passed to Check.
      NativeMethods.CollectionRemove(this.GetImpObj(), value.GetImpObj());
    }

    public unsafe void RemoveAt(int index)
    {
      NativeMethods.Check(NativeMethods.CollectionRemoveAt(this.GetImpObj(), index));
    }

    public unsafe void Clear()
    {
      NativeMethods.CollectionClear(this.GetImpObj());
    }

    public IEnumerator GetEnumerator()
    {
      return new Enumerator(this);
    }

    /// <summary>
    /// index is the start offset in the destination. For example, Count 2 and index 3
    /// fill slots 3 and 4.
    /// </summary>
    public void CopyTo(DictionaryElement[] array, int index)
    {
      if (array == null)
        throw new ArgumentNullException();
      if (index < 0)
        throw new ArgumentOutOfRangeException();
      if (array.Rank != 1 || index >= array.Length || this.Count + index > array.Length)
        throw new ArgumentException();
      for (int i = 0; i < this.Count; ++i)
        array[i + index] = this[i];
    }

    private partial class Enumerator : IEnumerator
    {
      /// <summary>
      /// The collection being walked; items are read from it live.
      /// </summary>
      private DictionaryElementCollection m_pCol;
      /// <summary>
      /// Starts at -1, one before the first item, so the first MoveNext lands on index 0.
      /// </summary>
      private int m_nIdx;

      public Enumerator(DictionaryElementCollection elements)
      {
        this.m_pCol = elements;
        this.m_nIdx = -1;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public virtual bool MoveNext()
      {
        ++this.m_nIdx;
        // Re-reads Count on every step, so items added or removed during enumeration change where
        // the walk ends.
        return this.m_nIdx < this.m_pCol.Count;
      }

      public virtual void Reset()
      {
        this.m_nIdx = -1;
      }

      public virtual object Current
      {
        get
        {
          // Read before MoveNext, or after it returns false, gives an index with no item, and the
          // indexer's Check throws.
          return this.m_pCol[this.m_nIdx];
        }
      }
    }
  }
}
