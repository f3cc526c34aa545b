/*
 * Declares two enum values: BestPixelPerfectFit is zero, the default, and ScaleToFit is one.
 */
namespace BrasaLia.PixelCamera2D
{
    public enum PixelCamera2DBehaviour
    {
        BestPixelPerfectFit,

        ScaleToFit
    }
}
