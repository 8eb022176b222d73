/*
 * Shows and hides the information tooltip through an animation builder. A flag ensures a state
 * change is queued only when the tooltip actually switches between shown and hidden.
 */
using BRITEVEX.AnimationBuilder.Contracts.Builders;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Controllers
{
    public class InfoTooltipController
    {
        private bool _isActive;

        public void Show(IAnimationBuilder builder)
        {
            if (_isActive)
            {
                return;
            }

            builder.State.ChangeState("information_tooltip", "show");
            _isActive = true;
        }
        
        public void Hide(IAnimationBuilder builder)
        {
            if (!_isActive)
            {
                return;
            }

            builder.State.ChangeState("information_tooltip", "hide");
            _isActive = false;
        }
    }
}
