/*
 * Builds an anticipation feature set that passes its configs and game-field geometry straight to
 * the base set. It supplies the game's own detector, so detection goes through that detector's
 * icon-replacement check.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game510.Slot.Anticipation
{
    public class WickedHeistAnticipationFeatureSet : AnticipationFeatureSet
    {
        public WickedHeistAnticipationFeatureSet(IReadOnlyList<AnticipationBaseTypeConfig> configs, List<GameFieldGeometryModel> gameFieldsGeometryList) : base(configs, gameFieldsGeometryList)
        {
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new WickedHeistAnticipationFeatureDetector();
        }
    }
}
