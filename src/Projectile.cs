/*
 * Holds one projectile's state as public fields. It has float position and direction components,
 * integer counters, and a color that defaults to white.
 */
using System;
using Microsoft.Xna.Framework;

namespace MicroTale
{
    class Projectile
    {
        public bool Active = false;
        public float X = 0;
        public float Y = 0;
        public int Life = 0;
        public int Type = 0;
        public float DirectionX = 0;
        public float DirectionY = 0;
        public int Strength = 0;
        public int ArtNumber = 0;
        public Color PColor = Color.White;
    }
}
