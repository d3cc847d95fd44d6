/*
 * Flag values are powers of two, so they combine: Base | UISite gives 9.
 */
using System;

namespace Bralavia.Core.Adapters.Enums
{
    [Flags]
    public enum ModuleSegments
    {
        Base = 1,
        WebApiSite = 2,
        WebApiMultisite = 4,
        UISite = 8,
        UIMultisite = 16,
        Others = 32
    }
}
