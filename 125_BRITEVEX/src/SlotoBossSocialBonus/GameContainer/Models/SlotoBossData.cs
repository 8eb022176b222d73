/*
 * Turns one server state record into the immutable snapshot the mini-game reads. Boosters are
 * wrapped first, then a fixed set of vaults that each look up their booster, then players that
 * each look up their vault, so this order must stay. Round flags come from the raw fields, and
 * per-player flags come from the player entry whose id matches the local user.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Dtos;
using BRITEVEX.SocialBonus.Contracts;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.Models {
	public class SlotoBossData {
		public readonly SlotoBossPlayer[] Players;
		public readonly SlotoBossMultiplier[] Multipliers;
		public readonly SlotoBossVault[] Vaults;
		public readonly SlotoBossPlayer CurrentPlayer;

		public readonly bool GameOver;
		public readonly bool IsLevelStarted;

		public readonly bool IsStartOfferChoosingRound;
		public readonly string BonusUid;
		public readonly bool IsLastRoundForLevel;
		public readonly bool IsAutoPick;
		public readonly int PicksLeft;

		public readonly SlotoBossPlayer NextPicker;
		public readonly SlotoBossPlayer CurrentPicker;

		public readonly bool IsCurrentPlayerNextPicker;
		public readonly bool IsStartGame;

		public readonly bool IsCurrentPlayerActive;
		public readonly bool IsCurrentPlayerOfferRound;

		public readonly int Offer;
		public readonly int[] OfferHistory;
		public readonly int TimerInterval;
		public readonly double StartTimerTimeStamp;

		public readonly bool IsPicksEmpty;

		public readonly bool IsCurrentPlayerTradeRound;

		public readonly int Level;
		public readonly int KeepMultiplier;
		public readonly int TradeMultiplier;
		public readonly int[] OfferedMultipliers;
		public readonly SlotoBossBooster[] Boosters;

		public readonly bool IsCurrentPlayerPicker;
		public readonly bool IsStartBoosterRound;
		public readonly SlotoBossBoosterType AppliedBoosterType;
		public readonly bool IsChoosingOfferRound;
		public readonly bool IsOfferRound;

		public readonly bool IsTradeRound;
		public readonly bool IsVaultPickingRound;
		public readonly SlotoBossMultiplier[] ChangedMultipliers;

		public SlotoBossData(SlotoBossDto dto, SocialLiftUserDto[] users, string userId, bool isInRoom) {
			// An unknown booster string makes this indexer throw, which aborts the whole snapshot.
			AppliedBoosterType = SlotoBossSocialBonusConstants.BoosterTypeMap[dto.boosterApplied];
			KeepMultiplier = dto.keepMultiplier;
			TradeMultiplier = dto.tradeMultiplier;
			OfferHistory = dto.offerHistory;
			Offer = dto.offer;

			Multipliers = dto.multiplierInfos.Select(m => new SlotoBossMultiplier(m)).ToArray();
			ChangedMultipliers = dto.modifiedMultiplierInfos?.Select(m => new SlotoBossMultiplier(m)).ToArray() ??
			                     Array.Empty<SlotoBossMultiplier>();
			GameOver = dto.gameOver;
			IsLevelStarted = dto.levelStarted;
			PicksLeft = dto.picksLeft;
			IsPicksEmpty = dto.picksLeft == 0;
			BonusUid = dto.uid;

			IsStartGame = dto.roundId == 0;

			Boosters = dto.boosters.Select(b => new SlotoBossBooster(b)).ToArray();
			// Vault ids are always 0 to VaultsCount-1. An index with no matching selected item
			// becomes a closed vault with no multiplier.
			Vaults = Enumerable.Range(0, SlotoBossSocialBonusConstants.VaultsCount)
				.Select(index => CreateSlotoBossVault(index, dto, Boosters)).ToArray();

			// Needs Vaults filled first, since each player points at the vault whose id equals its
			// item id.
			Players = dto.players.Select(p => CreateSlotoBossPlayer(p, users, Vaults)).ToArray();

			IsOfferRound = dto.offerRound;
			// Choosing an offer needs every booster applied, or no boosters at all. With some
			// applied and some not, neither this flag nor IsStartBoosterRound is true.
			IsChoosingOfferRound = IsOfferRound && (Boosters.IsNullOrEmpty() || Boosters.All(b => b.IsApplied));
			// True only while no player has yet been offered for this level.
			IsStartOfferChoosingRound = IsChoosingOfferRound && Players.All(p => !p.IsOfferedForLevel);
			IsLastRoundForLevel = !dto.offerRound && IsPicksEmpty;

			// Scaled by 1000, so wait 15 gives 15000, in the same unit as the millisecond
			// timestamps.
			TimerInterval = dto.wait * 1000;
			// Moves the server's timer start onto the local clock. With timerStartedTs 1000,
			// eventTs 5000 and local now 5200, the offset is 200 and the start becomes 1200.
			StartTimerTimeStamp = dto.timerStartedTs + CalculateMismatchTime(dto.eventTs);

			IsAutoPick = dto.autoClick;
			IsTradeRound = dto.level == SlotoBossSocialBonusConstants.LastLevelIndex;

			// Null when the local user is not among the players, which makes every per-player flag
			// below false.
			CurrentPlayer = Players.FirstOrDefault(p => p.UserId == userId);
			NextPicker = Players.FirstOrDefault(p => p.IsNextPicker);
			CurrentPicker = Players.FirstOrDefault(p => p.IsCurrentPicker);

			// Also false during auto-pick, after the player has finished, and in room mode.
			IsCurrentPlayerNextPicker = CurrentPlayer != null && CurrentPlayer.IsNextPicker && !IsAutoPick
			                                                  && CurrentPlayer.IsActive && !isInRoom;
			IsCurrentPlayerPicker = CurrentPlayer != null && CurrentPlayer.IsCurrentPicker;
			IsCurrentPlayerOfferRound = CalculateIfIsCurrentPlayerOfferedRound(CurrentPlayer, IsChoosingOfferRound);
			// Counts only a SelectedItem of KeepItemId or higher (26 and up). Vault picks and the
			// take or leave choices do not count.
			IsCurrentPlayerTradeRound = IsTradeRound && CurrentPlayer != null &&
			                            !(CurrentPlayer.SelectedItem < SlotoBossSocialBonusConstants.KeepItemId);
			IsCurrentPlayerActive = CalculateIfCurrentPlayerIsActive(CurrentPlayer, IsChoosingOfferRound, isInRoom);

			Level = dto.level;
			OfferedMultipliers = GetOfferedMultipliers(dto);

			IsStartBoosterRound = IsOfferRound && !Boosters.IsNullOrEmpty() &&
			                      Boosters.All(b => !b.IsApplied);

			IsVaultPickingRound = !IsTradeRound && !IsOfferRound;
		}

		private static double CalculateMismatchTime(double serverTime) {
			return DateTime.UtcNow.ToUnixTimeTotalMilliseconds() - serverTime;
		}

		/// <summary>
		/// History comes first, then offer, keep and trade, each added only if it is positive.
		/// History [2,3], offer 5, keep 0 and trade 4 give [2,3,5,4].
		/// </summary>
		private static int[] GetOfferedMultipliers(SlotoBossDto dto) {
			var offeredRawMultipliers = dto.offerHistory.ToList();
			if (dto.offer > 0) {
				offeredRawMultipliers.Add(dto.offer);
			}

			if (dto.keepMultiplier > 0) {
				offeredRawMultipliers.Add(dto.keepMultiplier);
			}

			if (dto.tradeMultiplier > 0) {
				offeredRawMultipliers.Add(dto.tradeMultiplier);
			}

			return offeredRawMultipliers.ToArray();
		}

		private static SlotoBossPlayer CreateSlotoBossPlayer(PlayerInfoDto player, SocialLiftUserDto[] users,
			SlotoBossVault[] vaults) {
			// A missing users array or no matching user leaves the profile null, so the player
			// keeps an empty image url.
			var user = users?.FirstOrDefault(u => player.userId == u.userId);
			var selectedVault = GetSelectedVault(player, vaults);
			return new SlotoBossPlayer(player, user, selectedVault);
		}

		private static SlotoBossVault GetSelectedVault(PlayerInfoDto player, SlotoBossVault[] vaults) {
			if (player.itemInfo == null) {
				return null;
			}

			// Item ids outside the vault range, such as the take or leave choices, match no vault
			// and give null.
			return vaults.FirstOrDefault(v => v.Id == player.itemInfo.id);
		}

		private static SlotoBossVault CreateSlotoBossVault(int index, SlotoBossDto dto,
			SlotoBossBooster[] boosters) {
			var vaultDto = dto.selectedItems.FirstOrDefault(s => s.id == index);
			var multiplier = vaultDto == null ? null : new SlotoBossMultiplier(vaultDto.multiplierId, vaultDto.multiplier);
			var booster = boosters.FirstOrDefault(b => b.VaultId == index);
			return new SlotoBossVault(index, GetVaultState(vaultDto, dto), multiplier, booster);
		}

		/// <summary>
		/// Checks run in priority order. No item means Closed, and the first picked item is Moved
		/// even in offer rounds. An item from another level, or any item during an offer round, is
		/// Opened. Only an item picked in the current level outside offer rounds is Selected.
		/// </summary>
		private static VaultState GetVaultState(ItemInfoDto vaultDto, SlotoBossDto dto) {
			if (vaultDto == null) {
				return VaultState.Closed;
			}

			if (vaultDto.id == dto.firstPickedId) {
				return VaultState.Moved;
			}

			if (vaultDto.levelId != dto.level || dto.offerRound) {
				return VaultState.Opened;
			}

			return VaultState.Selected;
		}

		/// <summary>
		/// Absent, finished or in-room players are never active. During offer choosing, only
		/// players not yet offered for the level are active.
		/// </summary>
		private static bool CalculateIfCurrentPlayerIsActive(SlotoBossPlayer player, bool isOfferChoosing, bool isInRoom) {
			if (player == null || !player.IsActive || isInRoom) {
				return false;
			}

			return !isOfferChoosing || !player.IsOfferedForLevel;
		}

		/// <summary>
		/// True only in the choosing round, when the player's item is the take (24) or leave (25)
		/// choice.
		/// </summary>
		private static bool CalculateIfIsCurrentPlayerOfferedRound(SlotoBossPlayer player, bool isOfferChoosing) {
			return isOfferChoosing && player != null && (player.SelectedItem == SlotoBossSocialBonusConstants.TakeItItemId
			                                             || player.SelectedItem ==
			                                             SlotoBossSocialBonusConstants.LeaveItItemId);
		}
		
	}
}
