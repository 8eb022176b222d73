/*
 * Request options for hero game info: a selection criterion plus two flags, UseCache and
 * ExtractRecompletionInfo, that both default to false.
 */
namespace BRITEVEX.HeroGameCore.Api.Parameters
{
    public class GetHeroGameInfoParameters
    {
        public GetHeroGameInfoParameters(ExtractCriteria criteria, bool useCache = false, bool extractRecompletionInfo = false)
        {
            Criteria = criteria;
            UseCache = useCache;
            ExtractRecompletionInfo = extractRecompletionInfo;
        }

        public ExtractCriteria Criteria { get; }
        public bool UseCache { get; }
        public bool ExtractRecompletionInfo { get; }

        /// <summary>
        /// ExtractCriteria is abstract and holds no data itself; AlbumCriteria carries an album id
        /// and HeroCriteria a hero id, so code reading Criteria must test its runtime type to reach
        /// either value.
        /// </summary>
        public abstract class ExtractCriteria
        {
            protected ExtractCriteria() { }
        }

        public class AlbumCriteria : ExtractCriteria
        {
            public AlbumCriteria(int albumId)
            {
                AlbumId = albumId;
            }

            public int AlbumId { get; }
        }

        public class HeroCriteria : ExtractCriteria
        {
            public HeroCriteria(int heroId)
            {
                HeroId = heroId;
            }

            public int HeroId { get; }
        }
    }
}
