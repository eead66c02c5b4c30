using Autodesk.Gis.Runtime;
using System;

#pragma warning disable 108
#pragma warning disable 1591
namespace Autodesk.Gis.Common {
    /// <summary>
    /// An enum of values for the type of geometry
    /// </summary>
    /// <remarks>Type of geometry</remarks>
    public enum GeometryType {
        /// <summary>
        /// Each value must equal the native constant named beside it, because values cross the
        /// interop boundary unchanged.
        /// </summary>
        GeometryType_MultiCurvePolygon      = 13,   // GisGeometryType_MultiCurvePolygon,
        GeometryType_MultiCurveString       = 12,   // GisGeometryType_MultiCurveString,
        GeometryType_CurvePolygon           = 11,   // GisGeometryType_CurvePolygon,
        GeometryType_CurveString            = 10,   // GisGeometryType_CurveString,
        /// <summary>
        /// Values 8 and 9 have no member here, so a native value outside this list casts to an
        /// unnamed enum value.
        /// </summary>
        GeometryType_MultiGeometry          = 7,    // GisGeometryType_MultiGeometry,
        GeometryType_MultiPolygon           = 6,    // GisGeometryType_MultiPolygon,
        GeometryType_MultiLineString        = 5,    // GisGeometryType_MultiLineString,
        GeometryType_MultiPoint             = 4,    // GisGeometryType_MultiPoint,
        GeometryType_Polygon                = 3,    // GisGeometryType_Polygon,
        GeometryType_LineString             = 2,    // GisGeometryType_LineString,
        GeometryType_Point                  = 1,    // GisGeometryType_Point,
        /// <summary>
        /// Zero is also the default of an uninitialized GeometryType field.
        /// </summary>
        GeometryType_None                   = 0,    // GisGeometryType_None,
    }
}
