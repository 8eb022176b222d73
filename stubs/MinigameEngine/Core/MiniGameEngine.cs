// Stand-in written from the program's callers: MinigameEngine.Core.MiniGameEngine is used here but not held by this program.

namespace MinigameEngine.Core
{
    public partial class MiniGameEngine : global::MinigameEngine.Infrastructure.Interface.IMiniGame
    {
        public MiniGameEngine() { }
        public MiniGameEngine(global::Monosyne.Scene.V3.ContainerNode container, dynamic configuration, global::BRITEVEX.Machines.MiniGames.Infra.MinigameFadeElement arg2, global::BRITEVEX.Machines.MiniGames.Infra.MinigameCommonService minigameCommonService, global::BRITEVEX.Machines.MiniGames.Infra.MinigameResourceManager arg4) { }
        public virtual dynamic CurrentRound { get; set; }
        public virtual int CurrentRoundIndex { get; set; }
        public virtual void Dispose() { }
        public virtual dynamic LastRoundIndex { get; set; }
        public virtual void LoadRound(global::MinigameEngine.Core.Messaging.INextRoundMessage initMessage) { }
        public event global::System.Action<object, global::BRITEVEX.GameNRE.Model.IGameMessage> OnGameEnded;
        public event global::System.Action<object, global::System.EventArgs> OnRoundLoaded;
        public event global::System.Action<object, global::MinigameEngine.Core.Messaging.RoundReadyEventArgs> OnRoundReady;
        public event global::System.Action<object, global::MinigameEngine.Core.Messaging.SelectionEventArgs> OnUserSelection;
        public virtual void ProceedMessage(dynamic m, bool arg1) { }
        public virtual void Start(global::MinigameEngine.Core.Messaging.INextRoundMessage startMessage, global::System.Collections.Generic.List<global::MinigameEngine.Core.Messaging.IMessageCore> restoreMessages) { }
        public virtual void Stop() { }
    }
}
