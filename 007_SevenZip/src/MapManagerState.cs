/*
 * Flags enum in which OnScreen (3) equals OnShowUp | OnHide combined.
 */
using System;

[Flags]
public enum MapManagerState
{
    NONE        = 0,

    OnShowUp    = 1,
    OnHide      = 2,

    OnScreen    = 3,
    OffScreen   = 4
}
