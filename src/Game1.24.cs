using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MicroTale
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        private void ProcessPlayerMouseInput()
        {
        }
    }
}
