/*
 * Builds game 464's slot components on top of game 429's set. It registers a merits component,
 * points its merits resource at 464, and creates an anticipation feature set from the shared
 * configs and field geometry, with a stopped-reel sound presenter attached.
 */
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;

namespace BRITEVEX.Machines.Games.Game464
{
    internal class SlotComponents464 : Game429.SlotComponents429
    {
        public SlotComponents464(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }

        protected override void RegisterMerits()
        {
            // There is no base call, so game 429's merit registration does not run here and
            // MeritsComponent is the only merit component appended.
            Append(typeof(MeritsComponent));
        }

        protected override void ConfigureMedals()
        {
            // This targets the MeritsComponent appended in RegisterMerits.
            Configure<MeritsComponent>(c => c.MeritsResourceId = 464);
        }

        protected override AnticipationFeatureSet InitializeAnticipationFeatureSet()
        {
            var anticipationFeatureSet = new AnticipationFeatureSet(SpartacusConstants.AnticipationConfigs,
                SpartacusConstants.GameFieldGeometry);

            anticipationFeatureSet.SetAnticipatorPresenters(
                new StoppedReelSoundOnStopAnticipatorPresenter(new []{0,1})
            );

            return anticipationFeatureSet;
        }
    }
}
