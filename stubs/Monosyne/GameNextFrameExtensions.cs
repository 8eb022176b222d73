// Stand-in for the Monosyne engine's next-frame call (Game.ExecuteOnNextFrame): the work runs on the game thread when the
// next frame starts.
using System;

namespace Monosyne
{
    public static class GameNextFrameExtensions
    {
        public static void ExecuteOnNextFrame(this Game game, Action work) => game.NextFrameActionPass.Enqueue(work);
    }
}
