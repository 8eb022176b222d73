/*
 * Builds the reel layout from the marker nodes "slot_start" and "slot_end". The icon size is their
 * distance divided by columns minus one and rows minus one, so x 0 to 400 over 5 columns gives
 * 100. The Y offset is minus the tallest symbol height plus one, times the icon height. With no
 * symbols the offset is 0.
 */
using System.Linq;
using Monosyne;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class SymbolReelConfigComponent : ReelConfigComponent
	{
		protected override void OnInitialize()
		{
			var iconsHolder = GameEnvironment.RootScene.BfSearch("icons_holder");

			var start = iconsHolder.BfSearch("slot_start").TransformModel;
			var end = iconsHolder.BfSearch("slot_end").TransformModel;

			var iconSize = new Vector2D((end.Position.X - start.Position.X) / (Params.SlotColumns - 1),
				(end.Position.Y - start.Position.Y) / (Params.SlotRows - 1));

			var maxIconHeight = Params.Symbols == null || Params.Symbols.Count == 0
				? -1
				: Params.Symbols.Max(p => p.Height);

			GameEnvironment.ReelConfig = new DefaultReelsConfig(
				new Vector2D(
					iconSize.X*Params.SlotColumns,
					iconSize.Y*Params.SlotRows),
				iconSize,
				Params.SlotColumns,
				Params.SlotRows)
			{
				Offset = new Vector2D(0, -(maxIconHeight + 1)*iconSize.Y)
			};
		}
	}
}
