/*
 * Event-bus command that turns a page response DTO into the payment page template model through
 * the injected builder and exposes the model as Result.
 */
using System.Threading.Tasks;
using ApiCommunication.ErrorHandling.Exceptions;
using EventBus;
using EventBus.Extensions.Commands;
using PaymentPageTemplate.Api.Contracts;
using PaymentPageTemplate.Api.Response;
using PaymentPageTemplate.Contracts;
using PaymentPageTemplate.Model.Builder;

namespace BRITEVEX.PaymentPageFacelift.Command
{
    public class GetPaymentPageTemplateModelCommand : EventBusCommand<PaymentPageTemplateGetPageResponseDto>
    {
        private readonly IPaymentPageTemplateModelBuilder _paymentPageTemplateModelBuilder;

        public GetPaymentPageTemplateModelCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IPaymentPageTemplateModelBuilder paymentPageTemplateModelBuilder) : base(responseWithTopic, busService)
        {
            _paymentPageTemplateModelBuilder = paymentPageTemplateModelBuilder;
        }

        /// <summary>
        /// Contains no await, so it finishes synchronously; an exception thrown by Build comes out
        /// through the returned task.
        /// </summary>
        protected override async Task ProcessCommand(PaymentPageTemplateGetPageResponseDto dto)
        {
            Result = _paymentPageTemplateModelBuilder.Build(dto);
        }
    }
}
