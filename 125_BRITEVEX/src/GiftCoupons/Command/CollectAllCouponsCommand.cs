/*
 * Collects every pending gift coupon in one API call and reports the outcome as a
 * GiftCollectCommandResult. The call is built with Exec.AsyncBlock, where each With lambda takes a
 * function and returns it wrapped by one execution strategy. Those strategies cover
 * contact-support popups for remote no-response and general app errors, a no-internet retry, a
 * maintenance popup for maintenance error codes, and a retry popup for retriable codes. A non-null
 * response counts as success; its coupon tokens go into the result, and their count is recorded in
 * the shared coupon stats model.
 */
using System;
using System.Linq;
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
using BRITEVEX.GiftCoupons.Model;
using BRITEVEX.GiftCoupons.Service;
using BRITEVEX.TextResources;
using BRITEVEX.UIResources;
using BRITEVEX.Utils;

namespace BRITEVEX.GiftCoupons.Command
{
    [UsedImplicitly]
    public class CollectAllCouponsCommand : GiftCouponSafeEbCommand<CollectAllCommandParams>
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IGiftCouponApi _api;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IUIFactory _uiFactory;
        private readonly IAllCouponsStatsModelStorage _statsModelStorage;

        public CollectAllCouponsCommand(ResponseWithTopic responseWithTopic,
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

        protected override async Task ProcessCommandInternal(CollectAllCommandParams param)
        {
            // Set before any await, so if an exception escapes to the base class, which logs and
            // swallows it, callers still read a defined failure result.
            Result = GiftCollectCommandResult.Empty;
            IViewContext viewContext = param.ErrorPopupsViewContext;
            CollectAllCouponsDto response = await Exec.AsyncBlock(async () =>
                {
                    return await _api.CollectAllCoupons();
                })
                .With(func => _executionStrategies.ExecuteOnException<NoResponseException, CollectAllCouponsDto>(func, async () =>
                {
                    // Shown only when the predicate below holds, that is for NoResponseException
                    // instances whose IsLocal is false.
                    await ShowContactSupportPopup(viewContext, AppResources.Popups_title_Oops,
                        AppResources.Popups_message_AnErrorOccurred);
                }, ex => !ex.IsLocal))
                .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, viewContext, null, param.StopToken))
                .With(func => _executionStrategies.ExecuteOnException<ApiResponseException, CollectAllCouponsDto>(func,
                async ex =>
                {
                    // Reached only for an ApiResponseException whose error code the registry
                    // classifies as server maintenance; this wrapper does not handle other API
                    // error codes.
                    await ShowMaintenancePopup(viewContext, param.StopToken);
                }, ex => GiftCouponErrorRegistry.IsCouponServerUnderMaintenance(ex.ErrorCode)))
                .With(func => _executionStrategies.ExecuteOnException<AppException, CollectAllCouponsDto>(func,
                    async ex =>
                {
                    // This wrapper has no predicate, so it applies to every AppException it
                    // receives; the body joins two resource lines with a CRLF.
                    await ShowContactSupportPopup(viewContext, AppResources.Popups_title_OopsEMark,
                        AppResources.Popups_line_WeUnableCollectGift
                        + "\r\n" + AppResources.Popups_line_PleaseTryAgainLater);
                }))
                .With(func => _executionStrategies.RetryWithServiceErrorPopup<CollectAllCouponsDto,
                    ApiResponseException>(func, viewContext, null, param.StopToken,
                    new PopupTextDescriptor(AppResources.Popups_title_OopsEMark,
                        AppResources.Popups_message_AnErrorOccurred,
                        AppResources.Popups_line_TryAgain_upper),
                    ex => GiftCouponErrorRegistry.IsRetriableError(ex.ErrorCode)))
                .Build();

            // A null response is the failure signal; a non-null response with no coupons still
            // counts as success.
            bool success = response != null;
            // A null response or a null collectedCoupons list both yield an empty array, so
            // CollectedTokens is never null; for example, three collected coupons give three
            // tokens.
            string[] collectedTokens = response?.collectedCoupons?.Select(dto => dto.token).ToArray() ?? new string[0];
            Result = new GiftCollectCommandResult
            {
                IsCollectedSuccessfully = success,
                CollectedTokens = collectedTokens
            };

            if (success)
            {
                // The stats update runs after Result is assigned, so a failure here is logged by
                // the base class while the success result stays in place; a success with zero
                // coupons tracks a count of 0.
                AllCouponsStatsModel model = await _statsModelStorage.GetStatsModel();
                model.TrackCouponCollected(param.Type, collectedTokens.Length);
            }
        }

        /// <summary>
        /// The popup is built inside the factory lambda handed to the view context, and stopToken
        /// is passed along with it.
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
        /// Routes the popup through the generic command proxy to the ServicePopups ContactSupport
        /// command, with an Ok button label.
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
