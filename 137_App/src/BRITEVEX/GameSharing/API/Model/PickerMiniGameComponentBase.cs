// Stand-in written from the program's callers: BRITEVEX.GameSharing.API.Model.PickerMiniGameComponentBase is used here but not held by this program.

namespace BRITEVEX.GameSharing.API.Model
{
    public partial class PickerMiniGameComponentBase
    {
        public PickerMiniGameComponentBase() { }
        public virtual void DoFinishMiniGame() { }
        public virtual dynamic GameViewContext { get; set; }
        protected virtual int[] MiniGameIds { get; set; }
        protected virtual string MiniGameName { get; set; }
        protected virtual void OnStartMiniGame(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousRespons) { }
        public PickerMiniGameComponentBase(dynamic game, global::BRITEVEX.Machines.Slots.Components.ScatterMinigameRequestorComponent scatterMinigameRequestor, global::SF.Common.View.IOverlayFactory overlayFactory) { }
        public virtual dynamic SendRequest(int itemId, global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinMiniGameWinResponse, double> arg1) => default;
        public virtual void SetViewContext(dynamic gameViewContext) { }
    }
}
