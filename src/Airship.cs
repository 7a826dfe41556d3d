/*
 * Holds an airship's state as public fields with no behavior of its own. It has six same-length
 * 300-entry integer arrays and a 300-entry bool array, plus scalar totals, flags, position and
 * speed values that other code reads and writes directly.
 */
namespace MicroTale
{
    class Airship
    {
        public int[] Layer1 = new int[300];
        public int[] Layer2 = new int[300];
        public int[] Layer2Colors = new int[300];

        public int[] Layer1Life = new int[300];
        public int[] Layer2Life = new int[300];
        public int[] Layer3Life = new int[300];

        public int[] Layer3 = new int[300];

        public bool[] TileActive = new bool[300];

        /// <summary>
        /// Starts at 100, while every other numeric field starts at zero.
        /// </summary>
        public int AirshipGunTimer = 100;

        public int Cost = 0;
        public int Power = 0;

        public bool Sub = false;

        public bool Wheeled = false;

        public int Weight = 0;
        public int Lift = 0;
        public int Gas = 0;

        public float X = 0;
        public float Y = 0;
        public float VerticalSpeed = 0;
        public float HorizontalSpeed = 0;
        public bool Active = false;
        public float XObjectPosition = 0;
        public float YObjectPosition = 0;
    }
}
