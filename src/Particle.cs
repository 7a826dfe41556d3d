/*
 * Holds one particle's state as public fields. It starts inactive at the origin, with zero
 * direction, zero life and a white color.
 */
using System;
using Microsoft.Xna.Framework;

namespace MicroTale
{
    class Particle
    {
        public Vector2 Position = new Vector2(0f, 0f);
        public Vector2 Direction = new Vector2(0f, 0f);
        public bool Active = false;
        public float Transparency = 0;
        public int Type = 0;
        public int Life = 0;
        public Color Color = Color.White;
        public float FadeSpeed = 0f;
    }
}
