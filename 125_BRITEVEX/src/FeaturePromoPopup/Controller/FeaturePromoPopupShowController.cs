/*
 * Runs one bonus through its popup and its collection, then completes with Unit. It first waits
 * for the gems_reward_popup remote assets; if they are not ready or the controller died, it
 * completes without showing anything. Otherwise it builds the popup for the bonus SKU and fills
 * its texts and background from dynamic assets keyed by the bonus asset id. After the popup closes
 * it collects the bonus, handing OnException to the execution strategy, and shows an error popup
 * when the response has no SKU results.
 */
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Core;
using Core.UI;
using BRITEVEX.FeaturePromoPopup.View.Contract;
using BRITEVEX.Bonuses.API.Models.GeneralBonus;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Shared.Common;
using BRITEVEX.AutofacExtensions.Controllers;
using Core.Utils;
using Monosyne.Ext;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.FeaturePromoPopup.View;
using BRITEVEX.TextResources;
using BRITEVEX.CommonViews.Popups;

namespace BRITEVEX.FeaturePromoPopup.Controller
{
	public class FeaturePromoPopupShowController : UIControllerWithResultBase<Unit>
	{
		private readonly Parameters.FeaturePromoPopupShowControllerParameters _parameters;
		private readonly IDynamicAssetsService _dynamicAssetsService;
		private readonly IUserBonusService _bonusService;
		private readonly ExecutionStrategies _executionStrategies;
		private readonly IRemoteAssetsHandler _assetsHandler;
		/// <summary>
		/// Maps each SKU to a popup factory; CreatePopup builds no popup for a SKU missing here.
		/// </summary>
		private readonly Dictionary<SkuId, System.Func<PopupV3<Unit>>> _popupsFactoriesMap;
		/// <summary>
		/// Gift names for the error text; ShowErrorPopup falls back to the default gift name for
		/// SKUs missing here.
		/// </summary>
		private readonly Dictionary<SkuId, string> _giftsNamesMap;

		private PopupV3<Unit> _popup;
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(FeaturePromoPopupShowController));

		/// <summary>
		/// The popup of a bonus is chosen by its SKU: the premium-currency gift's (the SKU the second currency
		/// registers) shows the gems reward popup, named as gems in the error text.
		/// </summary>
		public FeaturePromoPopupShowController(UIFactory uiFactory, IOverlayFactory overlayFactory,
			Parameters.FeaturePromoPopupShowControllerParameters parameters, IDynamicAssetsService dynamicAssetsService,
			IUserBonusService bonusService, ExecutionStrategies executionStrategies, IRemoteAssetsHandler assetsHandler)
			: base(uiFactory, overlayFactory)
		{
			_parameters = parameters;
			_dynamicAssetsService = dynamicAssetsService;
			_bonusService = bonusService;
			_executionStrategies = executionStrategies;
			_assetsHandler = assetsHandler;
			_popupsFactoriesMap = new Dictionary<SkuId, System.Func<PopupV3<Unit>>>
			{
				{ SkuId.SlotoBucksSync, () => UIFactory.CreateAndInitialize<SecondCurrencyCollectBonusPopup>() }
			};
			_giftsNamesMap = new Dictionary<SkuId, string>
			{
				{ SkuId.SlotoBucksSync, AppResources.FeaturePromoErrorGiftName_Gems }
			};
		}

		public override bool HasFastInitialization => true;

		protected override void OnInitialize()
		{
		}

		protected override async void OnStart()
		{
			// The remote assets are requested and awaited before any popup is built.
			var isAssetsReady = await _assetsHandler.RequestAndWait("gems_reward_popup", StopToken, ViewContext, OverlayFactory);
			if (IsControllerAlive && isAssetsReady)
			{
				Log.Info("Popup resources ready");
				using (OverlayFactory.Show(ViewContext))
				{
					// The bonus is collected only after the popup has closed;
					// SecondCurrencyCollectBonusPopup closes from either of its buttons, so
					// closing it also leads to collection.
					await ShowCollectPopup();
					if (IsControllerAlive)
					{
						var result = await CollectSingleBonus();
						// A null result is left alone; only a non-null response with a null or
						// empty SkuUnitResults shows the error popup here.
						if (IsControllerAlive && result != null && result.SkuUnitResults.IsNullOrEmpty())
						{
							await ShowErrorPopup();
						}
					}
				}
			}

			Log.Info("Complete");
			// Complete runs on the asset-failure path too, so the parent's awaiting task finishes
			// even when nothing was shown.
			base.Complete(Unit.Nothing);
		}

		private async Task ShowCollectPopup()
		{
			Log.Info("ShowCollectPopup");
			var userBonus = _parameters.BonusInfo;
			CreatePopup(userBonus);
			// Text and background setup apply only when the popup implements
			// IFeaturePromoPopupView, texts first and background second, each only while the
			// controller is alive; the popup is shown either way.
			var promoPopup = _popup as IFeaturePromoPopupView;
			if (promoPopup != null && IsControllerAlive)
			{
				await SetTexts(promoPopup, userBonus);
				if (IsControllerAlive)
				{
					await SetBackground(promoPopup, userBonus);
				}
			}
			await ShowPopupView();
		}

		private void CreatePopup(UserBonus bonusInfo)
		{
			Log.Info("Create popup");
			if (_popupsFactoriesMap.TryGetValue(bonusInfo.BonusSkuId, out var popupFactory))
			{
				_popup = popupFactory();
			}
		}

		private Task<OperationResult<Unit>> ShowPopupView()
		{
			Log.Info("Show popup");
			return this.ShowPopup(_popup);
		}

		private async Task SetTexts(IFeaturePromoPopupView popup, UserBonus bonusInfo)
		{
			// Texts come back null for an invalid asset id, and then the popup's texts stay unset.
			var texts = await RequestTexts(bonusInfo.GetBonusInfo<GeneralGiftBonusInfo>().assetId);
			if (IsControllerAlive)
			{
				Log.Info($"Setting dynamic assets: texts count = {texts?.Count ?? 0}");
				// The bonus value is cast to int for the amount shown.
				if (texts != null) popup.SetTexts(texts, (int)bonusInfo.GetBonusValue());
			}
		}

		private async Task SetBackground(IFeaturePromoPopupView popup, UserBonus bonusInfo)
		{
			var stream = await RequestImageStream(bonusInfo.GetBonusInfo<GeneralGiftBonusInfo>().assetId);
			// With no stream, for example for an invalid asset id, the default background is left
			// as is.
			if (stream != null && IsControllerAlive)
			{
				Log.Info($"Setting dynamic assets: stream = {stream}");
				popup.SetDynamicBackground(stream);
			}
			else
			{
				Log.Warn($" Skipping dynamic asset. Stream {stream}, IsControllerAlive = {IsControllerAlive}.");
			}
		}

		private Task<Stream> RequestImageStream(string assetId)
		{
			Log.Info("Loading dynamic assets for id = " + assetId);
			// An invalid asset id returns an already completed null task without asking the
			// dynamic assets service.
			if (!AssetIdValidationModel.IsValid(assetId))
			{
				return Task.FromResult<Stream>(null);
			}
			return _dynamicAssetsService.GetMediaAssetWithCache(assetId, "backgroundUrl", StopToken);
		}

		private Task<Dictionary<string, string>> RequestTexts(string assetId)
		{
			if (!AssetIdValidationModel.IsValid(assetId))
			{
				return Task.FromResult<Dictionary<string, string>>(null);
			}
			return _dynamicAssetsService
				.GetTextAssets(assetId, FeaturePromoPopupAssetsTypesComposer.DynamicTexts, StopToken);
		}

		private Task<CollectUserBonusResponse> CollectSingleBonus()
		{
			Log.Info("CollectSingleBonus");
			// Collect is called once here, before the execution strategy wraps it; the lambda
			// hands back this same task.
			var collectTask = _bonusService.Collect(_parameters.BonusInfo.BonusId, _parameters.BonusInfo.BonusType, true);
			return Exec.AsyncBlock(() => collectTask)
				.With(func => _executionStrategies.ExecuteOnRecoverableException(func, OnException, null))
				.Build();
		}

		private Task OnException()
		{
			Log.Error("Failed to collect bonus with Id = " + _parameters.BonusInfo.BonusId);
			return ShowErrorPopup();
		}

		private Task ShowErrorPopup()
		{
			// Example: a SKU not in _giftsNamesMap gets FeaturePromoErrorGiftName_Default inserted
			// into the first error line.
			if (!_giftsNamesMap.TryGetValue(_parameters.BonusInfo.BonusSkuId, out string giftName))
			{
				giftName = AppResources.FeaturePromoErrorGiftName_Default;
			}

			return this
				.CreateAndShowPopup<GenericPopupResult, AbstractNode>(OverlayFactory, () =>
				{
					// A popup with a single OK button and no close button; the gift name fills the
					// format placeholder of the first line.
					return UIFactory
						.CreateAndInitialize<GenericPopup>()
						.WithOneButton(AppResources.Popups_btnName_Ok, AppResources.Popups_title_OopsEMark_upper,
							string.Format(AppResources.Feature_promo_collect_error_line0, giftName),
							AppResources.Feature_promo_collect_error_line1,
							AppResources.Feature_promo_collect_error_line2)
						.WithoutCloseButton();
				});
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			// _popup is null when the SKU had no factory, hence the null-tolerant dispose.
			_popup.DisposeIfNotNull();
		}
	}
}
