/*
 * Write-only payload naming the finished social bonus: Serialize puts the id under
 * "SocialBonusId", and there is no matching read step.
 */
namespace BRITEVEX.SlotoBossSocialBonus.Contracts
{
    using System.Collections.Generic;

    using global::EventBus.Events.Data;

    public class SocialBonusFinishData : IFastSerializable
    {
        public string SocialBonusId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object> { { "SocialBonusId", this.SocialBonusId } };
        }
    }
}
