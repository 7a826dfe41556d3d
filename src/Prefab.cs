/*
 * Holds four 300-entry integer arrays, the same length as Airship's layer arrays, plus cost and
 * power totals.
 */
namespace MicroTale
{
    class Prefab
    {
        public int[] Layer1 = new int[300];
        public int[] Layer2 = new int[300];
        public int[] Layer2Colors = new int[300];
        public int[] Layer3 = new int[300];

        public int Cost = 0;
        public int Power = 0;
    }
}
