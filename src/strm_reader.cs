using Autodesk.Gis.Runtime;
using System;

namespace Autodesk.Gis.Common {
    /// <summary>
    /// An enum of values defining the types of stream readers
    /// </summary>
    public enum StreamReaderType {
        /// <summary>
        /// Values must match the native constants named beside them; Byte is 0 and so is the
        /// default.
        /// </summary>
        StreamReaderType_Char = 1,  // GisStreamReaderType_Char
        StreamReaderType_Byte = 0,  // GisStreamReaderType_Byte
    }

    /// <summary>
    /// Interface for a stream
    /// </summary>
    public interface IStreamReader : System.IDisposable
    {
        /// <summary>
        /// Tells callers which concrete reader they hold without a type test.
        /// </summary>
        StreamReaderType Type { get; }
    }
}
