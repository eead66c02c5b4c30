/*
 * Library-specific exception with the usual constructors; the protected serialization constructor
 * supports the Serializable attribute when instances are deserialized.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Autodesk.Gis.Common
{
  [Serializable]
  public class Exception : System.Exception
  {
    protected Exception(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    public Exception(string msg, System.Exception cause)
      : base(msg, cause)
    {
    }

    public Exception(string msg)
      : base(msg)
    {
    }

    public Exception()
    {
    }
  }
}
