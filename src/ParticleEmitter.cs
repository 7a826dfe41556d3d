/*
 * Holds one emitter's state as public fields, and starts inactive at the origin with zero
 * direction.
 */
using System;
using Microsoft.Xna.Framework;

namespace MicroTale
{
    class ParticleEmitter
    {
        public Vector2 Position = new Vector2(0f, 0f);
        public Vector2 Direction = new Vector2(0f, 0f);
        public bool Active = false;
        public float Variance = 0;
        public int Type = 0;
        public int Life = 0;
        public int Timer = 0;
        /// <summary>
        /// This is the only nonzero default here: ResetTime starts at 20 while Timer starts at 0.
        /// </summary>
        public int ResetTime = 20;
    }
}
