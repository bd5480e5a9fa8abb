using UnityEngine;

namespace Colorful
{
    /// <summary>
    /// Misc tools.
    /// </summary>
    public static class CLib
    {
        /// <summary>
        /// PI / 2
        /// </summary>
        public const float PI_2 = Mathf.PI / 2f;

        /// <summary>
        /// PI * 2f
        /// </summary>
        public const float PI2 = Mathf.PI * 2f;

        /// <summary>
        /// Returns the fractional part of f.
        /// </summary>
        /// <param name="f">The float</param>
        public static float Frac(float f)
        {
            // Counts up from the lower integer, so negative inputs give Frac(-1.25) = -1.25 - (-2)
            // = 0.75, not 0.25.
            return f - Mathf.Floor(f);
        }

        /// <summary>
        /// Returns whether or not we're currently using linear color space.
        /// </summary>
        /// <returns>True if linear, false if not.</returns>
        public static bool IsLinearColorSpace()
        {
            return QualitySettings.activeColorSpace == ColorSpace.Linear;
        }

        /// <summary>
        /// Checks whether two floats are approximately equal,
        /// and returns true if they are within range of each other.
        /// </summary>
        /// <param name="source">The original float</param>
        /// <param name="about">The about float</param>
        /// <param name="range">The range limit</param>
        /// <returns>Whether the float was within range.</returns>
        public static bool Approximately(float source, float about, float range = 0.0001f)
        {
            // The comparison is strict, so a difference exactly equal to range fails. For example,
            // 1 and 1.00005 pass with the default 0.0001.
            return Mathf.Abs(source - about) < range;
        }
    }
}
