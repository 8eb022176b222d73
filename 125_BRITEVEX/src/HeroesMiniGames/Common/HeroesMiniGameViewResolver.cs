/*
 * Builds a hero indication view for a hero id and level through the UI factory, or returns null
 * for an unsupported id.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.HeroesMiniGames.UI;

namespace BRITEVEX.HeroesMiniGames.Common
{
    public class HeroesMiniGameViewResolver
    {
        #region Dependencies

        private readonly UIFactory _uiFactory;

        #endregion

        #region Construction

        public HeroesMiniGameViewResolver(UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        #endregion

        #region Public Methods

        public async Task<IHeroIndication> ResolveIndicationForHero(int heroId, int level)
        {
            // Only hero ids 1 and 2 have a view; any other id returns null.
            if (heroId < 1 || heroId > 2)
            {
                return null;
            }
            
            // Converts the one-based hero id to a zero-based resource index, so hero 2 loads index
            // 1.
            var index  = heroId - 1;
            var view = await _uiFactory.CreateAsync<HeroMiniGameView, MultiSceneResourceAttribute>(true, index);
            view.SetLevel(level);
            return view;
        }

        #endregion
    }
}
