/*
 * Builds the scatter line animation for slots without drawn win lines as a ScatterNoWinLineAction.
 * It uses the regular spin config, the regular sound model's win sound and start spin sound, and
 * the configured scatter icons; that action stops the start spin sound when only LineIndex 0 lines
 * won.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations
{
	internal class ScatterAnimationComponent: Slots.Components.Animations.ScatterAnimationComponent
	{
		protected override AbstractIntervalAction BuildScatterLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
		{
			return new ScatterNoWinLineAction(GameEnvironment.ReelEngine, response.ViewReels,
				response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject, GetRegularSpinConfig(),
				"repeated", GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
				Params.ScatterIcons);
		}
	}
}
