/*
 * Loot-box creation message from the server; the machine controller republishes only
 * clientInfo.collection on the event bus.
 */
using SF.Common.Dto;

namespace BRITEVEX.SlotoHeroes.Data.Messaging
{
    public class SlotoHeroesLootBoxCreatedDto : IDto
    {
        public string guid;
        public string type;
        public SlotoHeroesLootBoxCreatedClientInfoDto clientInfo;
    }

    public class SlotoHeroesLootBoxCreatedClientInfoDto : IDto
    {
        public string collection;
    }
}
