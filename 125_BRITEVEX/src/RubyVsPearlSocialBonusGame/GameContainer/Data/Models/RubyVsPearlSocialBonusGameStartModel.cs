/*
 * Immutable snapshot for the start of the social bonus mini-game, extending the base start model
 * with the board items, attack and upgrade lists, level, team and step counts. Unlike the click
 * model it also carries the total step count.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data.Models
{
    public class RubyVsPearlSocialBonusGameStartModel : MiniGameStartModel
    {
        public readonly ItemDto[] IconsData;
        public readonly AttackInfo[] AttacksInfo;
        public readonly UpgradeInfo[] UpgradesInfo;
        public readonly int StepsLeft;
        public readonly int TotalSteps;
        public readonly int Level;
        public readonly bool IsPearlTeam;

        /// <summary>
        /// Argument order differs from the click model: level comes after iconsData here, so
        /// positional calls must match this order.
        /// </summary>
        public RubyVsPearlSocialBonusGameStartModel(MiniGameStartState state, int stepsLeft, int totalSteps,
            ItemDto[] iconsData, int level, AttackInfo[] attacksInfo,
            UpgradeInfo[] upgradesInfo, bool isPearlTeam) : base(state)
        {
            StepsLeft = stepsLeft;
            IconsData = iconsData;
            Level = level;
            AttacksInfo = attacksInfo;
            UpgradesInfo = upgradesInfo;
            IsPearlTeam = isPearlTeam;
            TotalSteps = totalSteps;
        }
    }
}
