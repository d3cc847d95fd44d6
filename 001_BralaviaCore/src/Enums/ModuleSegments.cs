/*
 * Bit flags selecting dependency sets; Base | UISite equals 9.
 */
using System;

namespace Bralavia.Core.Enums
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
