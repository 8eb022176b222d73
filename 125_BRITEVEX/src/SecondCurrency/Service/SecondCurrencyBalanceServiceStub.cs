/*
 * A do-nothing ISecondCurrencyBalanceService: refreshes complete at once, every balance reads as
 * 0, neither event is raised, and Dispose releases nothing.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.SecondCurrency.API.Model;

namespace BRITEVEX.SecondCurrency.Service
{
	public class SecondCurrencyBalanceServiceStub : ISecondCurrencyBalanceService, IDisposable
	{
		/// <summary>
		/// Unlike SecondCurrencyChanged, this event has no default handler, so it is null until
		/// someone subscribes.
		/// </summary>
		public event Action<double, CurrencyId, BalanceUpdateType> OnBalanceChanged;
		public event Action<SecondCurrencyInfo> SecondCurrencyChanged = delegate { };

		public Task RefreshBalance(BalanceUpdateType type)
		{
			return TaskUtils.CompletedTask;
		}

		public double GetCurrencyBalance(CurrencyId currencyId)
		{
			return 0;
		}

		public void Dispose()
		{
		}
	}
}
