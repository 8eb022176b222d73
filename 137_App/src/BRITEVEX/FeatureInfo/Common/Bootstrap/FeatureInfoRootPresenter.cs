using System.Threading.Tasks;
using BRITEVEX.FeatureInfo.FeatureInfoLoading.Presenter;
using BRITEVEX.FeatureInfo.FeatureInfoMain.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.FeatureInfo.Common.Bootstrap
{
    /// <summary>The feature info presentation: its assets are loaded, then, when they are, the popup is shown until it closes.</summary>
    public class FeatureInfoRootPresenter : PresenterBase
    {
        protected override Task OnInitialize()
        {
            Run();
            return Task.CompletedTask;
        }

        private async void Run()
        {
            // A child disposed with this presenter ends with no result: nothing more is shown once it is disposed.
            if (await AddChild<FeatureInfoLoadingPresenter>().ObserveWithResult() && !Completed)
                await AddChild<FeatureInfoPresenter>().Observe();
            Complete();
        }

        protected override void OnDispose()
        {
        }
    }
}
