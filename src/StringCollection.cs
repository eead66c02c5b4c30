/*
 * Presents a native string collection as a mutable IList of StringElement. Every member forwards
 * to a NativeMethods call on the wrapped pointer, and nothing is cached on the managed side. Where
 * the native call reports failure, Check raises an exception. The indexer returns a new non-owning
 * element wrapper on each read, and the enumerator and both CopyTo methods read items through it
 * by index. When the wrapper owns the native collection, Dispose releases it.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Gis.Runtime;

namespace Autodesk.Gis.Common
{
  public sealed partial class StringCollection : Disposable, IList, ICollection, IEnumerable
  {
    internal unsafe GisStringCollection* GetImpObj()
    {
      return (GisStringCollection*) this.UnmanagedObject.ToPointer();
    }

    /// <summary>
    /// Copies through the typed indexer, asking the native side for Count on each loop pass.
    /// </summary>
    void ICollection.CopyTo(Array array, int index)
    {
      if (array == null)
        throw new ArgumentNullException();
      if (index < 0)
        throw new ArgumentOutOfRangeException();
      // Since index must be below array.Length, a zero-length destination throws ArgumentException
      // even when Count is 0.
      if (array.Rank != 1 || index >= array.Length || index + this.Count > array.Length)
        throw new ArgumentException();
      for (int i = 0; i < this.Count; ++i)
        array.SetValue(this[i], i + index);
    }

    object ICollection.SyncRoot
    {
      get
      {
        // Null, so there is no object to lock on for this collection.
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
      // A value of another type throws InvalidCastException; a null value passes the cast and then
      // fails on GetImpObj with NullReferenceException.
      return this.Add((StringElement) value);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool IList.Contains(object value)
    {
      return this.Contains((StringElement) value);
    }

    int IList.IndexOf(object value)
    {
      return this.IndexOf((StringElement) value);
    }

    void IList.Insert(int index, object value)
    {
      this.Insert(index, (StringElement) value);
    }

    void IList.Remove(object value)
    {
      this.Remove((StringElement) value);
    }

    object IList.this[int index]
    {
      get
      {
        return this[index];
      }
      set
      {
        this[index] = (StringElement) value;
      }
    }

    public StringCollection(IntPtr unmanaged, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanaged, autoDelete)
    {
    }

    public unsafe int Count
    {
      get
      {
        // Read from the native collection every time, never cached.
        return NativeMethods.CollectionCount(this.GetImpObj());
      }
    }

    /// <summary>
    /// The returned wrapper does not own the element. A bad index throws
    /// Autodesk.Gis.Common.Exception with the native message.
    /// </summary>
    public unsafe StringElement this[int index]
    {
      get
      {
        // On a zero result, Check throws before the factory would map the pointer to null.
        IntPtr item = NativeMethods.CollectionItem(this.GetImpObj(), index);
        NativeMethods.Check(item != IntPtr.Zero);
        // The false flag means disposing the returned element never frees the string still held by
        // the collection.
        return ObjectFactory.CreateStringElement(item, false);
      }
      set
      {
        // The native set result goes through Check, so a failed set throws.
        NativeMethods.Check(NativeMethods.CollectionSetItem(this.GetImpObj(), index, value.GetImpObj()));
      }
    }

    public unsafe int Add(StringElement value)
    {
      // The native result is returned as it is, without Check.
      return NativeMethods.CollectionAdd(this.GetImpObj(), value.GetImpObj());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Contains(StringElement value)
    {
      // Depends on IndexOf returning a negative value for an element that is not held.
      return this.IndexOf(value) >= 0;
    }

    /// <summary>
    /// Looks up the same native element, not an equal one; -1 when it is not held.
    /// </summary>
    public unsafe int IndexOf(StringElement value)
    {
      return NativeMethods.CollectionIndexOf(this.GetImpObj(), value.GetImpObj());
    }

    public unsafe void Insert(int index, StringElement value)
    {
      NativeMethods.Check(NativeMethods.CollectionInsert(this.GetImpObj(), index, value.GetImpObj()));
    }

    public unsafe void Remove(StringElement value)
    {
      // The native result is not checked here, unlike RemoveAt.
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
    /// index is the start offset in the destination. For example, Count 2 and index 1
    /// fill slots 1 and 2.
    /// </summary>
    public void CopyTo(StringElement[] array, int index)
    {
      if (array == null)
        throw new ArgumentNullException();
      if (index < 0)
        throw new ArgumentOutOfRangeException();
      // For example, Count 3 with index 2 needs an array length of at least 5.
      if (array.Rank != 1 || index >= array.Length || this.Count + index > array.Length)
        throw new ArgumentException();
      for (int i = 0; i < this.Count; ++i)
        array[i + index] = this[i];
    }

    /// <summary>
    /// The native collection, if owned (AutoDelete), is released first, then Detach clears the
    /// handle. Repeat calls see Disposed and return early.
    /// </summary>
    protected sealed override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (this.Disposed)
        return;
      // Only an owning wrapper frees the native collection; a borrowed one is just detached.
      if (this.AutoDelete)
        NativeMethods.ReleaseObject((GisIDisposable*) this.GetImpObj());
      // Clearing the pointer makes Disposed true, so a later Dispose or the finalizer does
      // nothing.
      this.Detach();
    }

    private partial class Enumerator : IEnumerator
    {
      /// <summary>
      /// The collection being walked; every step reads it live.
      /// </summary>
      private StringCollection m_pCol;
      private int m_nIdx;

      public Enumerator(StringCollection elements)
      {
        this.m_pCol = elements;
        // -1 sits one before the first item, so the first MoveNext moves to index 0.
        this.m_nIdx = -1;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public virtual bool MoveNext()
      {
        ++this.m_nIdx;
        // Count is queried on every step, so changes made during the walk move its end.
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
          // Reading before the first MoveNext or past the end passes an invalid index, and the
          // indexer's Check throws.
          return this.m_pCol[this.m_nIdx];
        }
      }
    }
  }
}
