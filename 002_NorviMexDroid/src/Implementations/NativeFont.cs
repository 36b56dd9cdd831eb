/*
 * Converts a size in dp to pixels using the screen's display metrics.
 */
using Android.App;
using Android.Util;
using NorviMex.Helpers;

namespace NorviMex.Droid.Implementations
{
    public class NativeFont : INativeFont
    {
        public float GetNativeSize(float size)
        {
            var metrics = Application.Context.Resources.DisplayMetrics;
            var dp = ComplexUnitType.Dip;
            // The result is size multiplied by the density, so 10 at density 2.0 gives 20.
            return TypedValue.ApplyDimension(dp, size, metrics);
        }
    }
}
