// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Anticipation.AnticipationFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation
{
    public partial class AnticipationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public AnticipationFeatureSet() { }
        public AnticipationFeatureSet(dynamic anticipationBaseTypeConfigList, global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> gameFieldGeometryModelList) { }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
        public virtual void ExtendDataBuilder(dynamic collisionDataBuilder) { }
        public virtual void ExtendDataBuilder(dynamic arg0, global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision.AggregateAnticipationCollisionDataBuilder arg1) { }
        public virtual void ExtendDataBuilder(dynamic arg0, dynamic arg1, dynamic arg2) { }
        public virtual void SetAnticipatorPresenters(dynamic anticipatorPresenters) { }
        public virtual void SetAnticipatorPresenters(dynamic arg0, dynamic arg1) { }
        public virtual void SetAnticipatorPresenters(global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink.TwinkOnBounceAnticipatorReelPresenter arg0, global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound.StoppedOrderReelSoundOnBounceAnticipatorPresenter arg1, global::BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.Data.BorderReelAnimationAnticipatorPresenter arg2) { }
        public virtual void SetAnticipatorPresenters(global::BRITEVEX.MAAS.Machines.Games.Game526.Slot.Anticipators.LucyCruiseBonusTwinkOnEnteringViewAnticipatorReelPresenter arg0, global::BRITEVEX.MAAS.Machines.Games.Game526.Slot.Anticipators.LucyCruiseTwinkOnStopAnticipatorReelPresenter arg1, global::BRITEVEX.MAAS.Machines.Games.Game526.Slot.Anticipators.LucyCruiseTwinkOnStopAnticipatorReelPresenter arg2, global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Highlight.HighlightOnEnteringViewAnimationAnticipatorPresenter arg3, global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Dimming.DimmingOnEnteringViewAnticipatorReelPresenter arg4) { }
    }
}
