/*
 * Detects extra free spins when the response is a free spin and the count of the first configured
 * scatter icon across all view reels lies within MinScatters to MaxScatters, inclusive.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.ExtraFreeSpins
{
    using System.Linq;
    using BRITEVEX.Machines;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

    public class SuperBucksExtraFreeSpinsFeatureDetector : FeatureDetectorBase
    {
        private readonly ISlotsComponents531Configuration _configuration;

        public SuperBucksExtraFreeSpinsFeatureDetector(ISlotsComponents531Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return IsExtraFreeSpins(featureContext.CurrentResponse);
        }

        private bool IsExtraFreeSpins(SpinResponseEx spinResponse)
        {
            bool bol = spinResponse.Spin.WasFreeSpin;

            // For example, with a minimum of 2 and a maximum of 5, three scatters on a free spin
            // pass, one scatter fails, and any count fails on a non-free spin.
            var squaresCount = spinResponse.ViewReels.SelectMany(list => list).Count(i => _configuration.ScatterIcons[0] == i);

            return bol && squaresCount >= _configuration.MinScatters && squaresCount <= _configuration.MaxScatters;
        }
    }
}
