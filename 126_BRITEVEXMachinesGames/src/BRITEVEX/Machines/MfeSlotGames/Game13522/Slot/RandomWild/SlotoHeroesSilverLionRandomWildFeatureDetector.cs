/*
 * Reports the random wild feature when the response has any ICON_REPLACEMENT trigger on any game
 * field; the data builders do the filtering by field.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.RandomWild
{
    public class SlotoHeroesSilverLionRandomWildFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.FeaturesTrigger.ByTriggerType("ICON_REPLACEMENT").Any();
        }
    }
}
