/*
 * Base class for auction popups that close with an AuctionsPopupResult. OnShow starts an AutoClose
 * timer when CloseIntervalMs is positive, and ProcessCloseButton makes a button close the popup
 * with the status it was given. Both paths await RunCloseAnimation and then call DoClose only if
 * CloseToken is not yet cancelled.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.Extensions;

namespace BRITEVEX.Auctions.View.Popup
{
	public abstract class AuctionsPopupBase : PopupV3<AuctionsPopupResult>
	{
		public event Action Disposing = () => { };

		protected const int NoAutoClose = 0;
		protected const int DefaultCloseIntervalMs = 10000;

		protected int CloseIntervalMs;

		protected AuctionsPopupBase(ContainerNode node, IHierarchicContentManager contentManager, int closeIntervalMs = DefaultCloseIntervalMs)
			: base(node, contentManager)
		{
			CloseIntervalMs = closeIntervalMs;
		}

		public override void OnShow()
		{
			// A value of NoAutoClose (0) or any negative interval starts no timer.
			if(CloseIntervalMs > NoAutoClose)
			{
				SetupAutoClose();
			}
			
			base.OnShow();
		}

		/// <summary>
		/// Runs as async void, so OnShow does not wait for it and nothing observes its exceptions.
		/// </summary>
		protected async void SetupAutoClose()
		{
			await Task.Delay(CloseIntervalMs);
			if (!CloseToken.IsCancellationRequested)
			{
				await CloseTask(AuctionsPopupResult.AutoClose);
			}
		}

		protected override void OnBackButton()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Disposing();
			}

			base.Dispose(disposing);
		}

		protected virtual Task RunCloseAnimation()
		{
			return Task.CompletedTask;
		}

		protected void ProcessCloseButton(ButtonNode button, AuctionsPopupResult status)
		{
			AddOwnership(new DisposableSource(() => button.Clicked -= OnButtonClick));
			button.Clicked += OnButtonClick;
			
			async void OnButtonClick()
			{
				await CloseTask(status);
			}
		}

		private async Task CloseTask(AuctionsPopupResult status)
		{
			await RunCloseAnimation();

			if (!CloseToken.IsCancellationRequested)
			{
				DoClose(status);
			}
		}
	}
}
