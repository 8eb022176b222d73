/*
 * Reopens choose-promo popups after a restore. While initialized, the controller listens to the
 * restore interactor's ChoosePromoRestored event. For each restored parameter set it sends a
 * "ChoosePromoShow" command through the commands proxy, with a new ChoosePromoContext built from
 * its own view context, canvas and stop token. ChoosePromoSettings.RestoreAll decides whether
 * every restored entry is shown in turn or only the first one.
 */
using System.Linq;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.ChoosePromo.Interactors;
using EventBus.Extensions.RemoteApi;

namespace BRITEVEX.ChoosePromo
{
    public class ChoosePromoRootController : ControllerBase
    {
        private readonly IChoosePromoRestoreInteractor _choosePromoRestoreInteractor;
        private readonly ChoosePromoShowCommandsProxy _choosePromoCommandsProxy;
        private readonly ChoosePromoSettings _settings;

        public ChoosePromoRootController(
                IChoosePromoRestoreInteractor choosePromoRestoreInteractor,
                ChoosePromoShowCommandsProxy choosePromoCommandsProxy,
                ChoosePromoSettings settings
            )
        {
            _choosePromoRestoreInteractor = choosePromoRestoreInteractor;
            _choosePromoCommandsProxy = choosePromoCommandsProxy;
            _settings = settings;
        }

        protected override void OnInitialize()
        {
            _choosePromoRestoreInteractor.ChoosePromoRestored += OnRestored;
        }

        protected override void OnStart() { }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            _choosePromoRestoreInteractor.ChoosePromoRestored -= OnRestored;
        }

        /// <summary>
        /// The handler is async void so it can be attached to the event; the code raising the event
        /// does not wait for the popups to finish.
        /// </summary>
        private async void OnRestored(ChoosePromoParams[] restoreParams)
        {
            if (_settings.RestoreAll)
            {
                foreach (var param in restoreParams)
                {
                    // Each show command is awaited before the next context is built, so restored
                    // popups appear one after another, and all of them share the controller's
                    // StopToken.
                    var context = new ChoosePromoContext(ViewContext, Canvas, param, StopToken, true);
                    await _choosePromoCommandsProxy.Execute("ChoosePromo", "ChoosePromoShow", context);

                    // The controller may have been stopped or disposed during the await, so the
                    // loop ends instead of showing more popups from a dead controller.
                    if (!IsControllerAlive)
                        return;
                }
            }
            else
            {
                // First throws on an empty array, so this branch needs at least one restored
                // entry; with RestoreAll, an empty array simply shows nothing.
                var context = new ChoosePromoContext(ViewContext, Canvas, restoreParams.First(), StopToken, false);
                await _choosePromoCommandsProxy.Execute("ChoosePromo", "ChoosePromoShow", context);
            }
        }
    }
}
