/*
 * Drives a free-spin counter made of paired text nodes: every fs_counter node shows the remaining
 * count and every free_spin_s node shows a singular or plural caption. The fs_indicator holder
 * switches between its show and default states. The base fixed indicator supplies the show and
 * hide flow, and these overrides add the scene changes.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.TextResources;

namespace BRITEVEX.Machines.Slots.Components
{
	public class BothSidesFreeSpinsIndicatorComponent: FixedFreeSpinsIndicatorComponent
	{
		private IEnumerable<BitmapTextNode> _freeSpinCounters;
		protected ControlNode _freeSpinCounterHolder;

		private IEnumerable<MultilineBitmapTextNode> _freeSpinRemainingTexts;

		protected override void OnInitialize()
		{
			_freeSpinCounterHolder = GameEnvironment.RootScene.FindById<ControlNode>("fs_indicator");
			_freeSpinCounters = GameEnvironment.RootScene.FindAllById<BitmapTextNode>("fs_counter");
			_freeSpinRemainingTexts = GameEnvironment.RootScene.FindAllById<MultilineBitmapTextNode>("free_spin_s");
			base.OnInitialize();
		}

		/// <summary>
		/// Base handling runs only when this transition is not the start of free spins, so the
		/// start case is suppressed.
		/// </summary>
		protected override void BeginFreeSpinsOnParamedExited(SpinResponseEx current, SpinResponseEx previous)
		{
			if (!IsBeginFreeSpins(current, previous))
			{
				base.BeginFreeSpinsOnParamedExited(current, previous);
			}
		}

		protected override void UpdateIndicator(SpinResponseEx response)
		{
			SetFsValue(response.FreeSpins.Count);
		}

		/// <summary>
		/// Index 1, the singular text, is used only for exactly one spin; any other count, 0
		/// included, takes index 2, so 3 gives the plural caption.
		/// </summary>
		protected void SetFsValue(int fsCount)
		{
			_freeSpinCounters.ChangeText(fsCount);
			_freeSpinRemainingTexts.ChangeText(fsCount != 1 ? RemainingTexts[2] : RemainingTexts[1]);
		}

		protected override void ShowIndicator()
		{
			_freeSpinCounterHolder.ToState("show");
			base.ShowIndicator();
		}

		protected override void HideIndicator()
		{
			// Index 0 is an empty caption, which clears the text while the indicator is hidden.
			_freeSpinRemainingTexts.ChangeText(RemainingTexts[0]);
			_freeSpinCounterHolder.ToState("default");
			base.HideIndicator();
		}

		/// <summary>
		/// The order matters: SetFsValue and HideIndicator read entries 0, 1 and 2 by position.
		/// </summary>
		public string[] RemainingTexts = {string.Empty, AppResources.Custom_freeSpinRemainingTxt_FreeSpin, AppResources.Custom_freeSpinsRemainingTxt_FreeSpin};
	}
}
