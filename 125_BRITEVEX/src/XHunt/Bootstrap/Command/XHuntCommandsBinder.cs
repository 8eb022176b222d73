using EventBus;
using BRITEVEX.XHunt.Bootstrap.XHuntPayments.Command;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.XHunt.Bootstrap.Command
{
	/// <summary>
	/// Maps bus command names under the "BRITEVEX.XHunt" prefix to their handlers; callers depend on
	/// these exact strings.
	/// </summary>
	internal class XHuntCommandsBinder : GenericCommandBinder
	{
		public XHuntCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.XHunt")
		{
			Bind("OpenXHunt").To<OpenXHuntEventBusCommand>().Build();
			Bind("GetXHuntInfo").To<GetXHuntInfoEventBusCommand>().Build();
			Bind("GetXHuntExpiredBonuses").To<GetXHuntExpiredBonusesEventBusCommand>().Build();
			Bind("CheckHidePayment").To<CheckHidePaymentCommand>().Build();
		}
	}
}
