/*
 * Sealed, memberless class; its private constructor prevents any instance from being created.
 */
using System.Security.Permissions;

using stl = System.Collections.Generic;

#pragma warning disable 108
#pragma warning disable 1591

namespace Autodesk.Gis.Common.Gml212 {
    public sealed class Schema
    {
        private Schema() { }
    }
}
