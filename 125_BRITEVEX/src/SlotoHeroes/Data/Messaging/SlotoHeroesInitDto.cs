/*
 * Init payload: machine ids where the feature is active, plus client asset keys.
 */
using SF.Common.Dto;

namespace BRITEVEX.SlotoHeroes.Data.Messaging
{
    public class SlotoHeroesInitDto : IDto
    {
        public int[] machines;
        public SlotoHeroesInitClientConfigDto clientConfig;
    }
}
