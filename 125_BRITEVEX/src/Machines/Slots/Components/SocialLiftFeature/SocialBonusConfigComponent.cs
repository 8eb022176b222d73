/*
 * Picks this machine's social bonus from the configured Bonuses during initialization and exposes
 * its reward id and type, preferring an entry whose MachineId equals GameId.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftBonusFeature;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature
{
    public class SocialBonusConfigComponent : SlotComponentBase
    {
        public SocialLiftBonusFeature.SocialBonusType[] Bonuses;

        public Bonuses.API.Models.BonusTypeId RewardId { get; private set; }

        public string Type { get; private set; }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var socialBonus = Bonuses.FirstOrDefault(b => b.MachineId == this.GameId)
                              ?? Bonuses.First(b => b.MachineId <= 0);

            this.RewardId = socialBonus.RewardId;
            this.Type = socialBonus.Type;
        }
    }
}
