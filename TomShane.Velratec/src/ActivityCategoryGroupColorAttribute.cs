/*
 * Attribute carrying a read-only Color, given either directly or as red, green and blue
 * components.
 */
using System;
using System.Drawing;

namespace TomShane.Velratec
{
    class ActivityCategoryGroupColorAttribute : Attribute
    {
        Color color;

        public Color Color { get { return color; } }

        public ActivityCategoryGroupColorAttribute(Color color)
        {
            this.color = color;
        }

        /// <summary>
        /// Color.FromArgb with three arguments gives full opacity and throws ArgumentException if a
        /// component lies outside 0 to 255.
        /// </summary>
        public ActivityCategoryGroupColorAttribute(int red, int green, int blue)
        {
            this.color = Color.FromArgb(red, green, blue);
        }
    }
}
