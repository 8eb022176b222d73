/*
 * Widens win-line detection so the feature counts as present when either the base win-lines check
 * passes or the current response carries a feature-trigger multiplier. OnInitialize builds the
 * feature-type converter from the common type map, and CustomDetect hands that converter to the
 * trigger command, so initialization has to run before detection.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLines.Builders;
using BRITEVEX.Machines.Slots.Games.Game364.Slot.Winlines.Commands;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.Winlines
{
	using CommandCenter;
	using BRITEVEX.GameNRE.Model;
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Slots.Games.Common;

	public class RapidFireWinLinesFeatureDetector : WinLinesFeatureDetector
	{
		/// <summary>
		/// Null until OnInitialize assigns it.
		/// </summary>
		private IFeatureTypeConverter _featureTypeConverter;

		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			// A non-null NreFeaturesTrigger result is what counts as a multiplier trigger here.
			var multiplier = new GetFeatureTriggerMultiplierFromResponseCommand(featureContext.CurrentResponse, _featureTypeConverter).GetCommandResult<NreFeaturesTrigger>();

			// The command has already run by this point, so it executes even when the base check
			// alone would pass.
			return base.CustomDetect(featureContext) || (multiplier != null);
		}
		protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
		{
			base.OnInitialize(featureInitializeContext);

			_featureTypeConverter = new FeatureTypeConverter(CommonConstants.FeatureType.TypeMap);
		}
	}
}
