/*
 * Reports the rapid-fire feature as present when the spin response holds at least one icon with
 * the configured rapid icon id, whatever its game field or reel.
 */
using System.Linq;
using Linq.Extras;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;


namespace BRITEVEX.Machines.Games.Game447.Slot.RapidFire
{
    public class RapidChiliRapidFireFeatureDetector : FeatureDetectorBase
    {
        private readonly int _rapidIconId;

        public RapidChiliRapidFireFeatureDetector(int rapidIconId)
        {
            _rapidIconId = rapidIconId;
        }


        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Icons.Where(icon => icon.IconId == _rapidIconId).IsNullOrEmpty() == false;
        }
    }
}
