/*
 * Raw payload of an incoming item message; the builder rejects it when any field is null or empty.
 */
using SF.Common.Dto;

namespace BRITEVEX.ClansMascot.PrepareItemReceived.Model.Dto
{
    public class MascotItemMessagingDto : IDto
    {
        public string challengeId;
        public string itemId;
        public string rewardId;
        public string bundleId;
        public string clanId;
    }
}
