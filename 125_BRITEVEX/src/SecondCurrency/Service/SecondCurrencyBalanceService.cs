/*
 * Keeps the local second-currency balances and notifies listeners when they change. The
 * constructor runs an initial refresh that polls the API for every active currency and subscribes
 * to balance-update messages. Both sources write into one SecondCurrencyBalanceModel: polled
 * balances pass a -1 timestamp, while messages pass their own. OnBalanceChanged fires only when
 * the model's Update reports a change. SecondCurrencyChanged fires for every message that has a
 * payload. Dispose sets a flag that also stops a subscription which finishes after disposal.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using Messaging;
using Monosyne.Ext;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Messaging;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.SecondCurrency.API.Model;
using BRITEVEX.SecondCurrency.Interface;
using BRITEVEX.SecondCurrency.Model;
using BRITEVEX.SecondCurrency.Model.Dto;
using BRITEVEX.SecondCurrency.Utils;
using SF.Common.Utils;

namespace BRITEVEX.SecondCurrency.Service
{
	public class SecondCurrencyBalanceService : ISecondCurrencyBalanceService, IDisposable
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SecondCurrencyBalanceService));
		/// <summary>
		/// Bonus types whose updates change the model silently, without OnBalanceChanged.
		/// </summary>
		private static readonly BonusTypeId[] IgnoredBonusTypeIds =
		{
			BonusTypeId.NewDailyGames
		};
		/// <summary>
		/// Event types that are also applied silently, without OnBalanceChanged.
		/// </summary>
		private static readonly string[] IgnoredEventTypes =
		{
			EventTypes.PlatformBalanceUpdate,
			EventTypes.NewDayBalanceUpdate
		};

		/// <summary>
		/// Currencies that are requested from the API and refreshed; a currency not listed here is
		/// never polled.
		/// </summary>
		private static readonly CurrencyId[] ActiveSecondCurrencies =
		{
			CurrencyId.Gems
		};

		private const string BalanceUpdate = "ips.balance.update";
		private const double ZeroBalanceAmount = 0.0;

		private readonly SecondCurrencyBalanceModel _balanceModel;
		private readonly IRenvatraMessagingService _messagingService;
		private readonly ISecondCurrencyApi _secondCurrencyApi;
		private readonly IExecutionStrategies _executionStrategies;
		private IDisposable[] _subscriptionTokens;
		private bool _disposed;

		public event Action<double, CurrencyId, BalanceUpdateType> OnBalanceChanged = delegate { };
		public event Action<SecondCurrencyInfo> SecondCurrencyChanged = delegate { };

		public SecondCurrencyBalanceService(IRenvatraMessagingService messagingService,
			ISecondCurrencyApi secondCurrencyApi, IExecutionStrategies executionStrategies)
		{
			_messagingService = messagingService;
			_secondCurrencyApi = secondCurrencyApi;
			_executionStrategies = executionStrategies;

			_balanceModel = new SecondCurrencyBalanceModel();
			// The returned task is not awaited, so the constructor returns before the first
			// balance arrives and subscribes to messages at the same time.
			RefreshBalance(BalanceUpdateType.Undefined);
			SubscribeMessaging();
		}

		public async Task RefreshBalance(BalanceUpdateType type)
		{
			var balancesPack = await RequestBalance();
			// The Empty pack is the fallback RequestBalance gets from the execution strategy, so
			// an API failure ends here with only a log line.
			if (balancesPack == SecondCurrencyBalancesPackDto.Empty || balancesPack.balances == null ||
				balancesPack.balances.Length == 0)
			{
				Log.Error("SecondCurrency. Balance model didn't update!");
				return;
			}

			foreach (var currencyId in ActiveSecondCurrencies)
			{
				// A currency missing from the response is still written to the model, as 0, so the
				// UI shows zero instead of a stale value.
				var balance = ZeroBalanceAmount;
				var secondCurrencyBalance = balancesPack.balances.FirstOrDefault(b => b.currencyId == currencyId);
				if (secondCurrencyBalance == null)
				{
					Log.Warn(
						$"SecondCurrency. For secondCurrency with id {currencyId} balance not received, showing zero balance");
				}
				else
				{
					balance = secondCurrencyBalance.balance;
				}

				// Polled balances carry -1 as their timestamp; the model's Update result alone
				// decides whether listeners are told.
				UpdateBalanceModel(currencyId, balance, type, -1);
			}
		}

		private Task<SecondCurrencyBalancesPackDto> RequestBalance()
		{
			// SecondCurrencyBalancesPackDto.Empty is handed to the execution strategy as its
			// fallback result, which RefreshBalance then checks for.
			return Exec.AsyncBlock(()=> _secondCurrencyApi.GetBalance(GetActiveSecondCurrenciesAsString()))
			           .With(func => _executionStrategies.ReturnOnRecoverableException(func, SecondCurrencyBalancesPackDto.Empty))
			           .Build();
		}

		private static string[] GetActiveSecondCurrenciesAsString()
		{
			var currencyNumbers = new string[ActiveSecondCurrencies.Length];
			for (int i = 0; i < ActiveSecondCurrencies.Length; i++)
			{
				// The "D" format writes the enum's underlying integer, so a member whose value is
				// 3 is sent as "3", not as its name.
				currencyNumbers[i] = ActiveSecondCurrencies[i].ToString("D");
			}
			return currencyNumbers;
		}

		private void UpdateBalanceModel(CurrencyId currencyId, double balance, BalanceUpdateType type, long updateTs)
		{
			if (_balanceModel.Update(currencyId, balance, updateTs))
			{
                Log.Info("SecondCurrency. Balance model updated successfully");
				// Listeners get the value read back from the model rather than the incoming
				// balance argument.
				OnBalanceChanged(_balanceModel.GetCurrencyValue(currencyId), currencyId, type);
			}
			else
            {
                Log.Info("SecondCurrency. Balance model already updated");
			}
		}

		private async void SubscribeMessaging()
		{
			var token = await _messagingService.Messenger.Subscribe<SeccondCurrencyBalanceUpdateMessage>(BalanceUpdate,
				OnBalanceUpdateMessage, null, MessageReplayMode.ReplayLastMessage);

			// Dispose can run while Subscribe is still pending; then the new token is disposed at
			// once and never stored.
			if (_disposed)
			{
				token?.Dispose();
				return;
			}

			_subscriptionTokens = new[] { token };
		}

		public void Dispose()
		{
			_disposed = true;
			_subscriptionTokens?.DisposeAll();
		}

		public double GetCurrencyBalance(CurrencyId currencyId)
		{
			return _balanceModel.GetCurrencyValue(currencyId);
		}

		private Task OnBalanceUpdateMessage(Message<SeccondCurrencyBalanceUpdateMessage> message)
		{
			if (message.Payload != null)
			{
				var payload = message.Payload;
				Log.Info($"SecondCurrency. Messaging OnBalanceUpdateMessage received, new balance = {payload.newBalance}, bonusTypeid = {payload.bonusTypeId}");
				if (IgnoredEventTypes.Contains(payload.eventType) ||
					IgnoredBonusTypeIds.Contains(message.Payload.bonusTypeId))
				{
					// Ignored types reach the model directly, bypassing UpdateBalanceModel, so
					// OnBalanceChanged is not raised for them.
					Log.Info("SecondCurrency. Updating balance without event");
					//special event that doesn't play event animation. Not send event.
					_balanceModel.Update(payload.currencyId, payload.newBalance, payload.timestamp);
				}
				else
                {
                    Log.Info("SecondCurrency. Updating balance");
					// Gems updates are reported as Undefined, which the balance view shows without
					// animation; other currencies are reported as PaymentSpend.
					UpdateBalanceModel(payload.currencyId, payload.newBalance,
						payload.currencyId == CurrencyId.Gems
							? BalanceUpdateType.Undefined
							: BalanceUpdateType.PaymentSpend, payload.timestamp);
				}

				// Raised for ignored and non-ignored updates alike, even when the model rejected
				// the value.
				SecondCurrencyChanged(new SecondCurrencyInfo(payload.currencyId, payload.newBalance));
			}

			return TaskUtils.CompletedTask;
		}
	}
}
