/*
 * Wraps a single native object pointer and tracks whether the wrapper owns it, keeping that flag
 * in step with the object's finalizer registration. Attach and Detach are the only paths that
 * change the pointer and the flag, and the constructors and the AutoDelete setter go through them.
 * Subclasses override Dispose(bool) to release the native object and then call Detach, so a zero
 * pointer marks the wrapper as released or never attached.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Autodesk.Gis.Runtime
{
  public abstract class Disposable : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// Native pointer; IntPtr.Zero means detached, which Disposed reports as true.
    /// </summary>
    private IntPtr m_imp;
    /// <summary>
    /// True only while the wrapper owns the pointer and stays registered for finalization.
    /// </summary>
    private bool m_bAutoDelete;

    public IntPtr UnmanagedObject
    {
      get
      {
        // Keeps the wrapper reachable until the field has been read, so the finalizer cannot run
        // in the middle of the read.
        GC.KeepAlive(this);
        return this.m_imp;
      }
    }

    public bool Disposed
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        GC.KeepAlive(this);
        return this.m_imp == IntPtr.Zero;
      }
    }

    public bool AutoDelete
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return this.m_bAutoDelete;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        if (this.m_bAutoDelete == value)
          return;
        // Detach clears the pointer, so it is saved first and reattached with the new flag; Attach
        // then adjusts the finalizer registration.
        IntPtr unmanagedPointer = this.m_imp;
        this.Detach();
        this.Attach(unmanagedPointer, value);
        GC.KeepAlive(this);
      }
    }

    protected Disposable(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
    {
      if (unmanagedPointer != IntPtr.Zero)
      {
        // Set first because a new object is already registered for finalization; Attach then
        // suppresses that registration when autoDelete is false.
        this.m_bAutoDelete = true;
        this.Attach(unmanagedPointer, autoDelete);
      }
    }

    protected Disposable()
    {
      this.m_bAutoDelete = true;
      this.Detach();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    /// <summary>
    /// The finalizer path, callable: releases the native object now through Dispose(false).
    /// </summary>
    protected void Finalize()
    {
      this.Dispose(false);
    }

    public virtual void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    public void Detach()
    {
      this.m_imp = IntPtr.Zero;
      if (this.m_bAutoDelete)
        GC.SuppressFinalize(this);
      this.m_bAutoDelete = false;
      GC.KeepAlive(this);
    }

    public void Attach(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
    {
      // Throws InvalidOperationException for a zero pointer or when any pointer is already
      // attached, even the same one, so Detach must come first.
      if (unmanagedPointer != IntPtr.Zero && this.m_imp != unmanagedPointer && this.m_imp == IntPtr.Zero)
      {
        this.m_imp = unmanagedPointer;
        if (this.m_bAutoDelete && !autoDelete)
          GC.SuppressFinalize(this);
        else if (!this.m_bAutoDelete && autoDelete)
          GC.ReRegisterForFinalize(this);
        this.m_bAutoDelete = autoDelete;
        GC.KeepAlive(this);
      }
      else
        throw new InvalidOperationException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object obj)
    {
      if (!(obj is Disposable other))
        return false;
      GC.KeepAlive(this);
      // Compares native pointers, so two wrappers around the same native object are equal, and so
      // are two detached ones.
      return this.m_imp == other.m_imp;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(Disposable leftObject, Disposable rightObject)
    {
      return !(leftObject == rightObject);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator ==(Disposable leftObject, Disposable rightObject)
    {
      // The cast to object keeps the null test from recursing into this operator.
      if ((object) leftObject == null)
        return (object) rightObject == null;
      return leftObject.Equals(rightObject);
    }

    public override int GetHashCode()
    {
      GC.KeepAlive(this);
      return this.m_imp.GetHashCode();
    }

    internal unsafe GisIDisposable* GetImpObj()
    {
      return (GisIDisposable*) this.m_imp.ToPointer();
    }
  }
}
