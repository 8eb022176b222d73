/*
 * Runs the conversion-duplicates flow as a root presenter with a boolean result. A loading child
 * presenter reports whether the assets arrived. If they did, a popup child presenter runs while
 * the shared view context is locked, and its result completes this root. If the load failed, the
 * root completes with false.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Presenter;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Loading.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates
{
    internal class ConversionDuplicatesRootPresenter : PresentationRootWithResult<bool>
    {
        private readonly IViewContext _viewContext;

        public ConversionDuplicatesRootPresenter(IViewContext viewContext)
        {
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            return LoadAssets()
                .Then(Start, DisposeToken);
        }

        protected override void OnDispose()
        {
        }

        private Task<bool> LoadAssets()
        {
            return AddChild<ConversionDuplicatesLoadingPresenter>().ObserveWithResult();
        }

        /// <summary>
        /// The lock lives in the using block, so it is released only after the popup presenter has
        /// produced its result and Complete has run.
        /// </summary>
        private async Task<Unit> Start(bool assetsLoaded)
        {
            if (assetsLoaded)
            {
                using (var childViewContext = await _viewContext.Lock(DisposeToken))
                {
                    await AddChild<ConversionDuplicatesPopupPresenter>(c =>
                        {
                            // Registered as externally owned so that the child container does not
                            // dispose the locked context; the using block disposes it instead.
                            c.RegisterInstance(childViewContext).ExternallyOwned();
                        })
                        .ObserveWithResult()
                        .Then(Complete, DisposeToken);
                }
            }
            else
            {
                Complete(false);
            }

            // The method always returns Unit.Nothing; the real outcome is passed through Complete.
            return Unit.Nothing;
        }
    }
}
