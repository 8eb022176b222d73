/*
 * Runs a reward popup's lifecycle: once the view opens, OK is wired to close and the main
 * animation plays, and closing unhooks OK, resets that animation and closes with no result.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotSnakes.Rewards.View.Contract;

namespace BRITEVEX.SlotSnakes.Rewards.View.Presenter
{
	public class SlotSnakeRewardBasePresenter<T> : PresenterBase<T>
		where T : class, ISlotSnakeRewardBaseView
    {
		public SlotSnakeRewardBasePresenter(PresenterParameters parameters) : base(parameters)
		{
			View.Opened += OnOpened;
		}

        protected virtual void OnOpened()
        {
			// Unsubscribes first so that a repeated Opened event cannot wire OK a second time.
			View.Opened -= OnOpened;
			View.OkBtn.Clicked += ClosePopup;
			View.ShowMain();
		}
        protected virtual void ClosePopup()
		{
			View.OkBtn.Clicked -= ClosePopup;
			View.ResetMain();
			View.DoClose(Unit.Nothing);
        }

		protected override void OnViewDispose()
		{
			base.OnViewDispose();
			View.OkBtn.Clicked -= ClosePopup;
		}
	}
}
