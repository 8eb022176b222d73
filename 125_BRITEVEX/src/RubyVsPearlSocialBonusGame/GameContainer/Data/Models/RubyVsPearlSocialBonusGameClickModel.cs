/*
 * Immutable snapshot of a social bonus mini-game click, extending the base click model with the
 * board items, attack and upgrade lists, round counters, a cease-fire flag, the social bonus id
 * and the player's team. Every value is fixed once in the constructor and exposed as a readonly
 * field.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data.Models
{
    public class RubyVsPearlSocialBonusGameClickModel : MiniGameClickModel
    {
        public readonly ItemDto[] IconsData;
        public readonly AttackInfo[] AttacksInfo;
        public readonly UpgradeInfo[] UpgradesInfo;
        public readonly int StepsLeft;
        public readonly int ExtraSpins;
        public readonly int Level;
        public readonly bool CeaseFire;
        public readonly string SocialBonusGuid;
        public readonly bool IsPearlTeam;

        /// <summary>
        /// The arrays are stored as given, so the caller and this model share them; readonly fixes
        /// only the references, and the array contents can still be changed.
        /// </summary>
        public RubyVsPearlSocialBonusGameClickModel(MiniGameClickState state, int stepsLeft, int level,
            int extraSpins, ItemDto[] iconsData, AttackInfo[] attacksInfo,
            UpgradeInfo[] upgradesInfo, bool ceaseFire, string socialBonusGuid, bool isPearlTeam) : base(state)
        {
            StepsLeft = stepsLeft;
            Level = level;
            ExtraSpins = extraSpins;
            IconsData = iconsData;
            AttacksInfo = attacksInfo;
            UpgradesInfo = upgradesInfo;
            CeaseFire = ceaseFire;
            SocialBonusGuid = socialBonusGuid;
            IsPearlTeam = isPearlTeam;
        }
    }
}
