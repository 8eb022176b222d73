/*
 * Shows a collect-reward view for the double win's final amount and plays a coin animation when
 * collect is clicked. OnStart creates the view asynchronously. If the controller has died
 * meanwhile, it drops the view; otherwise it wires the presenter, sets the reward and awaits the
 * show under the stop token. Both paths end with Complete(Unit.Nothing). OnDispose detaches the
 * click handler and disposes the view.
 */
using System;
using System.Threading;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewLifetimeHandler;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DoubleMgap.Model.ViewModel;
using BRITEVEX.DoubleMgap.Presenters;
using BRITEVEX.DoubleMgap.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoubleMgap.Controller
{
	public class DoubleMiniGameAfterPurchaseCollectRewardController :
		UIControllerWithResultBase
	{
		private DoubleMiniGameAfterPurchaseCollectRewardPresenter _presenter;

		private readonly IPresenterFactory _presenterFactory;
		private readonly ICommandFactory _commandFactory;

		private DoubleWinViewModel _doubleWinViewModel;

		public DoubleMiniGameAfterPurchaseCollectRewardController(DoubleWinViewModel doubleWinViewModel, 
			IUIFactory uiFactory, IOverlayFactory overlayFactory, IPresenterFactory presenterFactory, 
			ICommandFactory commandFactory)
			: base(uiFactory, overlayFactory)
		{
			_presenterFactory = presenterFactory;
			_commandFactory = commandFactory;
			_doubleWinViewModel = doubleWinViewModel;
		}

		protected override void OnInitialize()
		{
		}

		protected override async void OnStart()
		{
			var view = await this.UIFactory.CreateAndInitializeAsync<DoublewMiniGameAfterPurchaseCollectRewardView>(CancellationToken.None);

			// Checked after the await, because the controller may have stopped while the view was
			// being created.
			if (!this.IsControllerAlive)
			{
				view?.DisposeIfNotNull();
				Complete(Unit.Nothing);
				return;
			}

			_presenter = _presenterFactory.Create<DoubleMiniGameAfterPurchaseCollectRewardPresenter, IDoublewMiniGameAfterPurchaseCollectRewardView>(view);
			_presenter.CollectClicked += OnCollectClicked;
			_presenter.SetReward(_doubleWinViewModel.FinalWinAmount);

			// Complete runs only after this awaited show returns.
			await this.ViewContext.Show(_presenter.View, this.StopToken, SF.Common.UI.ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.EmptyShowingBehavior());

			Complete(Unit.Nothing);
		}

		private async void OnCollectClicked()
		{
			// Disabling the button first keeps a second click from starting another animation.
			_presenter.ToggleCollectButton(false);
			await _commandFactory.Get<ShowCoinsAnimationCommand>()
				.Execute(_presenter.View.CoinsNode, _doubleWinViewModel.FinalWinAmount);
			// The view closes only after the coin animation has finished.
			_presenter.CloseView();
		}
		
		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			// The presenter stays null when OnStart returned early, leaving nothing to detach.
			if (_presenter != null)
			{
				_presenter.CollectClicked -= OnCollectClicked;
				_presenter.View?.DisposeIfNotNull();
				_presenter = null;
			}
		}
	}
}
