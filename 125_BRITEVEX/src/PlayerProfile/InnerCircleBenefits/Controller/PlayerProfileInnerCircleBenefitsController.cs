/*
 * Loads and shows the benefits popup as one async sequence. It shows a loading overlay, waits for
 * the configuration asset, fetches benefit models from the provider, creates the view, fills it
 * and then shows it. After every await it checks that the controller is still alive and that the
 * step produced something usable. If not, it leaves through CompleteInternal, which completes with
 * Unit.Nothing and removes the overlay. The view is released only in OnDispose.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.UI;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Bootstrapper;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Model;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.Controller
{
	public class PlayerProfileInnerCircleBenefitsController : UIControllerWithResultBase
	{
		private readonly IPlayerProfileInnerCircleBenefitsProvider _benefitsProvider;
		private readonly IUIFactory _uiFactory;
		private readonly IRemoteAssetsHandler _assetsHandler;
		private IPlayerProfileInnerCircleBenefitsView _view;
		private IDisposable _overlay;

		public PlayerProfileInnerCircleBenefitsController(IUIFactory uiFactory,
			IOverlayFactory overlayFactory,
			IRemoteAssetsHandler assetsHandler,
			IPlayerProfileInnerCircleBenefitsProvider benefitsProvider) : base(uiFactory, overlayFactory)
		{
			_benefitsProvider = benefitsProvider;
			_uiFactory = uiFactory;
			_assetsHandler = assetsHandler;
		}

		protected override void OnInitialize()
		{
            // do nothing
		}

		protected override async void OnStart()
		{
			try
			{
			_overlay = OverlayFactory.Show(ViewContext);
			var configLoaded = await _assetsHandler.RequestAndWait(PlayerProfileInnerCircleBenefitsConfigurationAssetTag.AssetTag, StopToken);

			// Each await can outlast the controller, so liveness is checked again here; a false
			// configLoaded also ends the flow without a view.
			if (!IsControllerAlive || !configLoaded)
			{
				CompleteInternal();
				return;
			}

			var benefitsData = await _benefitsProvider.GetBenefitsModels(StopToken);
			// An empty model list means there is nothing to display, so the popup is never
			// created.
			if (!IsControllerAlive || benefitsData.IsNullOrEmpty())
			{
				CompleteInternal();
				return;
			}
			
			_view = await _uiFactory.CreateAndInitializeAsync<PlayerProfileInnerCircleBenefitsView>(StopToken);
			if (!IsControllerAlive || _view == null)
			{
				CompleteInternal();
				return;
			}

			_view.SetBenefitsData(benefitsData);
			
			// The overlay is removed before the popup is shown, so it does not stay on screen
			// while the popup is open.
			HideOverlay();
			await ViewContext.Show(_view, StopToken);
			Complete(Unit.Nothing);
			}
			catch (Exception)
			{
				// Any exception thrown in the try ends the flow like an early exit, so it never
				// escapes this async void method.
				CompleteInternal();
			}
		}

		protected override void OnStop()
		{
            // do nothing
		}

		/// <summary>
		/// Shared exit for every path that finishes without a successful show.
		/// </summary>
		private void CompleteInternal()
		{
			Complete(Unit.Nothing);
			HideOverlay();
		}

		private void HideOverlay()
		{
			_overlay.DisposeIfNotNull();
			_overlay = null;
		}

		/// <summary>
		/// The view lives until disposal, not until OnStop, which is empty.
		/// </summary>
		protected override void OnDispose()
		{
			if (_view != null)
			{
				_view.Dispose();
				_view = null;
			}
		}
	}
}
