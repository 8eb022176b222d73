/*
 * Picks the reel icon shown in the N-in-a-row popup for a spin. GetIconId goes on only when the
 * spin has a combination. It first runs the CollectAdditionalInfo hook. GetMatchedWinLines then
 * keeps the lines that are long enough and pay coins, sorted by payout. GetCorrectIconId returns
 * the first icon on the best-paying line that IsIdCorrect accepts. If no line or icon qualifies,
 * the result is PopupIconInfo.Empty, whose Index is -1.
 */
using System.Linq;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using SM.DeviceInfo.Model.Interfaces;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.InGameNotifications.API.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.UI.Popups.NInRow;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Segmentation.API;
using Monosyne.Scene.V3;
using System;
using BRITEVEX.CommonViews.Contracts;
using Core.Controllers.Infra.Events;
using Core.Utils;
using XLog;
using BRITEVEX.Machines.Networking.Infos;
using SF.Common.Controllers.Infra;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups
{
	public class XInRowPopupComponent : XInRowPopupComponentBase
	{
		public XInRowPopupComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, CommandFactory commandFactory, IFeatureProvider featureProvider, IInGameNotificationsRepositoryProducer inGameNotificationsRepository, GenericCommandProxy commandProxy)
			: base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, commandProxy)
		{
		}

		public override PopupIconInfo GetIconId(SpinResponseEx response)
		{
			if (response.Combination.HasCombination)
			{
				CollectAdditionalInfo(response);
				var correctCombinations = GetMatchedWinLines(response);
				if (correctCombinations.Length > 0)
				{
					return GetCorrectIconId(correctCombinations, response);
				}
			}
			return PopupIconInfo.Empty;
		}

		protected virtual PopupIconInfo GetCorrectIconId(CombinationInfo[] winLines, SpinResponseEx response)
		{
			foreach (var combination in winLines)
			{
				foreach (var wli in combination.Icons)
				{
					// IsIdCorrect gets each candidate together with every icon id on the line. The
					// first icon it accepts wins, and Count is the length of the whole line, wilds
					// included.
					if (IsIdCorrect(wli.IconId, Params, combination.Icons.Select(i => i.IconId).ToArray()))
					{
						return new PopupIconInfo
						{
							Index = wli.IconId,
							Size = GetIconSize(),
							Count = combination.Icons.Count
						};
					}
				}
			}
			return PopupIconInfo.Empty;
		}

		/// <summary>
		/// Maps each position on the line to the icon id shown there through ToIconDrawId, so the
		/// array has one entry per position.
		/// </summary>
		protected virtual int[] GetIconDrawIds(SpinResponseEx response, BRITEVEX.GameNRE.Model.NreCombinationInfo winLine)
		{
			var result = new int[winLine.positions.Length];
			for (int i = 0; i < winLine.positions.Length; i++)
			{
				result[i] = ToIconDrawId(response.ViewReels, winLine.positions[i]);
			}
			return result;
		}

		protected virtual int GetIconsAmount(BRITEVEX.GameNRE.Model.NreCombinationInfo winLine)
		{
			return winLine.positions.Length;
		}

		protected virtual CombinationInfo[] GetMatchedWinLines(SpinResponseEx response)
		{
			// A line needs at least MinIconsForRowPopup icons and a positive coin value.
			// OrderByDescending is stable, so lines paying 50 and 20 coins are tried 50 first, and
			// lines with equal payouts keep their GetAll order.
			return response.Combination.GetAll()
				.Where(p => p.Icons.Count >= Params.MinIconsForRowPopup && response.Combination.GetCoinsByCombinationIds(new[] { p.Id }) > 0)
				.OrderByDescending(p => response.Combination.GetCoinsByCombinationIds(new[] { p.Id })).ToArray();
		}
	}
}
