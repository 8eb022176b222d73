using System;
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
            try
            {
                if (await AddChild<FeatureInfoLoadingPresenter>().ObserveWithResult())
                    await AddChild<FeatureInfoPresenter>().Observe();
                Complete();
            }
            catch (OperationCanceledException)
            {
                // Disposed before it ended.
            }
        }

        protected override void OnDispose()
        {
        }
    }
}
