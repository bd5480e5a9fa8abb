using UnityEngine;

namespace Colorful
{
    /// <summary>
    /// Constrain a float parameter to a minimal value.
    /// </summary>
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// The custom minimal value.
        /// </summary>
        public readonly float Min;

        /// <summary>
        /// Any float parameter with this attribute will be clamped to the set minimal value in the inspector.
        /// </summary>
        /// <param name="min">The minimal value.</param>
        public MinAttribute(float min)
        {
            // Any float is accepted, negative or zero included, and nothing checks it against a
            // maximum.
            Min = min;
        }
    }
}
