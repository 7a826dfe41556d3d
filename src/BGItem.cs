/*
 * Holds a background item as public fields: a position, an art number and a speed, all inactive by
 * default.
 */
using Microsoft.Xna.Framework;

namespace MicroTale
{
    class BGItem
    {
        public bool Active = false;
        public Vector2 Position = new Vector2(0,0);
        public int ArtNumber = 0;

        public int Speed = 0;
    }
}
