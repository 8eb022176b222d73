/*
 * Supplies the fake-reel icon enumerator. CreateIconEnumerator builds a HappyRedSymbolEnumerator
 * sized from the fake-reels config, with the jackpot icon set, a random filler function and a
 * getter for the current spin response.
 */
using System;
using Monosyne;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using ReelsConfig = BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;

namespace BRITEVEX.Machines.Games.Game498.Slot.Icons
{
	internal class HappyRedIconEnumeratorComponent : FakeReelsIconEnumeratorComponent
	{
		private readonly Game _game;

		private readonly int[] _jackpotIcons = HappyRedConstans.JackpotIcons;

		public HappyRedIconEnumeratorComponent(Game game, PromotionsRepositoryComponent promotionEnabledProvider, IBetRange betRange) : base(game, promotionEnabledProvider, betRange)
		{
			_game = game;
		}

		protected override IIconEnumerator CreateIconEnumerator()
		{
			ReelsConfig.ViewReelsSize reelsSize = FakeReelsConfig.ReelsConfigProvider.GetReelSetSize();

			return new HappyRedSymbolEnumerator(_jackpotIcons, reelsSize.Width, reelsSize.Height, Params.Symbols, GetIconsRandomFunc(), null, false, GetCurrentResponse);
		}

		/// <summary>
		/// Passed as a delegate, so the enumerator reads the response that is current at each call,
		/// not the one at construction.
		/// </summary>
		private SpinResponseEx GetCurrentResponse()
		{
			return base.CurrentResponse;
		}

		/// <summary>
		/// Both the index argument and the lambda's argument are ignored. Each call picks a
		/// uniformly random entry of HappyRedConstans.SimpleIcons using the game's Random.
		/// </summary>
		protected Func<int, int> GetIconsRandomFunc(int index = 0)
		{
			return i => HappyRedConstans.SimpleIcons[_game.Random.Next(0, HappyRedConstans.SimpleIcons.Length)];
		}
	}
}
