/*
 * Generates fake-reel symbols and cleans up the strips around the win window. GetNext adds 100 to
 * an id whose preceding symbol is a jackpot icon, and RevertedOffsetIconId removes that offset.
 * MapWinSymbols runs after the base mapping: it finds the first jackpot or wild free-spin icon in
 * a reel's win tape and redraws matching icons in a range beside the window. Depending on the
 * current response, it then clears jackpot or lotus icons from the jackpot reels' spun strips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Games.Game408.Slot;

namespace BRITEVEX.Machines.Games.Game498.Slot.Icons
{
	internal class HappyRedSymbolEnumerator : SymbolEnumerator
	{
		private readonly int[] _jackpotIcons;

		private const int WinReelRows = 3;

		private const int NotFoundJackpotIndex = -1;

		private readonly Func<SpinResponseEx> _spinResponseGetter;

		private const int Depth = 11;

		public HappyRedSymbolEnumerator(int[] jackpotIcons, int reelCount, int lineCount, IEnumerable<Symbol> symbols, Func<int, int> correctFunction, int[][] symbolReels = null, bool extendedBottomCorrection = false, Func<SpinResponseEx> spinResponseGetter = null) :
			base(reelCount, lineCount, symbols, correctFunction, symbolReels, extendedBottomCorrection)
		{
			_jackpotIcons = jackpotIcons;
            _spinResponseGetter = spinResponseGetter;
        }

		/// <summary>
		/// Looks at the id placed at the previous enumeration index. The base result is offset by
		/// 100 when that neighbour is in _jackpotIcons.
		/// </summary>
		public override int GetNext(int reelIndex, uint enumerationIndex)
		{
			int aboveJackpotId = SymbolPlacementSystem.GetDrawableId(reelIndex, enumerationIndex - 1U);

			// When the placement system returns -3, the neighbour id is regenerated from the base
			// enumerator instead.
			if (aboveJackpotId == -3)
			{
				aboveJackpotId = base.GetNext(reelIndex, enumerationIndex - 1U);
			}
			int result = base.GetNext(reelIndex, enumerationIndex);

			if (_jackpotIcons.Contains(aboveJackpotId))
			{
				return result + 100;
			}
			return result;
		}

		protected override void MapWinSymbols(int symbolReels)
		{
			base.MapWinSymbols(symbolReels);
			int winTapesJackPotIndex = GetWinReelsJackPotIndex(symbolReels);

			if (winTapesJackPotIndex != NotFoundJackpotIndex)
			{
				uint topCorrectionIndex = base.MappedWinIndex[symbolReels][0] + 1U;
				uint bottomCorrectionIndex = base.MappedWinIndex[symbolReels][WinReelRows - 1] - 1U;
				// The ranges depend on the row found. With WinReelRows 3, a hit at row 0 checks 3
				// items above and 1 below; a hit at row 2 checks 1 above and 3 below.
				int aboveCheckItems = AboveNumberItemsToBeChecked(winTapesJackPotIndex);
				int belowCheckItems = BelowNumberItemsToBeChecked(winTapesJackPotIndex);

				MapTopCorrectionByDepth(symbolReels, topCorrectionIndex, aboveCheckItems);
				AdjustBottomCorrectionByDepth(symbolReels, bottomCorrectionIndex, belowCheckItems);
			}
			// The getter is called on every mapping, so it must be supplied even though the
			// constructor defaults it to null. The free-spin check takes precedence, and lotus
			// icons are only cleared on a bonus when the last round was not free spins.
			SpinResponseEx response = _spinResponseGetter();
            if (response.Spin.WasFreeSpinsLastRound)
			{
				CorrectFakeReel(MightySilverbackConstants.JackpotReelIndexes, HappyRedConstans.JackpotIcons);
			}
			else if (response.IsBonus)
			{
				CorrectFakeReel(MightySilverbackConstants.JackpotReelIndexes, HappyRedConstans.LotusIcons);
			}
		}

		private void MapTopCorrectionByDepth(int symbolReels, uint topCorrectionIndex, int aboveCheckItems)
		{
			// Walks forward from topCorrectionIndex. Each hit is stored from the last slot of
			// MappedTopCorrectionIndex backward (checkedItem 1 goes to Length - 1), so
			// aboveCheckItems must not exceed that array's length.
			for (int checkedItem = 1; checkedItem <= aboveCheckItems; checkedItem++)
			{
				uint correctionIndex = (uint)(topCorrectionIndex + checkedItem - 1);
				int sameIconId = base.GetNext(symbolReels, correctionIndex);

				if (HappyRedConstans.JackpotIcons.Contains(sameIconId) || HappyRedConstans.WildFreeSpinIcons.Contains(sameIconId))
				{
					int remainingCheckableItems = base.MappedTopCorrectionIndex[symbolReels].Length - checkedItem;

					base.MappedTopCorrectionIndex[symbolReels][remainingCheckableItems] = correctionIndex;
					base.TopCorrectionTapes[symbolReels][remainingCheckableItems] = GenerateIndexBasedOnNeighbors(symbolReels, correctionIndex, sameIconId);
				}
			}
		}

		private void AdjustBottomCorrectionByDepth(int symbolReels, uint bottomCorrectionIndex, int belowCheckItems)
		{
			// Walks backward from bottomCorrectionIndex. For each hit, it first strips any offset
			// id from the following slot, then redraws the hit itself.
			for (int checkedItem = 1; checkedItem <= belowCheckItems; checkedItem++)
			{
				uint correctionIndex = (uint)(bottomCorrectionIndex - checkedItem + 1);
				int sameIconId = base.GetNext(symbolReels, correctionIndex);

				if (HappyRedConstans.JackpotIcons.Contains(sameIconId) || HappyRedConstans.WildFreeSpinIcons.Contains(sameIconId))
				{
					RemoveBottomFrame(symbolReels, correctionIndex);
					ChangeBottomJackpotIcon(symbolReels, correctionIndex, correctionIndex, sameIconId);
				}
			}
		}

		private static int AboveNumberItemsToBeChecked(int winTapesJackPotIndex)
		{
			return WinReelRows - winTapesJackPotIndex;
		}

		private static int BelowNumberItemsToBeChecked(int winTapesJackPotIndex)
		{
			return winTapesJackPotIndex + 1;
		}

		/// <summary>
		/// Redraws from CorrectFunction until the id differs from both ids at currentIconIndex ± 1,
		/// then returns that icon id; currentIconId is not consulted.
		/// </summary>
		private int GenerateIndexBasedOnNeighbors(int symbolReels, uint currentIconIndex, int currentIconId)
		{
			int nextIconId = base.GetNext(symbolReels, currentIconIndex + 1U);
			int previousIconId = base.GetNext(symbolReels, currentIconIndex - 1U);
			int newRandomIconId = base.CorrectFunction.Invoke(symbolReels);

			while (newRandomIconId == nextIconId || newRandomIconId == previousIconId)
			{
				newRandomIconId = base.CorrectFunction.Invoke(symbolReels);
			}

			return newRandomIconId;
		}

		private void RemoveBottomFrame(int symbolReels, uint currentIconIndex)
		{
			// Uses this class's GetNext rather than the base one, so the +100 offset is visible
			// here. An id of 100 or more is stored back without the offset.
			int belowJackpotId = GetNext(symbolReels, currentIconIndex + 1U);
			if (belowJackpotId >= 100)
			{
				int normalIconIndex = RevertedOffsetIconId(belowJackpotId);
				base.SymbolPlacementSystem.SetDrawableId(normalIconIndex, symbolReels, currentIconIndex + 1U);
			}
		}

		private void ChangeBottomJackpotIcon(int symbolReels, uint bottomCorrectionIndex, uint iconIndex, int currentIconId)
		{
			// Wraps the index to the spun reel's length; for example, index 32 on a 30-long reel
			// writes slot 2. The drawable id is still set at the unwrapped index.
			long normalizedBottomIndex = bottomCorrectionIndex >= base.SpinedReels[symbolReels].Length ? bottomCorrectionIndex % base.SpinedReels[symbolReels].Length : bottomCorrectionIndex;
			int index = GenerateIndexBasedOnNeighbors(symbolReels, iconIndex, currentIconId);

			base.SpinedReels[symbolReels][normalizedBottomIndex] = index;
			SymbolPlacementSystem.SetDrawableId(index, symbolReels, iconIndex);
		}

		/// <summary>
		/// Returns the first win-tape row holding a jackpot or wild free-spin icon, or -1 when
		/// there is none.
		/// </summary>
		private int GetWinReelsJackPotIndex(int symbolReels)
		{
			for (int index = 0; index < base.WinTapes[symbolReels].Length; index++)
			{
				if (HappyRedConstans.JackpotIcons.Contains(base.WinTapes[symbolReels][index]) ||
					HappyRedConstans.WildFreeSpinIcons.Contains(base.WinTapes[symbolReels][index]))
				{
					return index;
				}
			}
			return NotFoundJackpotIndex;
		}

		/// <summary>
		/// For each listed reel, scans Depth (11) slots starting one past the first win index,
		/// wrapping modulo the strip length. Any id found in iconsToCheck is replaced with a fresh
		/// draw from CorrectFunction(0).
		/// </summary>
		private void CorrectFakeReel(int[] reelIndexes, int[] iconsToCheck)
		{
			foreach (int jackpotReelIndex in reelIndexes)
			{
				uint i = MappedWinIndex[jackpotReelIndex][0] + 1U;

				for (uint iconIndex = i; iconIndex < i + Depth; iconIndex++)
				{
					int normalizedIconIndex = (int)(iconIndex >= SpinedReels[jackpotReelIndex].Length ? iconIndex % SpinedReels[jackpotReelIndex].Length : iconIndex);

					if (iconsToCheck.Contains(SpinedReels[jackpotReelIndex][normalizedIconIndex]))
					{
						int index = base.CorrectFunction.Invoke(0);
						SpinedReels[jackpotReelIndex][normalizedIconIndex] = index;
					}
				}
			}
		}

		private static int RevertedOffsetIconId(int iconId)
		{
			return iconId - 100;
		}
	}
}
