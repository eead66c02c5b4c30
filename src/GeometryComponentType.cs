using System;
using System.Security.Permissions;

using stl = System.Collections.Generic;

using Autodesk.Gis.Runtime;

#pragma warning disable 108
#pragma warning disable 1591

namespace Autodesk.Gis.Common {
    //==============================================================
    //
    //  GeometryComponentType
    //
    //==============================================================
    /// <summary>
    /// An enum of values specifying the geometry storage object type.
    /// </summary>
    /// <remarks>Type of geometry component</remarks>
    public enum GeometryComponentType
    {
        /// <summary>
        /// Component values start at 129 and must match the native constants named beside them.
        /// </summary>
        GeometryComponentType_Ring                 = 132, // GisGeometryComponentType_Ring
        GeometryComponentType_LineStringSegment    = 131, // GisGeometryComponentType_LineStringSegment
        GeometryComponentType_CircularArcSegment   = 130, // GisGeometryComponentType_CircularArcSegment
        /// <summary>
        /// No member is zero, so a default GeometryComponentType holds an unnamed value.
        /// </summary>
        GeometryComponentType_LinearRing           = 129, // GisGeometryComponentType_LinearRing
    };
}
