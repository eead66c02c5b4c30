/*
 * Presents a native attribute collection as a non-generic IList whose data members forward to
 * NativeMethods calls on the handle from GetImpObj, so the items live on the native side and no
 * managed copy is kept. The object-typed IList members cast their argument and call the typed
 * members. Enumerator walks indices through the indexer. Dispose releases the native collection
 * only when AutoDelete is set.
 */
using Autodesk.Gis.Runtime;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Autodesk.Gis.Common.Xml {
    /// <summary>
    /// Provides an enumerator for a read-only collection of XmlAttribute
    /// </summary>
    public sealed partial class XmlAttributeCollection :
        Autodesk.Gis.Runtime.Disposable,
        System.Collections.IList
    {
        internal unsafe GisXmlAttributeCollection* GetImpObj() { return (GisXmlAttributeCollection*) UnmanagedObject.ToPointer(); }

        //
        // Class Enumerator
        //
        partial class Enumerator :
            System.Collections.IEnumerator
        {
            /// <summary>
            /// The collection being walked and the current position; -1 means before the first
            /// element.
            /// </summary>
            XmlAttributeCollection m_pCol;
            int m_nIdx;

            /// <summary>
            /// Starting at -1 makes the first MoveNext land on index 0.
            /// </summary>
            public Enumerator(XmlAttributeCollection elements)
            {
                m_pCol = elements;
                m_nIdx = -1;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // Count is read from native code on every step, so items added or removed mid-walk
                // change where the walk stops.
                ++m_nIdx;
                return (m_nIdx < m_pCol.Count);
            }

            public virtual void Reset()
            {
                m_nIdx = -1;
            }

            /// <summary>
            /// Reads through the indexer, so at index -1 or past the end the indexer's Check
            /// throws.
            /// </summary>
            public virtual object Current {
                get { return m_pCol[m_nIdx]; }
            }
        }

        /// <summary>
        /// index must be below array.Length even when Count is 0, so an empty array always gets
        /// ArgumentException. SetValue throws InvalidCastException if the element type cannot hold
        /// an XmlAttribute.
        /// </summary>
        void System.Collections.ICollection.CopyTo(System.Array array, int index)
        {
            if ( null == array)
               throw new ArgumentNullException ();

            if ( index < 0 )
                throw new ArgumentOutOfRangeException ();

            if ( 1 == array.Rank &&
                 index < array.Length &&
                 index + Count <= array.Length )
            {
                for ( int  i = 0; i < Count; i++)
                    array.SetValue(this[i], i + index);
            }
            else
               throw new ArgumentException ();
        }

        /// <summary>
        /// No synchronization object is offered; callers that lock need their own object.
        /// </summary>
        object System.Collections.ICollection.SyncRoot {
            get { return null; }
        }
        bool System.Collections.ICollection.IsSynchronized {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        /// <summary>
        /// Both flags are false because Add, Insert and Remove change the native list.
        /// </summary>
        bool System.Collections.IList.IsFixedSize {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        bool System.Collections.IList.IsReadOnly {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        /// <summary>
        /// A value of another type fails the cast with InvalidCastException; null passes the cast
        /// and then fails when its GetImpObj is called.
        /// </summary>
        object System.Collections.IList.this[int index] {
            get { return this[index]; }
            set { this[index] = (Autodesk.Gis.Common.Xml.XmlAttribute) value; }
        }

        int System.Collections.IList.Add(object value) { return Add((XmlAttribute) value); }

        [return: MarshalAs(UnmanagedType.U1)]
        bool System.Collections.IList.Contains(object value) { return Contains((XmlAttribute) value); }

        int System.Collections.IList.IndexOf(object value) { return IndexOf((XmlAttribute) value); }

        void System.Collections.IList.Insert(int index, object value) { Insert(index, (XmlAttribute) value); }

        void System.Collections.IList.Remove(object value) { Remove((XmlAttribute) value); }

        public XmlAttributeCollection( IntPtr unmanaged, bool autoDelete ) : base(unmanaged, autoDelete) { }

        /// <summary>
        /// Each read crosses into native code, so loops that test Count every iteration pay that
        /// call per step.
        /// </summary>
        public unsafe int Count {
            get { return NativeMethods.CollectionCount(GetImpObj()); }
        }

        /// <summary>
        /// The returned wrapper does not own the attribute; a bad index throws
        /// Autodesk.Gis.Common.Exception with the native message.
        /// </summary>
        public unsafe XmlAttribute this[int index] {
            get {
                // A zero pointer means the native lookup failed, which Check turns into an
                // exception.
                IntPtr item = NativeMethods.CollectionItem(GetImpObj(), index);
                NativeMethods.Check(item != IntPtr.Zero);
                return ObjectFactory.CreateXmlAttribute(item, false);
            }
            set { NativeMethods.Check(NativeMethods.CollectionSetItem(GetImpObj(), index, value.GetImpObj())); }
        }

        /// <summary>
        /// Unlike Insert and RemoveAt, the native result is returned as is rather than passed to
        /// Check.
        /// </summary>
        public unsafe int Add(XmlAttribute value) { return NativeMethods.CollectionAdd(GetImpObj(), value.GetImpObj()); }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Contains(XmlAttribute value) { return IndexOf(value) >= 0; }

        /// <summary>
        /// Looks up the same native attribute, not an equal one; -1 when it is not held.
        /// </summary>
        public unsafe int IndexOf(XmlAttribute value) { return NativeMethods.CollectionIndexOf(GetImpObj(), value.GetImpObj()); }

        public unsafe void Insert(int index, XmlAttribute value) { NativeMethods.Check(NativeMethods.CollectionInsert(GetImpObj(), index, value.GetImpObj())); }

        /// <summary>
        /// Remove and Clear pass no result to Check, so they do not throw on a native failure the
        /// way RemoveAt and Insert do.
        /// </summary>
        public unsafe void Remove(XmlAttribute value) { NativeMethods.CollectionRemove(GetImpObj(), value.GetImpObj()); }

        public unsafe void RemoveAt(int index) { NativeMethods.Check(NativeMethods.CollectionRemoveAt(GetImpObj(), index)); }

        public unsafe void Clear() { NativeMethods.CollectionClear(GetImpObj()); }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// index is the starting index in array; e.g. Count 3, index 2 needs Length at least 5.
        /// </summary>
        public void CopyTo(XmlAttribute[] array, int index)
        {
            if ( null == array)
               throw new ArgumentNullException ();

            if ( index < 0 )
                throw new ArgumentOutOfRangeException ();

            if ( 1 == array.Rank &&
                 index < array.Length &&
                 Count + index <= array.Length )
            {
                // Each slot gets a wrapper from the indexer that does not own its attribute. For
                // example, Count 2 and index 1 need Length at least 3.
                for ( int  i = 0; i < Count; i++)
                    array[i + index] = this[i];
            }
            else
               throw new ArgumentException ();
        }

        /// <summary>
        /// Suppresses the pending finalizer, then runs finalization directly, so it happens once
        /// and right now.
        /// </summary>
        public void ReleaseHandle() { GC.SuppressFinalize(this); Finalize(); }

        /// <summary>
        /// Releases the native collection if this wrapper owns it (AutoDelete), then Detach clears the
        /// handle, so a repeat call returns early.
        /// </summary>
        protected override unsafe void Dispose(bool disposing)
        {
            if ( Disposed )
                return;
            // The disposing argument is not read, so the finalizer path and the Dispose path
            // release the same way.
            if ( AutoDelete )
                NativeMethods.ReleaseObject((GisIDisposable*) GetImpObj());
            Detach();
        }
    }
}
