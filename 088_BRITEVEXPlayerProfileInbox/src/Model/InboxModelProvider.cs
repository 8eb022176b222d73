/*
 * Collects inbox data from player profile page data into per-source caches and turns those caches
 * into inbox groups. InjectData must run first. It fills the coupon, mystery gift and promo code
 * caches, pushes bonus DTOs into the user bonus service, fetches the extend-gifts model, then
 * calls UpdateBonuses to read the bonuses back from that service. BuildModel combines the caches
 * with a freshly fetched rewarded video model, XHunt expired bonuses and the friends permission
 * state, and hands them to the group model builder. The caches persist between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using Linq.Extras;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.Api.Response;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.MysteryGift.API.Model;
using BRITEVEX.MysteryGift.API.Service.Dto;
using BRITEVEX.PlayerProfile.Inbox.Dto;
using BRITEVEX.PlayerProfile.Inbox.Model.Builder;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PromoCodes.API.Model;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.EventBus.CommandProxy;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UserBonuses;
using BRITEVEX.UserBonuses.API.Frontend.Dto;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Api.Model;
using SocialNetwork.Permissions;
using XLog;

namespace BRITEVEX.PlayerProfile.Inbox.Model
{
  public class InboxModelProvider : IInboxModelProvider
  {
    private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("InboxModelProvider");
    private readonly GenericCommandProxy _commandProxy;
    private readonly IInboxGroupModelBuilder _groupModelBuilder;
    private readonly IUserBonusServiceInjectable _bonusService;
    private readonly IPermissionsManager _permissionsManager;
    private readonly IGameSession _gameSession;
    private readonly IFeatureProvider _featureProvider;
    /// <summary>
    /// Every defined BonusTypeId value, so UpdateBonuses asks the bonus service for bonuses of all
    /// types.
    /// </summary>
    private readonly BonusTypeId[] _allSupportedBonusTypes = Enum.GetValues(typeof (BonusTypeId)).Cast<BonusTypeId>().ToArray<BonusTypeId>();
    private InboxExtendGiftsModel _inboxExtendGiftsModel;
    /// <summary>
    /// Replaced on every InjectData, so it is null when the page data lacks the coupons entry.
    /// BuildModel's log line reads it with null-conditional access.
    /// </summary>
    private PlayerProfileCouponDataDto _couponsCache;
    /// <summary>
    /// Starts empty and is replaced only when the injected data has a non-null aggregate; otherwise
    /// the previous contents stay.
    /// </summary>
    private List<MysteryGiftBonusModel> _mysteryBonusesCache = new List<MysteryGiftBonusModel>();
    private List<PromoCodeModel> _promoCodesCache = new List<PromoCodeModel>();
    /// <summary>
    /// Filled only by UpdateBonuses, so it stays empty until that method runs.
    /// </summary>
    private List<UserBonus> _bonusesCache = new List<UserBonus>();

    public InboxModelProvider(
      GenericCommandProxy commandProxy,
      IInboxGroupModelBuilder groupModelBuilder,
      IUserBonusServiceInjectable bonusService,
      IFeatureProvider featureProvider,
      IPermissionsManager permissionsManager,
      IGameSession gameSession)
    {
      this._commandProxy = commandProxy;
      this._groupModelBuilder = groupModelBuilder;
      this._bonusService = bonusService;
      this._featureProvider = featureProvider;
      this._permissionsManager = permissionsManager;
      this._gameSession = gameSession;
    }

    /// <summary>
    /// Reads the page data in a fixed order. Each early return on cancellation keeps the caches
    /// already set and skips the remaining steps, including UpdateBonuses.
    /// </summary>
    public async Task InjectData(
      PlayerProfilePageData data,
      CancellationToken stopToken)
    {
      InboxModelProvider.Log.Info("InjectData", (Exception) null);
      this._couponsCache = data.GetData<PlayerProfileCouponDataDto>("coupons-full");
      PlayerProfileMysteryBonusesDataDto mysteryBonusesData = data.GetData<PlayerProfileMysteryBonusesDataDto>("mystery-bonus-full");
      if (mysteryBonusesData?.aggregate != null)
        this._mysteryBonusesCache = mysteryBonusesData.aggregate.Select<MysteryBonusDto, MysteryGiftBonusModel>((Func<MysteryBonusDto, MysteryGiftBonusModel>) (dto => new MysteryGiftBonusModel(dto.token))).ToList<MysteryGiftBonusModel>();
      PlayerProfilePromoCodeDataDto promoCodeData = data.GetData<PlayerProfilePromoCodeDataDto>("promocode-full");
      if (promoCodeData != null)
      {
        // The promo code cache is refreshed only when the page data has promo code info; otherwise
        // the previous list is kept.
        object promoCodesResult = await this._commandProxy.Execute("PromoCodesEventBusTopic", "GetPromoCodeModels", (object) promoCodeData.promocodesInfo);
        // A result of any other type falls back to an empty list, so the Count in BuildModel's log
        // line stays valid.
        this._promoCodesCache = promoCodesResult as List<PromoCodeModel> ?? new List<PromoCodeModel>();
        if (stopToken.IsCancellationRequested)
          return;
      }
      PlayerProfileBonusesDataDto bonusesData = data.GetData<PlayerProfileBonusesDataDto>("bonus-frontend-supported-stage");
      // The supported-stage bonus data wins. The full bonus data is used only when that entry is
      // missing or its aggregate is null or empty.
      if (bonusesData == null || bonusesData.aggregate.IsNullOrEmpty<UserBonusDto>())
        bonusesData = data.GetData<PlayerProfileBonusesDataDto>("bonus-frontend-full");
      // Must finish before UpdateBonuses, because that method reads the bonuses back from the
      // bonus service rather than from these DTOs.
      await this.InjectBonusesInBonusService(bonusesData);
      if (stopToken.IsCancellationRequested)
        return;
      this._inboxExtendGiftsModel = await this.ExtractInboxExtendGiftsModel(data, stopToken);
      if (stopToken.IsCancellationRequested)
        return;
      this.UpdateBonuses();
    }

    public void UpdateBonuses()
    {
      InboxModelProvider.Log.Info("UpdateBonuses", (Exception) null);
      // Sorts by descending BonusTypeId value, then by ascending CreatedTs within a type. Example:
      // types 5, 3 and 5 created at 20, 10 and 10 come out as (5,10), (5,20), (3,10).
      this._bonusesCache = this._bonusService.GetBonusesByTypes(this._allSupportedBonusTypes, true).OrderByDescending<UserBonus, BonusTypeId>((Func<UserBonus, BonusTypeId>) (bonus => bonus.BonusType)).ThenBy<UserBonus, long>((Func<UserBonus, long>) (bonus => bonus.CreatedTs)).ToList<UserBonus>();
    }

    public async Task<List<InboxGroupModel>> BuildModel(
      bool videoAdForceUpdate,
      CancellationToken stopToken)
    {
      AdModel videoAdModel = await this.GetRewardedVideoModel(videoAdForceUpdate);
      bool needFriendsPermissions = false;
      bool sendGiftsSupported = false;
      // Without a social profile both flags stay false, so no permission item is requested and
      // coupons are withheld.
      if (this._gameSession.LoginMode.HasSocialProfile)
      {
        bool isFriendsPermissionGranted = false;
        sendGiftsSupported = this._gameSession.LoginMode.SupportsFriendGifts;
        try
        {
          isFriendsPermissionGranted = await this._permissionsManager.HasPermissionAsync(Permission.Friends);
        }
        catch (Exception ex)
        {
          InboxModelProvider.Log.Error("Can't retrieve friends permissions from social network", ex);
          // A failed permission check turns gift sending off. That also keeps
          // needFriendsPermissions false and withholds coupons.
          sendGiftsSupported = false;
        }
        // Example: friend gifts supported but permission not granted gives true; supported and
        // granted gives false.
        needFriendsPermissions = !isFriendsPermissionGranted & sendGiftsSupported;
      }
      // Coupons reach the builder only with a social profile, friend gifts supported and the
      // permission granted. Every other case gets an empty coupon list.
      PlayerProfileCouponDataDto coupons = this._gameSession.LoginMode.HasSocialProfile && sendGiftsSupported && !needFriendsPermissions ? this._couponsCache : new PlayerProfileCouponDataDto()
      {
        aggregate = new List<PlayerProfileCouponItemDto>()
      };
      // Reads _bonusesCache, so it sees only the bonuses loaded by the last UpdateBonuses.
      List<XHuntUserBonusInfo> xHuntExpiredBonuses = await this.GetXHuntExpiredBonuses(stopToken);
      InboxModelProvider.Log.Info(string.Format("BuildModel coupons {0}, bonuses {1}, xHuntBonuses {2}, mystery {3}, _promoCodesCache {4}", (object) this._couponsCache?.aggregate?.Count<PlayerProfileCouponItemDto>(), (object) this._bonusesCache.Count, (object) xHuntExpiredBonuses.Count, (object) this._mysteryBonusesCache.Count, (object) this._promoCodesCache.Count), (Exception) null);
      return this._groupModelBuilder.Build(coupons, this._bonusesCache, xHuntExpiredBonuses, this._mysteryBonusesCache, this._promoCodesCache, this._inboxExtendGiftsModel, videoAdModel, needFriendsPermissions);
    }

    /// <summary>
    /// Returns an empty list when the XHunt feature is off, when the command returns null, or when
    /// cancellation was requested while it ran. The current bonus cache and the token are passed to
    /// the command.
    /// </summary>
    private async Task<List<XHuntUserBonusInfo>> GetXHuntExpiredBonuses(
      CancellationToken stopToken)
    {
      List<XHuntUserBonusInfo> emptyList = new List<XHuntUserBonusInfo>();
      if (!this._featureProvider.IsFeatureIdEnabled(GameFeatureString.XHunt))
        return emptyList;
      XHuntExpiredBonuses data = await this._commandProxy.Execute<XHuntExpiredBonuses, XHuntBonusesContext>("BRITEVEX.XHunt", "GetXHuntExpiredBonuses", new XHuntBonusesContext((IEnumerable<UserBonus>) this._bonusesCache, stopToken));
      return data == null || stopToken.IsCancellationRequested ? emptyList : data.ExpiredBonuses.ToList<XHuntUserBonusInfo>();
    }

    private async Task InjectBonusesInBonusService(PlayerProfileBonusesDataDto bonusesDto)
    {
      // Missing bonus data is only logged. The bonus service is not refreshed, so UpdateBonuses
      // reads whatever the service already holds.
      if (bonusesDto?.aggregate == null)
      {
        InboxModelProvider.Log.Error("Bonuses data is null!", (Exception) null);
      }
      else
      {
        await this._bonusService.RefreshInjected(bonusesDto.aggregate);
      }
    }

    /// <summary>
    /// Runs only with the AdditionalGiftCards feature. It returns null when cancelled, when the
    /// template data is missing, or when the command result is not a PaymentPageTemplateModel;
    /// otherwise it wraps the first payment option.
    /// </summary>
    private async Task<InboxExtendGiftsModel> ExtractInboxExtendGiftsModel(
      PlayerProfilePageData data,
      CancellationToken stopToken)
    {
      if (this._featureProvider.IsFeatureIdEnabled(GameFeatureString.AdditionalGiftCards))
      {
        PaymentPageTemplateGetPageResponseDto paymentPageExtendGiftsDto = data.GetData<PaymentPageTemplateGetPageResponseDto>("payment-page-template");
        PaymentPageTemplateModel paymentPageTemplateModel = await this._commandProxy.Execute("PaymentPageTopic", "GetPaymentPageTemplateModel", (object) paymentPageExtendGiftsDto) as PaymentPageTemplateModel;
        if (stopToken.IsCancellationRequested || paymentPageExtendGiftsDto == null || paymentPageTemplateModel == null)
        {
          InboxModelProvider.Log.Info("InboxPageView hasn't been created, controller is not alive.", (Exception) null);
          return (InboxExtendGiftsModel) null;
        }
        return new InboxExtendGiftsModel(paymentPageTemplateModel.FirstPaymentOption);
      }
      return (InboxExtendGiftsModel) null;
    }

    /// <summary>
    /// Returns AdModel.Empty unless the InboxRewardedVideo check passes. That check uses
    /// IsSegmentIdEnabled, unlike the feature-id checks elsewhere in this class.
    /// </summary>
    private async Task<AdModel> GetRewardedVideoModel(bool videoAdForceUpdate)
    {
      AdModel adModel = AdModel.Empty;
      if (this._featureProvider.IsSegmentIdEnabled(GameFeature.InboxRewardedVideo))
        adModel = await this._commandProxy.Execute<AdModel, AdModelByPlacementParam>("BRITEVEX.RewardedVideos", "RewardedVideosGetAdByPlacement", new AdModelByPlacementParam()
        {
          Placement = AdPlacement.Inbox,
          ForceUpdate = videoAdForceUpdate
        });
      return adModel;
    }
  }
}
