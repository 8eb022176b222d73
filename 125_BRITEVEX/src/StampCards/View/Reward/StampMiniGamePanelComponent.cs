/*
 * Drives the stamp row in the mini-game bottom panel. InitBottomPanel keeps the first StampsAmount
 * items, applies their types and static state, places the panel, and then attaches handlers to the
 * panel's animation events. The hit handlers read the current index from the parameters and move
 * the single or double stamp animation container to the target item's world position before
 * playing it. When two granted stamps overflow the card, the second hit is routed to index 0 on
 * the next hit event. Some handlers unsubscribe themselves so they run once, and Dispose removes
 * all of them.
 */
using System;
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.View.Reward.Interfaces;
using BRITEVEX.StampCards.View.Reward.Presenter;
using XLog;

namespace BRITEVEX.StampCards.View.Reward
{
	public class StampMiniGamePanelComponent : IStampMiniGamePanelComponent, IDisposable
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("StampMiniGamePanelComponent");

		/// <summary>
		/// Starting with an empty array means loops and Each over the items do nothing before
		/// InitBottomPanel runs.
		/// </summary>
		private IStampMiniGameItem[] _stampMiniGameItems = new IStampMiniGameItem[0];
		private IStampMiniGameBottomPanel _miniGameBottomPanel;
		private IStampMiniGameBottomPanelParameters _additionalParameters;

		/// <summary>
		/// A grant of exactly this many stamps selects the double-stamp animations and layout.
		/// </summary>
		private const int TwoStamps = 2;

		public void InitBottomPanel(IStampMiniGameBottomPanel miniGameBottomPanel,
			IStampMiniGameBottomPanelParameters additionalParameters)
		{
			_miniGameBottomPanel = miniGameBottomPanel;
			_additionalParameters = additionalParameters;
			// Take keeps at most StampsAmount items; if the panel has fewer, the array is shorter
			// and HandleBottomPanel logs it.
			_stampMiniGameItems = miniGameBottomPanel.GetStampsItems.Take(_additionalParameters.StampsAmount).ToArray();
			// This runs before the handlers below are attached; in preview mode the hit animation
			// handler is never attached.
			HandleBottomPanel();

			_miniGameBottomPanel.OnShowNewStampIt += ShowNewStampItText;
			_miniGameBottomPanel.OnHideNewStampIt += HideNewStampItText;
			if (!_additionalParameters.IsPreview)
				_miniGameBottomPanel.OnStartStampHitAnimation += ShowHitStamp;
			_miniGameBottomPanel.OnStampIcon += ShowStaticStampIcon;
			_miniGameBottomPanel.OnShockWave += ShowShockWave;
		}


		#region Handle bottom panel

		private void ShowHitStampAnimation(int itemId)
		{
			if (!IsItemInRange(itemId))
			{
				return;
			}
			var item = _stampMiniGameItems[itemId];
			var position = item.GetGlobalPosition();

			// Moving the animation container to the item's world position makes the hit animation
			// play over that stamp.
			_miniGameBottomPanel.GetStampAnimContainer.TransformModel.PositionX = position.X;
			_miniGameBottomPanel.GetStampAnimContainer.TransformModel.PositionY = position.Y;

			_miniGameBottomPanel.ShowHitStampAnimation();
		}

		private void ShowDoubleHitStampAnimation(int itemId)
		{
			if (!IsItemInRange(itemId))
			{
				return;
			}
			var item = _stampMiniGameItems[itemId];
			var position = item.GetGlobalPosition();

			_miniGameBottomPanel.GetDoubleStampAnimContainer.TransformModel.PositionX = position.X;
			_miniGameBottomPanel.GetDoubleStampAnimContainer.TransformModel.PositionY = position.Y;

			_miniGameBottomPanel.ShowHitDoubleStampAnimation();
		}

		private void ShowStaticStamp(int itemId)
		{
			if (!IsItemInRange(itemId))
			{
				return;
			}
			var item = _stampMiniGameItems[itemId];
			item.ShowAppearing();
		}

		private bool IsItemInRange(int itemId)
		{
			// Valid indices are 0 to Length − 1; with 5 items, index 5 or −1 logs an error and the
			// caller skips the action.
			if (_stampMiniGameItems.Length <= itemId || itemId < 0)
			{
				Log.Error(
					$"The ItemId: {itemId} for Stamp item OUT OF RANGE: {_stampMiniGameItems.Length}.");
				return false;
			}
			return true;
		}

		private void ShowNewStampItText()
		{
			_miniGameBottomPanel.ShowNewStampItText();
			// While the "new stamp it" text shows, every stamp is switched to its empty look.
			HideStamp();
		}

		private void HideNewStampItText()
		{
			_miniGameBottomPanel.HideNewStampItText();
			// Passing true restores each item's type and shows every item as static, including the
			// newly granted stamps.
			ShowStamp(true);
		}

		private void HideStamp()
		{
			_stampMiniGameItems.Each(stamp => stamp.SwitchToEmpty());
		}

		#endregion

		#region Initialize bottom panel

		private void HandleBottomPanel()
		{
			// On this early return the items are neither enabled nor styled and the panel is not
			// positioned, but InitBottomPanel still attaches the handlers.
			if (_stampMiniGameItems.Length < _additionalParameters.StampsAmount)
			{
				Log.Error(
					$"The targetStampsAmount: {_additionalParameters.StampsAmount} for Stamp item OUT OF RANGE: {_stampMiniGameItems.Length}.");
				return;
			}
			ShowStamp(false);

			if (_additionalParameters.IsPreview)
			{
				_miniGameBottomPanel.OnStartStampHitAnimation -= ShowHitStamp;
				_miniGameBottomPanel.BottomPanelBotStaticPosition();
			}
			else
			{
				SetBottomPanelState();
			}
		}

		private void ShowStamp(bool needShowLast)
		{
			for (var i = 0; i < _stampMiniGameItems.Length; i++)
			{
				var item = _stampMiniGameItems[i];
				item.Enable();

				// Items past the end of StampsTypes are enabled but keep whatever type look they
				// already had.
				if(i < _additionalParameters.StampsTypes.Length)
					ShowStampPerType(item, _additionalParameters.StampsTypes[i]);

				// With needShowLast false, only the first PreviousStamps items become static; for
				// example, PreviousStamps 3 shows indices 0 to 2.
				if (i < _additionalParameters.PreviousStamps || needShowLast)
				{
					item.ShowStatic();
				}
			}
		}

		private void ShowStampPerType(IStampMiniGameItem stamp, StampType stampType)
		{
			if (stampType == StampType.Golden)
			{
				stamp.SwitchToGolden();
				return;
			}
			stamp.SwitchToRegular();
		}

		private void SetBottomPanelState()
		{
			var currentStampsIndex = _additionalParameters.PreviousStamps + _additionalParameters.GrantedStamps;
			// Example: StampsAmount 10, PreviousStamps 9 and GrantedStamps 2 give 11 > 10, so the
			// double-stamp static position is used; 8 + 2 = 10 does not exceed 10 and uses the
			// normal position.
			if (_additionalParameters.GrantedStamps == TwoStamps && currentStampsIndex > _additionalParameters.StampsAmount)
			{
				_miniGameBottomPanel.ShowBottomPanelStaticPositionDoubleStamp();
				return;
			}

			_miniGameBottomPanel.ShowBottomPanelStaticPosition();
		}

		private void ShowHitStamp()
		{
			var currentStampsIndex = _additionalParameters.GetCurrentStampsIndex();
			// For a double grant, the stamp just before the current index is hit first.
			var prevStampIndex = currentStampsIndex - 1;
			if (_additionalParameters.GrantedStamps == TwoStamps)
			{
				ShowDoubleHitStampAnimation(prevStampIndex, currentStampsIndex);
				return;
			}
			ShowHitStampAnimation(currentStampsIndex);
		}

		private void ShowDoubleHitStampAnimation(int prevStampIndex, int currentStamps)
		{
			ShowHitStampAnimation(prevStampIndex);
			// If the second stamp does not fit on the card, its hit is postponed: the handler is
			// swapped so the next OnStartStampHitAnimation plays at index 0 instead.
			if (_additionalParameters.StampsAmount <
			    _additionalParameters.GrantedStamps + _additionalParameters.PreviousStamps)
			{
				_miniGameBottomPanel.OnStartStampHitAnimation -= ShowHitStamp;
                _miniGameBottomPanel.OnStartStampHitAnimation += ShowHitOnFirstIndex;
				return;
			}
			ShowDoubleHitStampAnimation(currentStamps);
		}

		private void ShowHitOnFirstIndex()
		{
			ShowHitStampAnimation(0);
			ShowStaticStamp(0);
			// The wrapped stamp at index 0 takes the last entry of StampsTypes; an empty array
			// gives default(StampType), which goes through the same Golden-or-regular test.
			ShowStampPerType(_stampMiniGameItems[0], _additionalParameters.StampsTypes.LastOrDefault());
            // It unsubscribes itself so the wrap to index 0 happens once.
            _miniGameBottomPanel.OnStartStampHitAnimation -= ShowHitOnFirstIndex;
        }

		private void ShowStaticStampIcon()
		{
			var currentStampsIndex = _additionalParameters.GetCurrentStampsIndex();
			ShowStaticStamp(currentStampsIndex);
			if (_additionalParameters.GrantedStamps == TwoStamps)
			{
				// A double grant also shows the stamp just before the current index.
				ShowStaticStamp(currentStampsIndex - 1);
			}
			// Shows the static icons once, then detaches.
			_miniGameBottomPanel.OnStampIcon -= ShowStaticStampIcon;
		}

		private void ShowShockWave()
		{
			if (_additionalParameters.GrantedStamps == TwoStamps)
			{
				_miniGameBottomPanel.ShowShockWaveForDoubleStamp();
				return;
			}
			_miniGameBottomPanel.ShowShockWave();
		}
		

		#endregion

		public void Dispose()
		{
          // This guard covers Dispose being called before InitBottomPanel; removing a handler that
          // was never attached is a no-op for C# events.
          if (_miniGameBottomPanel != null)
          {
              _miniGameBottomPanel.OnShowNewStampIt -= ShowNewStampItText;
              _miniGameBottomPanel.OnHideNewStampIt -= HideNewStampItText;
              _miniGameBottomPanel.OnStartStampHitAnimation -= ShowHitStamp;
              _miniGameBottomPanel.OnStartStampHitAnimation -= ShowHitOnFirstIndex;
              _miniGameBottomPanel.OnStampIcon -= ShowStaticStampIcon;
              _miniGameBottomPanel.OnShockWave -= ShowShockWave;
          }
		}
	}
}
