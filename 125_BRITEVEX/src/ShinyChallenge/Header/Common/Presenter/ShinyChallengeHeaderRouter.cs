/*
 * Decides which header the challenge shows. During initialization it reads the skin's milestones
 * flag once and adds either the milestones header presenter or the default header presenter as its
 * only child. It then returns a completed task, so the choice is made synchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins;
using BRITEVEX.ShinyChallenge.Header.Common.Interactor;
using BRITEVEX.ShinyChallenge.Header.Default.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.ShinyChallenge.Header.Common.Presenter
{
    internal class ShinyChallengeHeaderRouter : PresenterBase
    {
        private readonly IShinyChallengeSkin _skin;
        private readonly IShinyChallengeHeaderInteractor _interactor;
        
        public ShinyChallengeHeaderRouter(
            IShinyChallengeSkin skin,
            IShinyChallengeHeaderInteractor interactor)
        {
            _skin = skin;
            _interactor = interactor;
        }
        
        protected override Task OnInitialize()
        {
            // Exactly one child is added, and the flag is read only here, so a skin change after
            // initialization does not swap the header.
            if (_skin.IsMilestonesHeaderSupported)
                AddChild<Milestones.Presenter.MilestonesHeaderPresenter>();
            else
                AddChild<DefaultHeaderPresenter>();
            
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            // nothing to do
        }
    }
}
