/*
 * Builds a complete character view asynchronously. It first waits for the "social_lift_characters"
 * remote assets, optionally with an overlay in the given view context. It then creates the sounds,
 * the bubble and the character view for the requested character type, and attaches the first two
 * to the third. If any of the three comes back null, Create logs an error and returns null instead
 * of a partly built view.
 */
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Character.View.Bubble;
using BRITEVEX.SocialLift.Character.View.Sounds;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.SocialLift.Character.View.Factory
{
	public class CharacterViewFactory : ICharacterViewFactory
	{
	    /// <summary>
	    /// Fetches the logger from LogManager on every access instead of caching it.
	    /// </summary>
	    private XLog.Logger Log => LogManager.Default.GetLogger("CharacterViewFactory");
        
		private readonly IUIFactory _uiFactory;
		private readonly IOverlayFactory _overlayFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        
        public CharacterViewFactory(IUIFactory uiFactory, IOverlayFactory overlayFactory, IRemoteAssetsHandler assetsHandler)
		{
			_uiFactory = uiFactory;
			_overlayFactory = overlayFactory;
            _assetsHandler = assetsHandler;
        }

        public async Task<CharacterView> Create(CharacterViewParams param)
		{           
            // The bool returned by RequestResources is not looked at, so the views are created
            // whichever way the request ended.
            await RequestResources(param);
            // Sounds and bubble are created first; the character view, made from the scene of its
            // character type, holds both.
            var charactersSounds = await _uiFactory.CreateAndInitializeAsync<CharacterSounds>(param.Token);
            var characterBubble = await _uiFactory.CreateAndInitializeAsync<CharacterBubbleView>(param.Token);
            var characterView = await _uiFactory.CreateAsync<CharacterView, MultiSceneResourceAttribute>(true, param.CharacterType, param.Token);

            // The views are checked in a fixed order (sounds, bubble, character view), and only
            // the first null one is logged.
            if(CheckIfAnyNull(charactersSounds, characterView, characterBubble))
                return null;

            characterView.SetSubViews(charactersSounds, characterBubble);
            return characterView;
		}

        /// <summary>
        /// Both branches request the same asset key. WithOverlay adds the view context and the
        /// overlay factory to the request.
        /// </summary>
        private async Task<bool> RequestResources(CharacterViewParams param)
        {
            if (param.WithOverlay)
            {
                 return await _assetsHandler.RequestAndWait("social_lift_characters", param.Token,
                    param.ViewContext, _overlayFactory);
            }
            else
            {
                return await _assetsHandler.RequestAndWait("social_lift_characters", param.Token);
            }
        }

        /// <summary>
        /// Returns true as soon as one argument is null, after logging which view failed; it
        /// returns false only when all three exist.
        /// </summary>
        private bool CheckIfAnyNull(CharacterSounds charactersSounds, CharacterView characterView,
            CharacterBubbleView characterBubble)
        {
            if (charactersSounds == null)
            {
                Log.Error(LogCategory.Feature, $"Social lift: {nameof(CharacterSounds)} was not created.");
                return true;
            }
            
            if (characterBubble == null)
            {
                Log.Error(LogCategory.Feature, "Social lift: CharacterBubble was not created.");
                return true;
            }
            
            if (characterView == null)
            {
                Log.Error(LogCategory.Feature, $"Social lift: {nameof(CharacterView)} was not created.");
                return true;
            }

            return false;
        }
    }
}
