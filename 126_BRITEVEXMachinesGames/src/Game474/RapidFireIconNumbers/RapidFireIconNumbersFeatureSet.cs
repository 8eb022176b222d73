/*
 * Wires the rapid fire feature together under one feature set id: the detector decides whether the
 * feature runs, the data builder makes the icon DTO, and the action source animates it. The two
 * draw-id values are only passed through to the action source. The resource monitor tracks the
 * popup scene and the sound bank that the animations load.
 */
namespace BRITEVEX.Machines.Games.Game474.RapidFireIconNumbers
{
    using Slots.Games.Common.Features.Abstract;
    using Slots.Games.Common.Features.ResourceMonitors;

    public class RapidFireIconNumbersFeatureSet : FeatureSetBase
    {
        private readonly int _staticRapidFireIconStartIndex;

        private readonly int _noIconId;

        public RapidFireIconNumbersFeatureSet(int staticRapidFireIconStartIndex, int noIconId)
        {
            this._staticRapidFireIconStartIndex = staticRapidFireIconStartIndex;
            this._noIconId = noIconId;
        }

        public override string Id => "RapidFireNumbersFeatureSetId";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new RapidFireIconNumbersDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new RapidFireIconNumbersDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // Hands the static start index and the blank draw id to the action source, which uses
            // them for the static and hidden reel cells.
            return new RapidFireIconNumbersActionSource(this._staticRapidFireIconStartIndex, this._noIconId);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // Its first path is the same popup path the action source resolves for every overlay
            // presenter.
            return new SimpleResourceMonitor("slot/popups/rapidFire/scene.object", "slot/sounds/sounds.object");
        }
    }
}
