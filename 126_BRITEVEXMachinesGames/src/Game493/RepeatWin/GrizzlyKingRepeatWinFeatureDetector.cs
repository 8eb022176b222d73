/*
 * Detects the first spin of a respin sequence: the current response must announce a respin next,
 * and the previous response must be absent or a regular spin.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game493.RepeatWin
{
	public class GrizzlyKingRepeatWinFeatureDetector : FeatureDetectorBase
	{
		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			return featureContext.CurrentResponse.Respin.NextSpinWillBeRespin &&
					(featureContext.PreviousResponse == null || featureContext.PreviousResponse.Spin.WasRegularSpin);
		}
	}
}
