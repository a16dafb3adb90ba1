/*
 * Banner position and size choices with fixed numeric values starting at 1; the tablet size is
 * marked obsolete.
 */
using System;

public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2

}

public enum IronSourceBannerSize
{
    BANNER = 1,
    LARGE_BANNER = 2,
    RECTANGLE_BANNER = 3,
    [Obsolete("Tablet banner will soon be deprecated. Instead use our newer Smart Banner feature ")]
    TABLET_BANNER = 4,
    SMART_BANNER = 5
}
