/*
 * Triggers the feature when at least one icon in the current response has an id in the rapid fire
 * id set. This is the same filter the data builder applies.
 */
namespace BRITEVEX.Machines.Games.Game474.RapidFireIconNumbers
{
    using System.Linq;

    using Slots.Games.Common.Features.Abstract;
    using Slots.Games.Common.Features.FeatureEvent;

    public class RapidFireIconNumbersDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(
            IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Icons.Count(i => TwoDragonsRapidFireConstants.RapidFireIconIds.Contains(i.IconId)) > 0;
        }
    }
}
