/*
 * Builds the album info area by attaching one child presenter per indication, each given the
 * sub-view it controls. The end countdown, WOS, ace and progress indications get their own views.
 * The shiny challenge, recompletion, conversion, ace challenge and shiny wand presenters all
 * receive the same BottomRightContainer. Initialization returns as soon as the children are added
 * and does not wait for them.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Recompletion.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Model;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.View;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    public class AlbumInfoPresenter : PresenterBase
    {
        private readonly IAlbumInfoView _view;
        
        public AlbumInfoPresenter(IAlbumInfoView view)
        {
            _view = view;
        }

        /// <summary>
        /// The countdown child is added first; that presenter hides its own view when the timer is
        /// disabled or runs out.
        /// </summary>
        protected override Task OnInitialize()
        {
            AddChild<AlbumEndCountdownPresenter, IAlbumEndTimerView>(_view.AlbumFinishTimerView);
            
            AddChild<AlbumWosIndicationPresenter, IAlbumWosIndicationView>(_view.WosIndicationView);
            AddChild<AlbumAceIndicationPresenter, IAlbumAceIndicationView>(_view.AceIndicationView);
            AddChild<AlbumProgressIndicationPresenter, IAlbumProgressIndicationView>(_view.ProgressIndicationView);
            
            AddChild<AlbumShinyChallengeIndicationPresenter, IIndicationsContainer>(_view.BottomRightContainer);
            AddChild<AlbumRecompletionIndicationPresenter, IIndicationsContainer>(_view.BottomRightContainer);
            AddChild<AlbumConversionIndicationPresenter, IIndicationsContainer>(_view.BottomRightContainer);
            AddChild<AlbumAceChallengeIndicationPresenter, IIndicationsContainer>(_view.BottomRightContainer);
            
            // Unlike the other bottom-right presenters, this one takes a Parameters object, which
            // also sets its location to Gallery.
            AddChild<AlbumShinyWandIndicationPresenter, AlbumShinyWandIndicationPresenter.Parameters>
                (new AlbumShinyWandIndicationPresenter.Parameters { IndicationsContainer = _view.BottomRightContainer, Location = AlbumShinyWandIndicationLocation.Gallery });
            
            return Task.CompletedTask;
        }

        protected override void OnDispose() { }
    }
}
