// Stand-in for the Monosyne engine's Guard: checks that engine calls come from the game thread.
using System;
using Core.Threading;

namespace Monosyne.Src.Utils
{
    public static class Guard
    {
        private static IThreadEnvironment _gameThread;

        public static void Initialize(IThreadEnvironment gameThread)
        {
            _gameThread = gameThread;
        }

        public static void IsGameThread()
        {
            if (_gameThread != null && !_gameThread.IsCurrentThread)
                throw new InvalidOperationException("Called outside the game thread.");
        }

        /// <summary>The threads a call may be bound to; Main is the engine's main (game) thread.</summary>
        public enum ThreadType
        {
            Main,
            /// <summary>The game thread, as Main.</summary>
            Game = Main,
            /// <summary>The main thread, as Main (132's wall keyboard and view model).</summary>
            MainThread = Main,
            /// <summary>The game's logic thread, as Main (107's character presenter).</summary>
            GameLogic = Main,
            /// <summary>Any thread: nothing is checked.</summary>
            AnyThread,
            /// <summary>A thread other than the game thread.</summary>
            Background,
            /// <summary>The game thread, as Main (041's mascot messages).</summary>
            GameThread = Main,
            /// <summary>As Main (125/Machines' preloader and jackpot wheel).</summary>
            MainOrUnityThread = Main,
            UI = Main,
            UiThread = Main,
            Gameplay = Main,
            MainUnitySingleThread = Main
        }

        /// <summary>The thread the caller runs on: the game thread (Main), or Background (any other, or no game thread set).</summary>
        public static ThreadType GetThreadType() =>
            _gameThread != null && _gameThread.IsCurrentThread ? ThreadType.Main : ThreadType.Background;

        public static void EnsureThread(ThreadType threadType)
        {
            if (threadType == ThreadType.Main)
                IsGameThread();
        }

        /// <summary>As EnsureThread, with the caller's note on what is checked.</summary>
        public static void EnsureThread(ThreadType threadType, string message)
        {
            EnsureThread(threadType);
        }
    }
}
