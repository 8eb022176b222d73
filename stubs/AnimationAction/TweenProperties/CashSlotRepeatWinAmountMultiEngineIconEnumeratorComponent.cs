// Stand-in written from the program's callers: AnimationAction.TweenProperties.CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent is used here but not held by this program.

namespace AnimationAction.TweenProperties
{
    public partial class CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent
    {
        public CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent() { }
        public CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent(global::Monosyne.Game game, global::AnimationAction.TweenProperties.MultiEngineReelConfigComponent configComponent, global::AnimationAction.TweenProperties.MultiEngineResponseHolderComponent responseHolder, global::BRITEVEX.Machines.BetManager betManager, global::AnimationAction.TweenProperties.MultiEngineIconModelComponent iconModelComponent, global::AnimationAction.TweenProperties.MultiEngineIconRenderObjectComponent iconRenderObjectComponent, dynamic totalBetComponent) { }
        protected virtual bool CheckIconIdToUpdate(int iconId) => default;
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx CurrentResponse { get; set; }
        public virtual dynamic FastCashIconRegularIndexes { get; set; }
        protected virtual int GetIconToReplace(int engineIndex, int iconId) => default;
        protected virtual double GetMultiplier(int reelId, int iconId) => default;
        public virtual bool HandleEvent(dynamic e) => default;
        public virtual dynamic TotalBetComponent { get; set; }
    }
}
