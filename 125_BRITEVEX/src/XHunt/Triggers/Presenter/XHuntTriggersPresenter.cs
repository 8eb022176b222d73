/*
 * Runs the top-level triggers flow. The loading presenter runs first as a child, and only if it
 * reports true does the popup presenter run, after which this presenter completes. An exception
 * anywhere in the chain shows the error presenter and then completes.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.XHunt.Triggers.Utils;
using BRITEVEX.XHunt.Triggers.View;
using BRITEVEX.Viper;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.XHunt.Triggers.Presenter
{
    public class XHuntTriggersPresenter : PresenterBase
    {
        protected override Task OnInitialize()
        {
            Observable.FromAsync(Load)
                .Then(OnLoaded, DisposeToken)
                .Then(_ => Complete(), DisposeToken)
                .Catch(OnException, DisposeToken);

            return CompletedTask;
        }
        
        protected override void OnDispose() {}
        
        private Task<bool> Load()
        {
            return AddChild<XHuntTriggersLoadingPresenter>().ObserveWithResult();
        }
        
        private Task<Unit> OnLoaded(bool loaded)
        {
            // A false load result returns an already completed task instead of a popup, so the
            // chain goes straight on to Complete.
            return loaded ? AddChild<XHuntTriggersPopupPresenter>().ObserveWithResult() : CompletedTask;
        }
        
        private Task<Unit> OnException(Exception ex)
        {
            return AddChild<BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter.ErrorPresenter, Exception>(ex).Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
