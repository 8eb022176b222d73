/*
 * Derives a player's before and after values from the step DTO, and adds avatar data when a
 * matching joined user is found.
 */
using BRITEVEX.SocialBonus.Contracts;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models
{
    public class PlayerInfo
    {
        public int Health;
        public ItemType ItemType;
        public int SlotId;
        public int MultiplierDiff;
        public bool IsReal;
        public int HealthFrom;
        public int MultiplierFrom;
        public int MultiplierByLevel;
        public string UserId;
        public bool IsActive;
        public string ImageUrl;
        public int CharacterType;

        public PlayerInfo(PlayerDto dto, SocialLiftUserDto userDto)
        {
            
            Health = dto.health;
            // Adds the change back to get the start value; for example, health 1 with diff 2 gives
            // HealthFrom 3. A player is active if it had health before this step.
            HealthFrom = dto.health + dto.healthDiff;
            IsActive = HealthFrom > 0;
            ItemType = dto.itemType;
            SlotId = dto.slotId;
            // A watermelon from an active player does not count toward the level gain, so for such
            // a player a multiplierDiff of 3 gives 2.
            MultiplierByLevel = dto.multiplierDiff - (dto.itemType == ItemType.WATERMELON && IsActive ? 1 : 0);
            MultiplierDiff = dto.multiplierDiff;
            // Multiplier before this step; for example, 5 with diff 2 gives 3.
            MultiplierFrom = dto.multiplier - dto.multiplierDiff;
            IsReal = !string.IsNullOrEmpty(dto.userId);
            UserId = dto.userId;
            if (userDto != null)
            {
                ImageUrl = userDto.image;
                // characterType is shifted down by one. When no user matched, ImageUrl stays null
                // and CharacterType stays 0.
                CharacterType = userDto.characterType - 1;
            }
        }
    }
}
