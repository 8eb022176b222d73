/*
 * Carries a single game id string; no other data travels with it.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Messaging
{
    public class TriggerSilverLionGameDto : IDto
    {
        public string GameId;
    }
}
