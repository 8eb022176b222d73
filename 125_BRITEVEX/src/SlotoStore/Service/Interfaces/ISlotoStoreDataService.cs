/*
 * Contract for the store's data: it exposes grid, skin, store bonus and payment page models, flags
 * for grid readiness and failure, and events raised when grid data is built or faulted.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;
using BRITEVEX.SlotoStore.ViewModel;
using BRITEVEX.SlotoStore.ViewModel.NavigationBar;

namespace BRITEVEX.SlotoStore.Service.Interfaces
{
    public interface ISlotoStoreDataService
    {
        SlotoStoreGridModel GridModel
        {
            get;
        }

        SlotoStoreNavigationBarModel SkinModel
        {
            get;
        }

        SlotoStoreStoreBonusModel StoreBonus
        {
            get;
        }

        SlotoStorePaymentPagesModel PaymentPages
        {
            get;
        }

        bool IsGridModelReady
        {
            get;
        }

        bool IsGridModelFaulted
        {
            get;
        }

        event Action<SlotoStoreGridModel> GridDataBuiltEvent;

        event Action GridDataFaultedEvent;

        /// <summary>
        /// RequestGridData returns void, so callers learn its outcome from the two grid events or
        /// the IsGridModelReady and IsGridModelFaulted flags rather than by awaiting.
        /// </summary>
        void RequestGridData(CancellationToken cancellationToken);
        Task RequestStoreBonus(CancellationToken cancellationToken);
        Task<bool> RequestSkinData(CancellationToken cancellationToken);

        void RequestRemoteAssets();
    }
}
