/*
 * Builds the line model for this slot from the root scene. It creates the line config, then stores
 * a NoWinLinesLineModel that uses the symbol bounds, a colour sheet loaded from colorSheet.json
 * and the icons listed as excluded.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Drawables;
using ReelsEngine.Lines;
using ReelsEngine.Util;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Utils;
using static ArtEngine.Core.ArtEngine.GeometryComponentExtend;

namespace BRITEVEX.Machines.Slots.NoWinLinesSlot.Components
{
	public class NoWinLinesLineModelComponent : LineModelComponent, IFeatureCore
	{
		protected List<int> ExcludedIcons = new List<int>(0);

		protected override void OnStart()
		{

		}

		protected override void OnInitialize()
		{
			var rootScene = GameEnvironment.RootScene;

			var lineWidth = GetLineWidth(rootScene);
			var config = CreateLineConfig(0, rootScene);

			GameEnvironment.LineModel = new DefaultLineModel(config.PolylineSheet, config.SymbolsBounds, config.ReelsBounds, lineWidth);
			// This second assignment replaces the DefaultLineModel, so the NoWinLinesLineModel is
			// the one kept.
			GameEnvironment.LineModel = new NoWinLinesLineModel(config.SymbolsBounds, ResourceFactory.LoadPolylineSheet("colorSheet.json"), lineWidth, ExcludedIcons);
		}


		public void InitData(Dictionary<string, object> data)
		{
			// Returns early when data is null or has fewer than two entries.
			if (data == null || data.Count <= 1)
				return;

			if(data.ContainsKey("ExcludedIcons"))
				ExcludedIcons.AddRange(data["ExcludedIcons"].GetIntArr());
		}
	}
}
