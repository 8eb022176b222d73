// Stand-in written from the program's callers: MinigameEngine.Core.Messaging.MessageResult is used here but not held by this program.

namespace MinigameEngine.Core.Messaging
{
    public partial class MessageResult
    {
        public static dynamic BigWin { get; set; }
        public static dynamic DisplayMessages { get; set; }
        public static dynamic Finish { get; set; }
        public static dynamic FinishRound { get; set; }
        public static dynamic IdleState { get; set; }
        public static dynamic Level1Reveal { get; set; }
        public static dynamic Level1Static { get; set; }
        public static dynamic Level2Reveal { get; set; }
        public static dynamic PickValues { get; set; }
        public static dynamic Restore { get; set; }
        public static dynamic Select { get; set; }
        public static dynamic ShowButtonHighlights { get; set; }
        public static dynamic ShowIdleState { get; set; }
        public static dynamic ShowSelection { get; set; }
        public static dynamic Start { get; set; }
        public static dynamic TotalWinMessage { get; set; }
        public static dynamic Win { get; set; }
        public static dynamic WinFinish { get; set; }
    }
}
