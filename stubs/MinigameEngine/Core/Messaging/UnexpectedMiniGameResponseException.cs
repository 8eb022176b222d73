// Stand-in written from the program's callers: MinigameEngine.Core.Messaging.UnexpectedMiniGameResponseException is used here but not held by this program.

namespace MinigameEngine.Core.Messaging
{
    public partial class UnexpectedMiniGameResponseException
    {
        public UnexpectedMiniGameResponseException() { }
        public UnexpectedMiniGameResponseException(int gameId, string arg1, global::BRITEVEX.GameNRE.Model.CommonResponse response) { }
    }
}
