/*
 * Client asset keys from the init message; the machine controller requires watermarksIconAssetKey.
 */
using SF.Common.Dto;

namespace BRITEVEX.SlotoHeroes.Data.Messaging
{
    public class SlotoHeroesInitClientConfigDto : IDto
    {
        public string lobbyIconAssetKey;
        public string watermarksIconAssetKey;
    }
}
