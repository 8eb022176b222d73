/*
 * Carries the settings a bonus finish popup is built from: the formula and total-win strings, the
 * TotalWinIdIds and FormulaTextIdIds arrays, the win type, back-button and share-checkbox ids,
 * sharing settings, an optional scene init callback and a share flag. Defaults give
 * "bonus/win/scene.object", "btn_backToGame", "ckx_share", WinType.None and sharing on;
 * BonusFinishPopupBuilderBase casts a context to this type to read it.
 */
using System;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.MiniGames.Common.Popups;
using BRITEVEX.Machines.Settings;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame
{
	public class BonusFinishPopupContext : BonusPopupContextBase
	{
		public readonly string Formula;
		public readonly string TotalWin;
		public readonly string[] TotalWinIdIds;
		public readonly string[] FormulaTextIdIds;
		public readonly WinType WinType;
		public readonly string BackButtonId;
		public readonly string ShareCheckBoxId;
		public readonly MachinePopupSharingSettings MachinePopupSharingSettings;
		public readonly Action<SceneBase> CustomInitAction;
		public readonly bool HasShare;

		public BonusFinishPopupContext(string formula,
			string totalWin,
			string[] totalWinIdIds,
			string[] formulaTextIdIds,
			MachinePopupSharingSettings machinePopupSharingSettings,
			WinType winType = WinType.None,
			string backButtonId = "btn_backToGame",
			string shareCheckBoxId = "ckx_share",
			string scenePath = "bonus/win/scene.object",
			Action<SceneBase> customInitAction = null,
			bool hasShare = true) : base(scenePath)
		{
			Formula = formula;
			TotalWin = totalWin;
			TotalWinIdIds = totalWinIdIds;
			FormulaTextIdIds = formulaTextIdIds;
			MachinePopupSharingSettings = machinePopupSharingSettings;
			WinType = winType;
			BackButtonId = backButtonId;
			ShareCheckBoxId = shareCheckBoxId;
			CustomInitAction = customInitAction;
			HasShare = hasShare;
		}
	}
}
