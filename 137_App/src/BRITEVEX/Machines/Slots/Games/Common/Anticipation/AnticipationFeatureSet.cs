// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Anticipation.AnticipationFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation
{
    public partial class AnticipationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        /// <summary>The id the spin animations ask the anticipation by.</summary>
        public override string Id => "AnticipationFeature";
        public AnticipationFeatureSet() { }
        public AnticipationFeatureSet(dynamic anticipationBaseTypeConfigList, global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> gameFieldGeometryModelList) { }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
        public virtual void ExtendDataBuilder(dynamic collisionDataBuilder) { }
        public virtual void ExtendDataBuilder(dynamic arg0, global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision.AggregateAnticipationCollisionDataBuilder arg1) { }
        public virtual void ExtendDataBuilder(dynamic arg0, dynamic arg1, dynamic arg2) { }
        /// <summary>The presenters that show the anticipation on the reels, in order.</summary>
        public virtual void SetAnticipatorPresenters(params global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract.IAnticipatorPresenter[] anticipatorPresenters) { }
    }
}
