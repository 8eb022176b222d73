/*
 * Base for builders that create a bonus popup scene and produce its show and hide actions from the
 * scene control node's state machine. CreatePopup must run before DoBeforeShow or DoBeforeHide,
 * since both read the Popup it stores.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using NewMinigameEngine.Core;
using BRITEVEX.AnimationActions.StateMachine;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame 
{
	public abstract class BonusPopupBuilderBase<T> where T : SceneBase
	{
		private readonly bool _useWaitActionForShowPopup;
		public T Popup;

		protected BonusPopupBuilderBase(bool useWaitActionForShowPopup = true)
		{
			_useWaitActionForShowPopup = useWaitActionForShowPopup;
		}

		public virtual AbstractIntervalAction DoBeforeShow(BonusDtoBase bonusGameDto)
		{
			var controlNode = Popup.Scene.FindByControl();
			// With waiting off, the action only changes to the "show" state; otherwise it waits on
			// that state.
			if (!_useWaitActionForShowPopup)
			{
				return new ChangeStateAction("show", () => controlNode.StateMachine);
			}

			return new WaitStateAction("show", new StateMachineSource(() => controlNode.StateMachine));
		}

		public virtual AbstractIntervalAction DoBeforeHide(BonusDtoBase bonusGameDto)
		{
			var controlNode = Popup.Scene.FindByControl();
			// Hide is waited on only when the state machine defines a "hide" state; otherwise a
			// zero-length action is returned.
			if (controlNode.StateMachine.FindStateById("hide") != null)
			{
				return new WaitStateAction("hide", new StateMachineSource(() => controlNode.StateMachine));
			}

			return new EmptyIntervalAction(0);
		}

		public void CreatePopup(BonusPopupContextBase popupContext = null)
		{
			Popup = CustomCreatePopup(popupContext);
		}

		protected abstract T CustomCreatePopup(BonusPopupContextBase popupContext = null);
	}
}
