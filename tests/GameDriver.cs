using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MicroTale.Tests
{
    /// <summary>
    /// Runs the real Game1 (under Xvfb) one frame at a time, Update then Draw as the game loop
    /// does, in a working folder of its own that starts with the shipped save-file defaults and
    /// goes when the driver does. The test sets the mouse and keys that the next frames read:
    /// MonoGame's Mouse.GetState asks SDL for the pointer through a delegate, which the driver
    /// points at the state the test set, and Keyboard.GetState reads a list of held keys that
    /// the driver fills.
    /// </summary>
    sealed class GameDriver : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly Game1 Game;
        public readonly string Folder;
        readonly GameTime Time = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));

        static int PointerX, PointerY, PointerButtons;

        static GameDriver()
        {
            // Sdl.Mouse.GetGlobalState(out x, out y) gives the buttons and the pointer on screen.
            Type sdlMouse = typeof(Game).Assembly.GetType("Sdl+Mouse");
            FieldInfo getGlobalState = sdlMouse.GetField("GetGlobalState");
            MethodInfo invoke = getGlobalState.FieldType.GetMethod("Invoke");
            ParameterExpression x = Expression.Parameter(typeof(int).MakeByRefType()), y = Expression.Parameter(typeof(int).MakeByRefType());
            Expression Read(string name) => Expression.Field(null, typeof(GameDriver).GetField(name, BindingFlags.NonPublic | BindingFlags.Static));
            var body = Expression.Block(Expression.Assign(x, Read(nameof(PointerX))), Expression.Assign(y, Read(nameof(PointerY))),
                Expression.Convert(Read(nameof(PointerButtons)), invoke.ReturnType));
            getGlobalState.SetValue(null, Expression.Lambda(getGlobalState.FieldType, body, x, y).Compile());
        }

        public GameDriver(string folder = null)
        {
            Folder = folder ?? NewFolder();
            Directory.SetCurrentDirectory(Folder);
            Game = new Game1();
            Game.RunOneFrame();
            Mouse(0, 0);
            Keys();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "microtale-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Content", "SavedData"));
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Content", "SavedData")))
                File.Copy(file, Path.Combine(folder, "Content", "SavedData", Path.GetFileName(file)));
            return folder;
        }

        public void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                typeof(Game).GetMethod("Update", Any).Invoke(Game, new object[] { Time });
                typeof(Game).GetMethod("Draw", Any).Invoke(Game, new object[] { Time });
            }
        }

        /// <summary>Sets the pointer, in window pixels, and the buttons held.</summary>
        public void Mouse(int x, int y, bool left = false, bool right = false)
        {
            PointerX = Game.Window.ClientBounds.X + x;
            PointerY = Game.Window.ClientBounds.Y + y;
            // SDL's button mask: 1 is the left button, 4 the right.
            PointerButtons = (left ? 1 : 0) | (right ? 4 : 0);
        }

        /// <summary>A fresh left (or right) click at x, y: a frame pressed, then a frame released.</summary>
        public void Click(int x, int y, bool right = false)
        {
            Mouse(x, y, !right, right);
            Frame();
            Mouse(x, y);
            Frame();
        }

        /// <summary>Sets the keys held from the next frame on.</summary>
        public void Keys(params Keys[] keys)
        {
            var held = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            held.Clear();
            held.AddRange(keys);
        }

        public void Press(Keys key)
        {
            Keys(key);
            Frame();
            Keys();
            Frame();
        }

        public T Get<T>(string name) => (T)typeof(Game1).GetField(name, Any).GetValue(Game);
        public void Set(string name, object value) => typeof(Game1).GetField(name, Any).SetValue(Game, value);
        public object Call(string name, params object[] args) => typeof(Game1).GetMethod(name, Any).Invoke(Game, args);

        /// <summary>Set when a later driver goes on in the same folder (a restart).</summary>
        public bool KeepFolder;

        public void Dispose()
        {
            Game.Dispose();
            if (!KeepFolder)
                Directory.Delete(Folder, true);
        }
    }
}
