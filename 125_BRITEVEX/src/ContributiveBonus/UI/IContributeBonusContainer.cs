/*
 * Declares a disposable bonus container that subscribes for updates and takes an observable view
 * context.
 */
using System;
using SF.Common.View.Communication;

namespace BRITEVEX.ContributiveBonus.UI
{
    public interface IContributeBonusContainer: IDisposable
    {
        void SubscribeForUpdates();

        void SetViewContext(IObservableViewContext viewContext);
    }
}
