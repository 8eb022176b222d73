/*
 * Declares two event bus command bindings under the PaymentPageTopic topic, each pairing a command
 * name with its command type and a string id. The constructor fills the list once and Bindings
 * exposes it; the module registers this binder as a single instance.
 */
using System.Collections.Generic;
using EventBus.Extensions.Commands;
using BRITEVEX.PaymentPageFacelift.Command;

namespace BRITEVEX.PaymentPageFacelift.Registration
{
	public class PaymentPageCommandBinder : BaseCommandBinder
	{
		private readonly List<CommandBinding> _bindings = new List<CommandBinding>();

		public PaymentPageCommandBinder(EventBus.IEventBusSubscriber subscriber)
			: base(subscriber)
		{
			_bindings.Add(new CommandBinding("PaymentPageTopic", "GetCachedPaymentPage", typeof(GetCachedPaymentPageCommand), "get_cached_payment_page_command"));
			_bindings.Add(new CommandBinding("PaymentPageTopic", "GetPaymentPageTemplateModel", typeof(GetPaymentPageTemplateModelCommand), "get_payment_page_model_command"));
		}

		public override System.Collections.Generic.IEnumerable<CommandBinding> Bindings
		{
			get { return _bindings; }
		}
	}
}
