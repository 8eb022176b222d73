/*
 * Gives callers the extra-picks model for a payment page, gated by a segment feature flag.
 * GetPaymentRewards checks IsFeatureOn first. It then calls the API inside an Exec.AsyncBlock
 * wrapped by ExecutionStrategies.ReturnOnRecoverableException, with null as the fallback value.
 * Finally it hands the reply to PaymentExtraPickModelBuilder, which turns a null reply into the
 * empty model.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.ExtraPicksIndication.Api;
using BRITEVEX.ExtraPicksIndication.Model;
using BRITEVEX.ExtraPicksIndication.Model.Dto;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Common;
using BRITEVEX.Shared.ExtraPicksIndication.Model;
using BRITEVEX.Shared.ExtraPicksIndication.Service;


namespace BRITEVEX.ExtraPicksIndication.Service
{
    public class ExtraPicksIndicationService : IExtraPicksIndicationService
    {
        private readonly IExtraPicksIndicationApi _extraPicksIndicationApi;
        private readonly PaymentExtraPickModelBuilder _paymentExtraPickModelBuilder;
        private readonly ExecutionStrategies _executionStrategies;
        private readonly IFeatureProvider _featureProvider;

        public ExtraPicksIndicationService(IExtraPicksIndicationApi extraPicksIndicationApi, 
            PaymentExtraPickModelBuilder paymentExtraPickModelBuilder,
            ExecutionStrategies executionStrategies,
            IFeatureProvider featureProvider)
        {
            _extraPicksIndicationApi = extraPicksIndicationApi;
            _paymentExtraPickModelBuilder = paymentExtraPickModelBuilder;
            _executionStrategies = executionStrategies;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// Evaluated anew on each access; the value is not cached.
        /// </summary>
        public bool IsFeatureOn => _featureProvider.IsSegmentIdEnabled(GameFeature.ExtraPicksIndication);

        public async Task<PaymentExtraPickModel> GetPaymentRewards(int paymentPageType, int[] optionIds)
        {
            // When the ExtraPicksIndication segment is off, no request is sent and the empty model
            // is returned.
            if (!IsFeatureOn)
            {
                return PaymentExtraPickModel.Empty;
            }

            // null is the fallback value given to the strategy, and BuildExtraPickModel turns a
            // null dto into PaymentExtraPickModel.Empty, so that case also yields the empty model.
            var dto = await Exec.AsyncBlock(() => _extraPicksIndicationApi.GetPaymentRewards(paymentPageType, optionIds))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as ExtraPicksRewardsDto))
                .Build();

            return _paymentExtraPickModelBuilder.BuildExtraPickModel(dto);
        }
    }
}
