/*
 * Turns Baccarat API calls into immutable models. Each call runs through an execution strategy
 * that returns a fallback on recoverable exceptions: an empty array for guids, null for replies. A
 * null reply then becomes the matching Empty model. Game-info replies also store their bet names,
 * which PlayGame needs to turn bet indexes back into names. So a game must be loaded, started or
 * ignored before PlayGame is called.
 */
using System.Threading.Tasks;
using BRITEVEX.Baccarat.API;
using BRITEVEX.Baccarat.Model;
using System.Linq;
using Core;
using Monosyne.Ext;
using BRITEVEX.Baccarat.Dto;
using SF.Common.Utils;
using System.Collections.Generic;
using Core.Utils;

namespace BRITEVEX.Baccarat.Service
{
	public class BaccaratService : IBaccaratService
	{
		private readonly IBaccaratApi _baccaratApi;
		private readonly IExecutionStrategies _executionStrategies;

		/// <summary>
		/// Bet names from the last non-null game-info reply; PlayGame indexes into this array.
		/// </summary>
		private string[] _bets;

		public BaccaratService(IBaccaratApi baccaratApi, IExecutionStrategies executionStrategies)
		{
			_baccaratApi = baccaratApi;
			_executionStrategies = executionStrategies;
		}

		public async Task<BaccaratGameModel> GetBaccaratGameModelByFeatureId(string featureId)
		{
			var guids = await Exec.AsyncBlock(() => _baccaratApi
				.GetGameGuids(featureId))
				.With(func => _executionStrategies.ReturnOnRecoverableException(func, Array<string>.Empty))
				.Build();
			// Only the first guid is used. A null or empty list returns BaccaratGameModel.Empty
			// without making a second request.
			return !guids.IsNullOrEmpty() ? await GetBaccaratGameModelByGuid(guids.First()) : BaccaratGameModel.Empty;
		}

		public async Task<BaccaratGameModel> GetBaccaratGameModelByGuid(string guid)
		{
			var gameInfo = await Exec.AsyncBlock(() => _baccaratApi
				.GetGameInfo(guid))
				.With(func => _executionStrategies.ReturnOnRecoverableException(func, default(GameInfoDto)))
				.Build();
			return CreateBaccaratGameModelFromDto(guid, gameInfo);
		}

		public async Task<BaccaratGameModel> StartGame(string guid)
		{
			var gameInfo = await Exec.AsyncBlock(() => _baccaratApi
				.Start(guid))
				.With(func => _executionStrategies.ReturnOnRecoverableException(func, default(GameInfoDto)))
				.Build();
			return CreateBaccaratGameModelFromDto(guid, gameInfo);
		}


		public async Task<BaccaratGameModel> IgnoreGame(string guid)
		{
			var gameInfo = await Exec.AsyncBlock(() => _baccaratApi
				.Ignore(guid))
				.With(func => _executionStrategies.ReturnOnRecoverableException(func, default(GameInfoDto)))
				.Build();
			return CreateBaccaratGameModelFromDto(guid, gameInfo);
		}

		public async Task<BaccaratGameRoundModel> PlayGame(string guid, int[] bets, int round)
		{
			var dto = await Exec.AsyncBlock(() => _baccaratApi
				.Play(guid, bets.Select(i => _bets[i]).ToArray(), round))
				.With(func => _executionStrategies.ReturnOnRecoverableException(func, default(GameRoundDto)))
				.Build();
			return  CreateBaccaratGameModelFromDto(dto);
		}

		private BaccaratGameModel CreateBaccaratGameModelFromDto(string guid, GameInfoDto info)
		{
			if (info == null)
			{
				return BaccaratGameModel.Empty;
			}

			// Stored only for non-null replies, so a failed request keeps the previous bet names.
			_bets = info.bets;
			return new BaccaratGameModel(guid, info.chipsAmount, info.chipsValue, info.totalWin, info.state, info.bets,
				info.round);
		}

		private BaccaratGameRoundModel CreateBaccaratGameModelFromDto(GameRoundDto dto)
		{
			if (dto == null)
			{
				return BaccaratGameRoundModel.Empty;
			}

			// The capacity is set to the total card count, so the list never has to grow while it
			// fills.
			var roundCardCount = dto.playerCards.Length + dto.bankerCards.Length;

			var maxRoundCardsPost = System.Math.Max(dto.playerCards.Length, dto.bankerCards.Length);
			var roundCards = new List<CardModel>(roundCardCount);

			// Cards alternate player then banker at each position. For example, 3 player cards and
			// 2 banker cards give the order P0, B0, P1, B1, P2.
			for (var i = 0; i < maxRoundCardsPost; i++)
			{
				if (i < dto.playerCards.Length)
				{
					roundCards.Add(CreateCardModel("player", dto.playerCards[i]));
				}

				if (i < dto.bankerCards.Length)
				{
					roundCards.Add(CreateCardModel("banker", dto.bankerCards[i]));
				}
			}

			return new BaccaratGameRoundModel(dto.round, dto.chipsAmount, dto.win, dto.totalWin, dto.userWinChoices,
				dto.allWinOptions, roundCards);
		}

		private CardModel CreateCardModel(string owner, CardDto cardDto)
		{
			// The first part of the name picks the card type and the second becomes the lowercased
			// suit. A name with no underscore leaves one element, and reading arr[1] then raises.
			var arr = cardDto.name.Split('_');
			var type = arr[0];
			var name = arr[1];
			// Any first part that is not in the table, such as a number, becomes Simple.
			if (!_cardTypes.TryGetValue(type, out var cardType))
			{
				cardType = CardType.Simple;
			}

			// A first part of exactly "10" forces the value to 10; every other card keeps the
			// server's score.
			return new CardModel(type == "10" ? 10 : cardDto.score, name.ToLowerInvariant(), owner, cardType);
		}

		private static readonly Dictionary<string, CardType> _cardTypes = new Dictionary<string, CardType>
		{
			{ "ACE", CardType.Ace },
			{ "KING", CardType.King },
			{ "QUEEN", CardType.Queen },
			{ "JACK", CardType.Jack }
		};
	}
}
