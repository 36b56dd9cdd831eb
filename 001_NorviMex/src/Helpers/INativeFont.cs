/*
 * Contract for converting a size value into a platform-native size.
 */
namespace NorviMex.Helpers
{
    public interface INativeFont
    {
        float GetNativeSize(float size);
    }
}
