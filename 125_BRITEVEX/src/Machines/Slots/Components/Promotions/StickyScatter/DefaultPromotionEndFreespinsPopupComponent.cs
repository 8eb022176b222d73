/*
 * Supplies promotional start and end free-spin popups, and falls back to the regular popups of the
 * base components. Each component takes its promotion repository, chosen by the type argument,
 * once in its constructor. It then checks PromoEnabled every time a popup is built. If the
 * promotional scene cannot be loaded, the ContentException is logged as a warning through
 * PromoPopupUtils and control drops to the base CreatePopup, so a missing asset still produces the
 * default popup.
 */
using System.Diagnostics.CodeAnalysis;
using ContentSystem;
using ContentSystem.Scenes;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.UI.Popups;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter
{
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1204:StaticElementsMustAppearBeforeInstanceElements", Justification = "Reviewed. Suppression is OK here.")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed. Suppression is OK here.")]
    internal class DefaultPromotionEndFreespinsPopupComponent<T> : EndFreespinPopupComponent 
        where T : IPromotionRepository
    {
        private const string DefaultPromoEndFsWinPopupPath = "slot/popups/promo/win/scene.object";
        private const string DefaultPromoEndFsLosePopupPath = "slot/popups/promo/lose/scene.object";

        private readonly T _repository;

        public DefaultPromotionEndFreespinsPopupComponent(EndFreespinPopupComponentHolder componentHolder, PromotionsRepositoryComponent repositoryComponent) : base(componentHolder)
        {
            _repository = repositoryComponent.GetRepository<T>();
        }

        protected override PopupV3<Monosyne.Unit> CreatePopup(SpinResponseEx current)
        {
            var promoInfo = _repository;
            if (promoInfo.PromoEnabled)
            {
                // The win scene is picked only when the free-spin total is above 0.01: a total of
                // 0 or 0.005 shows the lose scene, and 0.02 shows the win scene.
                string path = current.FreeSpinsAmount > 0.01 ? DefaultPromoEndFsWinPopupPath : DefaultPromoEndFsLosePopupPath;

                try
                {
                    // The total won and the number of free spins are set on the popup before it is
                    // returned.
                    return MachinesUIFactory.CreateAndInitialize<EndFreeSpinPopup>(path, SceneVersion.FourK).WithTotalWin(current.FreeSpinsAmount).WithSpinsWin(current.TotalFreeSpins);
                }
                catch (ContentException ex)
                {
                    PromoPopupUtils.LogPromoPopupResourcesMissing(ex);
                }
            }

            // Reached when the promo is off or when the promotional scene failed to load.
            return base.CreatePopup(current);
        }
    }

    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1204:StaticElementsMustAppearBeforeInstanceElements", Justification = "Reviewed. Suppression is OK here.")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed. Suppression is OK here.")]
    internal class DefaultPromotionStartFreespinsPopupComponent<T> : AdditionalStartFreespinPopupComponent 
        where T : IPromotionRepository
    {
        protected const string DefaultPromoStartFsPopupPath = "slot/popups/promo/start/scene.object";

        protected readonly T Repository;

        public DefaultPromotionStartFreespinsPopupComponent(IOverlayFactory loadingOverlayFactory, PromotionsRepositoryComponent repositoryComponent) : base(loadingOverlayFactory)
        {
            Repository = repositoryComponent.GetRepository<T>();
        }

        protected override PopupV3<Monosyne.Unit> CreatePopup(SpinResponseEx current, SpinResponseEx previous)
        {
            // The promotional start popup is used only for a fresh trigger; when spins are added
            // to a running series, the base component builds the popup.
            if (IsPromoStartFreespinsConditions(current, previous))
            {
                try
                {
                    return MachinesUIFactory.CreateAndInitialize<StartFreeSpinPopup>(DefaultPromoStartFsPopupPath, SceneVersion.FourK).WithFreespinCount(current.FreeSpins.Count);
                }
                catch (ContentException ex)
                {
                    PromoPopupUtils.LogPromoPopupResourcesMissing(ex);
                }
            }

            return base.CreatePopup(current, previous);
        }

        /// <summary>
        /// True when the promo is active and the base component's IsAdditionalFreespins does not
        /// treat the current response as adding spins to a series already running.
        /// </summary>
        protected bool IsPromoStartFreespinsConditions(SpinResponseEx current, SpinResponseEx previous)
        {
            var promoInfo = Repository;
            return promoInfo.PromoEnabled && !IsAdditionalFreespins(current, previous);
        }
    }

    public static class PromoPopupUtils
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("PromoPopupComponent");

        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Reviewed. Suppression is OK here.")]
        public static void LogPromoPopupResourcesMissing(ContentException ex)
        {

            // Only warns; callers go on to build the default popup, as the message states.
            Log.Warn(LogCategory.Machine | LogCategory.Resources, $"{ex.Message} - Default popup will be created.");
        }
    }
}
