/*
 * Holds one character's state as public fields with starting values: position, looks, combat
 * stats, skills and material counts, plus a Monster flag; it has no logic of its own.
 */
using System;
using Microsoft.Xna.Framework;

namespace MicroTale
{
    class GamePlayer
    {
        public Vector2 Position = new Vector2(0, 0);
        /// <summary>
        /// Starts equal to Position, both at the origin.
        /// </summary>
        public Vector2 PreviousPosition = new Vector2(0, 0);
        public bool Created = false;
        public int Direction = 0;
        public int HairStyle = 0;
        public int CoreStyle = 0;
        public int ArmorStyle = 0;
        public int LegsStyle = 0;
        public int ShoesStyle = 0;
        /// <summary>
        /// The sequence 0, 1, 0, 2 repeats frame 0 every other step.
        /// </summary>
        public int[] FrameIndexes = new int[] { 0, 1, 0, 2 };
        public int AnimationTimer = 0;
        public float Speed = 2.0f;
        public float XSpeed = 0;
        public float YSpeed = 0;
        public int XBounds = 32;
        public int YBounds = 32;
        public float VerticalSpeed = 0;
        public Color HairColor = new Color(150, 150, 150);
        public Color ArmorColor = new Color(150, 150, 150);
        public Color ShoeColor = new Color(150, 150, 150);
        public Color LegColor = new Color(150, 150, 150);
        public string Name = "NEW";
        public bool Monster = false;
        public int Money = 0;

        /// <summary>
        /// Life and Teknika each start at their maximum values.
        /// </summary>
        public int Life = 20;
        public int MaxLife = 20;
        public int Teknika = 15;
        public int MaxTeknika = 15;

        public int Attack = 1;
        public string WeaponName = "Bare Hands";
        public int Defense = 1;
        public string DefenseName = "Plain Armor";

        public int Power = 0;

        public int RechargeTimer = 0;
        public int RechargeRate = 70;

        public float AttackedTimer = 0;

        public int Type = 0;

        public int Experience = 0;
        public int Level = 1;

        /// <summary>
        /// Eight flags, all false by default in C#.
        /// </summary>
        public bool[] TeknikaSkills = new bool[8];
        public int ArmedTeknika = 0;

        public bool Shielded = false;

        /// <summary>
        /// The material counts all start at zero.
        /// </summary>
        public int Coal = 0;
        public int Steel = 0;
        public int PureGel = 0;
        public int Morite = 0;
        public int Terracite = 0;
    }
}
