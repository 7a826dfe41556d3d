/*
 * Holds a box as public fields: position, dimensions, a color that defaults to white, and flags
 * that all start false.
 */
using Microsoft.Xna.Framework;

namespace MicroTale
{
    class MenuBox
    {
        /// <summary>
        /// These two have no initializer, so both vectors start at zero.
        /// </summary>
        public Vector2 Position;
        public Vector2 Dimensions;
        public bool Active = false;
        public Color BoxColor = Color.White;
        public bool Hovered = false;
        public bool Grabbed = false;
        public int ArtNumber = 0;
        public int MenuReference = 0;
    }
}
