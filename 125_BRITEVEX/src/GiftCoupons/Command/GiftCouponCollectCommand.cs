/*
 * Collects a single gift coupon by token and reports the outcome as a GiftCollectCommandResult.
 * The API call is built with Exec.AsyncBlock, each With lambda wrapping the function in one
 * execution strategy. These cover a contact-support popup for remote no-response errors, a
 * no-internet retry, an error-code popup for API response errors, a contact-support popup for
 * other app errors, and a retry popup for retriable codes. On a non-null response the result
 * carries that one token and the shared stats model records one collected coupon; otherwise the
 * result is Empty.
 */
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using JetBrains.Annotations;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Dto;
using BRITEVEX.GiftCoupons.Service;
using BRITEVEX.TextResources;
using BRITEVEX.UIResources;
using BRITEVEX.Utils;

namespace BRITEVEX.GiftCoupons.Command
{
    [UsedImplicitly]
    public class GiftCouponCollectCommand : GiftCouponSafeEbCommand<GiftCollectCommandParams>
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IGiftCouponApi _api;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IUIFactory _uiFactory;
        private readonly IAllCouponsStatsModelStorage _statsModelStorage;

        public GiftCouponCollectCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IExecutionStrategies executionStrategies,
            IGiftCouponApi api,
            GenericCommandProxy commandProxy,
            IUIFactory uiFactory,
            IAllCouponsStatsModelStorage statsModelStorage) : base(responseWithTopic, busService)
        {
            _executionStrategies = executionStrategies;
            _api = api;
            _commandProxy = commandProxy;
            _uiFactory = uiFactory;
            _statsModelStorage = statsModelStorage;
        }

        protected override async Task ProcessCommandInternal(GiftCollectCommandParams param)
        {
            // Set before any await, so an exception swallowed by the base class leaves an Empty
            // result rather than an unassigned one.
            Result = GiftCollectCommandResult.Empty;
            IViewContext viewContext = param.ErrorPopupsViewContext;
            GiftCouponCollectedDto response = await Exec.AsyncBlock(async () =>
                {
                    return await _api.CollectGift(param.Token);
                })
                .With(func => _executionStrategies.ExecuteOnException<NoResponseException, GiftCouponCollectedDto>(func, async () =>
                {
                    // Shown only for NoResponseException instances whose IsLocal is false, per the
                    // predicate below.
                    await ShowContactSupportPopup(viewContext, AppResources.Popups_title_Oops,
                        AppResources.Popups_message_AnErrorOccurred);
                }, ex => !ex.IsLocal))
                .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, viewContext, null, param.StopToken))
                .With(func => _executionStrategies.ExecuteOnException<ApiResponseException, GiftCouponCollectedDto>(func,
                    async ex =>
                {
                    // This handler has no predicate, so every ApiResponseException it receives
                    // goes to ShowApiErrorPopup, which decides by error code whether to show a
                    // popup and which one.
                    await ShowApiErrorPopup(viewContext, ex.ErrorCode, param.StopToken);
                }))
                .With(func => _executionStrategies.ExecuteOnException<AppException, GiftCouponCollectedDto>(func,
                    async ex =>
                {
                    // Applies to any AppException this wrapper receives; the body joins two
                    // resource lines with a CRLF.
                    await ShowContactSupportPopup(viewContext, AppResources.Popups_title_OopsEMark,
                        AppResources.Popups_line_WeUnableCollectGift
                        + "\r\n" + AppResources.Popups_line_PleaseTryAgainLater);
                }))
                .With(func => _executionStrategies.RetryWithServiceErrorPopup<GiftCouponCollectedDto,
                    ApiResponseException>(func, viewContext, null, param.StopToken,
                    new PopupTextDescriptor(AppResources.Popups_title_OopsEMark,
                        AppResources.Popups_message_AnErrorOccurred,
                        AppResources.Popups_line_TryAgain_upper),
                    ex => GiftCouponErrorRegistry.IsRetriableError(ex.ErrorCode)))
                .Build();

            // A null response is the failure signal; the stats model is updated only after Result
            // already reports success.
            if (response != null)
            {
                Result = new GiftCollectCommandResult
                {
                    IsCollectedSuccessfully = true,
                    CollectedTokens = new[] {response.token}
                };

                var statsModel = await _statsModelStorage.GetStatsModel();
                // Exactly one coupon is tracked for this type, since one token was collected.
                statsModel.TrackCouponCollected(param.Type, 1);
            }
            else
            {
                // Sets Empty explicitly on the failure path; Result already held Empty from the
                // start of the method.
                Result = GiftCollectCommandResult.Empty;
            }
        }

        /// <summary>
        /// Maps an API error code to a popup. Nothing is shown once stopToken is cancelled, nor for
        /// the already-collected or user-to-user collect-limit codes; the expired, maintenance and
        /// could-not-be-collected codes each get their own popup, and any other code gets none.
        /// </summary>
        private async Task ShowApiErrorPopup(IViewContext viewContext, long errorCode, CancellationToken stopToken)
        {
            if (stopToken.IsCancellationRequested)
            {
                return;
            }

            if (GiftCouponErrorRegistry.IsCouponAlreadyCollectedError(errorCode)
                || GiftCouponErrorRegistry.IsUserToUserCouponCollectLimitExceeded(errorCode))
            {
                return;
            }

            if (GiftCouponErrorRegistry.IsUserToUserCouponExpired(errorCode))
            {
                await ShowContactSupportPopup(viewContext, AppResources.Popups_title_Sorry,
                    AppResources.Popups_line_GiftAlreadyExpired);
            }
            else if (GiftCouponErrorRegistry.IsCouponServerUnderMaintenance(errorCode))
            {
                await ShowMaintenancePopup(viewContext, stopToken);
            }
            else if (GiftCouponErrorRegistry.IsGiftCouldNotBeCollectedError(errorCode))
            {
                await ShowContactSupportPopup(viewContext, AppResources.Popups_title_SorryEMark,
                    AppResources.Popups_line_GiftCouldNotBeCollected);
            }
        }

        /// <summary>
        /// Builds the maintenance popup inside the factory lambda handed to the view context and
        /// passes stopToken along.
        /// </summary>
        private async Task ShowMaintenancePopup(IViewContext context, CancellationToken stopToken)
        {
            await context.CreateAndShowPopup(() =>
                    _uiFactory
                        .CreateAndInitialize<MaintenanceWithTitlePopup>()
                        .WithText(AppResources.Popups_message_WeAreWorking),
                stopToken);
        }

        /// <summary>
        /// Sends the ContactSupport command to ServicePopups through the generic command proxy,
        /// with an Ok button label.
        /// </summary>
        private async Task ShowContactSupportPopup(IViewContext viewContext,
            string title,
            string body)
        {
            await _commandProxy.Execute(
                "ServicePopups",
                "ContactSupport",
                new ContactSupportBusCommandParams(viewContext, new PopupTextDescriptor(title, body,
                    AppResources.Popups_btnName_Ok)));
        }
    }
}
