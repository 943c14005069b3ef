/*
 * Three-way HDR bloom switch; Auto is first, so it is the zero default.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off
    }
}
