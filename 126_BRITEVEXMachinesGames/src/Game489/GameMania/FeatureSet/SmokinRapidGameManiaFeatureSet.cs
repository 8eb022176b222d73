/*
 * Registers the game-mania feature with the common feature framework under the fixed id
 * "GameManiaFeature". The base class obtains the detector, the data builder and the action source
 * from the three factory overrides, and the action source is what drives the meter animations and
 * promo popups.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using SM.ResourceManaging.Utils;

namespace BRITEVEX.Machines.Games.Game489.GameMania.FeatureSet
{
    public class SmokinRapidGameManiaFeatureSet : FeatureSetBase
    {
        private string _id;

        public override string Id
        {
            get { return "GameManiaFeature"; }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new SmokinRapidGameManiaDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new SmokinRapidGameManiaDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new SmokinRapidGamemaniaFeatureActionSource();
        }


    }
}
