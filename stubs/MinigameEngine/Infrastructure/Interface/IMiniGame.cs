// Stand-in written from the program's callers: MinigameEngine.Infrastructure.Interface.IMiniGame is used here but not held by this program.

namespace MinigameEngine.Infrastructure.Interface
{
    public partial interface IMiniGame
    {
        dynamic CurrentRound { get; set; }
        int CurrentRoundIndex { get; set; }
        void Dispose();
        dynamic LastRoundIndex { get; set; }
        void LoadRound(global::MinigameEngine.Core.Messaging.INextRoundMessage initMessage);
        event global::System.Action<object, global::BRITEVEX.GameNRE.Model.IGameMessage> OnGameEnded;
        event global::System.Action<object, global::System.EventArgs> OnRoundLoaded;
        event global::System.Action<object, global::MinigameEngine.Core.Messaging.RoundReadyEventArgs> OnRoundReady;
        event global::System.Action<object, global::MinigameEngine.Core.Messaging.SelectionEventArgs> OnUserSelection;
        void ProceedMessage(dynamic m, bool arg1);
        void Start(global::MinigameEngine.Core.Messaging.INextRoundMessage startMessage, global::System.Collections.Generic.List<global::MinigameEngine.Core.Messaging.IMessageCore> restoreMessages);
        void Stop();
    }
}
