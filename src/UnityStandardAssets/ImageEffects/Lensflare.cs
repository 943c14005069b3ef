/*
 * Declares two option enums: a three-member flare style and a two-level tweak mode.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined
    }

    public enum TweakMode34
    {
        Basic,
        Complex
    }
}
