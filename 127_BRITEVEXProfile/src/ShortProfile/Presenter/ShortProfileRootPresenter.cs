/*
 * Root presenter of the short-profile presentation. On initialize it requests short profiles for
 * the user ids in the request parameters and completes with the returned list, which becomes the
 * presentation's result.
 */
using System.Threading.Tasks;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.ShortProfile.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.Profile.ShortProfile.Presenter
{
    public class ShortProfileRootPresenter : PresenterBase<ShortProfileInfoList>
    {
        private readonly ShortProfileGettingParams _profileGettingParams;
        private readonly IShortProfileInteractor _shortProfileInteractor;

        public ShortProfileRootPresenter(
            ShortProfileGettingParams profileGettingParams,
            IShortProfileInteractor shortProfileInteractor)
        {
            _profileGettingParams = profileGettingParams;
            _shortProfileInteractor = shortProfileInteractor;
        }

        protected override async Task OnInitialize()
        {
            // A failure from the interactor faults the OnInitialize task, and Complete is not
            // called.
            Complete(await _shortProfileInteractor.GetShortProfileList(_profileGettingParams.UserIds));
        }

        protected override void OnDispose()
        {
        }
    }
}
