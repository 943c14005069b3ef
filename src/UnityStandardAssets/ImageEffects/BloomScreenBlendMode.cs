/*
 * Two blend choices for bloom output; Screen is the zero default.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen,
        Add
    }
}
