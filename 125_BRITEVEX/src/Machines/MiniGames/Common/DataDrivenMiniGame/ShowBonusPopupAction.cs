/*
 * Action whose body is a WaitAction: on Build it asks an IBonusPopupShowable to show the popup in
 * the given holder, handing over that WaitAction and the optional data.
 */
using System;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.Contracts;
using ReelsEngine.BaseGame;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame
{
	public class ShowBonusPopupAction : BaseAction
	{
		private readonly string _popupHolderId;
		private readonly IBonusPopupShowable _bonusPopupShowable;
		private object _bonusShowablePopupData;

		public ShowBonusPopupAction(string popupHolderId, IBonusPopupShowable bonusPopupShowable, object bonusShowablePopupData = null)
		{
			// Arguments are checked at construction: a null or empty holder id or a null showable
			// throws ArgumentException.
			if (string.IsNullOrEmpty(popupHolderId))
			{
				throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "popupHolderId"));
			}
			if (bonusPopupShowable == null)
			{
				throw new ArgumentException(string.Format("Parameter '{0}' can't be null.", "bonusPopupShowable"));
			}

			_popupHolderId = popupHolderId;
			_bonusPopupShowable = bonusPopupShowable;
			_bonusShowablePopupData = bonusShowablePopupData;
		}

		protected override AbstractIntervalAction Build()
		{
			// Build returns the same WaitAction it gave the showable, so both work with one
			// instance.
			var waitAction = new WaitAction();
			_bonusPopupShowable.ShowPopup(_popupHolderId, waitAction, _bonusShowablePopupData);
			
			return waitAction;
		}
	}
}
