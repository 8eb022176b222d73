/*
 * Prepares the player profile popup behind a loading overlay. It downloads the profile's tagged
 * remote assets, fetches the profile model and initializes each sub-feature initializer that has
 * matching data, then runs the navigation controller as a child and passes its result up. A failed
 * asset load or an empty model, or the controller dying during those awaits, completes with
 * Nothing. The initial page set through SetPageStartType is handed to the navigation controller
 * when it is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.PlayerProfile.Service;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using BRITEVEX.PlayerProfile.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.PlayerProfile.Controller
{
	public class PlayerProfileLoadController : UIControllerWithResultBase<PlayerProfileResult>
	{
		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly IPlayerProfileService _service;
		private readonly IEnumerable<ISubFeatureInitializer> _featureInitializers;
		private readonly IControllerRunner _runner;
		private PlayerProfilePageType _playerProfileInitialPageType;

		private static readonly Logger Log = LogManager.Default.GetLogger("PlayerProfileLoadController");
		public static string ProfileAssetsTag = "player_profile_popup";

		public PlayerProfileLoadController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
			IRemoteAssetsHandler assetsHandler, IPlayerProfileService service,
			IEnumerable<ISubFeatureInitializer> featureInitializers, IControllerRunner runner) : base(uiFactory, overlayFactory)
		{
			_assetsHandler = assetsHandler;
			_service = service;
			_featureInitializers = featureInitializers;
			_runner = runner;
		}

		protected override void OnInitialize()
		{
		}

		protected override async void OnStart()
		{
			PlayerProfileResult navigationController;
			// The overlay stays shown for the whole using block, which includes the entire nested
			// navigation run, and is hidden only when that run returns.
			using (OverlayFactory.Show(ViewContext))
			{
				var taskLoadAssets = _assetsHandler.RequestAndWait(ProfileAssetsTag, StopToken);
				var loaded = await taskLoadAssets;
				if (!IsControllerAlive || !loaded)
				{
					Log.Info($"Resources by tag {ProfileAssetsTag} were not loaded. Or controller is not alive {IsControllerAlive}");
					Complete(PlayerProfileResult.Nothing);
					return;
				}

				PlayerProfileModel model = await _service.GetPlayerProfileModel();
				if (!IsControllerAlive || model == PlayerProfileModel.Empty)
				{
					Log.Info($"Model hasn't been loaded {model == PlayerProfileModel.Empty}. Or controller is not alive {IsControllerAlive}");
					Complete(PlayerProfileResult.Nothing);
					return;
				}

				if (!await InitializeSubFeatures(model))
				{
					Complete(PlayerProfileResult.Nothing);
				}

				// Checked again because sub-feature initialization awaits.
				if (!IsControllerAlive)
					return;

				navigationController = await _runner.Run<PlayerProfileNavigationController, PlayerProfileResult>(this,
					c => c.SetModel(model, _playerProfileInitialPageType));
			}

			Complete(navigationController);
		}

		private async Task<bool> InitializeSubFeatures(PlayerProfileModel model)
		{
			foreach (var initializer in _featureInitializers)
			{
				// Initializers are matched to sub-features by FeatureName against Type, and an
				// initializer with no matching sub-feature is skipped. The first one whose assets
				// are incomplete shows the missing-assets popup and ends the loop with false.
				var info = model.SubFeatures.FirstOrDefault(p => p.Type == initializer.FeatureName);
				if (info != null)
				{
					await initializer.Initialize(info.Info, StopToken);
					if (!IsControllerAlive)
					{
						// Returns true when the controller died, so the caller's own
						// IsControllerAlive check ends the start without showing the
						// missing-assets popup.
						return true;
					}

					if (!initializer.AllAssetsLoaded)
					{
						await ShowMissingAssetsPopup();
						return false;
					}
				}
			}

			return true;
		}

		private async Task ShowMissingAssetsPopup()
		{
			Log.Error($"{nameof(PlayerProfileNavigationController)} hasn't load all assets from mertisRepository.");
			await this.CreateAndShowPopup<Unit, AbstractNode>(OverlayFactory, () => UIFactory.CreateAndInitialize<MissingAssetsPopup>(), ViewContext);
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
		}

		/// <summary>
		/// Must be called before OnStart reaches the navigation run; otherwise the field's default
		/// page value is passed on.
		/// </summary>
		public void SetPageStartType(PlayerProfilePageType playerProfilePageType)
		{
			_playerProfileInitialPageType = playerProfilePageType;
		}
	}
}
