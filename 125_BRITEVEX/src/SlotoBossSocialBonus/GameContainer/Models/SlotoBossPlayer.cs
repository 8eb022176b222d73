/*
 * Flattens a server player record, an optional user profile and the player's resolved vault into
 * read-only fields, filling in defaults where data is missing.
 */
using System;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Dtos;
using BRITEVEX.SocialBonus.Contracts;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.Models {
	public class SlotoBossPlayer {
		public readonly string UserId;

		public readonly bool IsNextPicker;
		public readonly bool IsCurrentPicker;

		public readonly int CharacterType;
		public readonly int SlotId;
		public readonly SlotoBossVault SelectedVault;

		public readonly string UserName;
		public readonly string ImageUrl = string.Empty;

		public readonly bool IsActive;
		public readonly bool IsOfferedForLevel;
		public readonly int SelectedItem;

		public readonly bool IsOfferNotTaken;
		public readonly int Multiplier;
		public readonly bool HasMadeDecision;

		public SlotoBossPlayer(PlayerInfoDto playerDto, SocialLiftUserDto userDto, SlotoBossVault selectedVault) {
			Multiplier = Convert.ToInt32(playerDto.multiplier);
			UserId = playerDto.userId;
			
			IsNextPicker = playerDto.next;
			IsCurrentPicker = playerDto.current;
			
			// Shifts a 1-based character id to 0-based, so 3 becomes 2. A missing id also gives 0.
			CharacterType = playerDto.characterId.HasValue ? playerDto.characterId.Value - 1 : 0;
			UserName = playerDto.userName ?? string.Empty;
			SlotId = playerDto.slotId;
			SelectedVault = selectedVault;
			
			IsActive = !playerDto.finishedGame;
			IsOfferedForLevel = playerDto.offered;
			// Set to -1 when the player holds no item.
			SelectedItem = playerDto.itemInfo?.id ?? -1;
			IsOfferNotTaken = playerDto.offeredLevelId == 0;
			if (userDto != null) {
				ImageUrl = userDto.image ?? string.Empty;
			}

			// Item ids from TakeItItemId (24) up are the non-vault choices, so a vault pick or no
			// item (-1) is not a decision.
			HasMadeDecision = SelectedItem >= SlotoBossSocialBonusConstants.TakeItItemId;
		}
	}
}
