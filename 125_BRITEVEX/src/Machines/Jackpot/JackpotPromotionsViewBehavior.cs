/*
 * Wraps a promotions view for jackpot screens and presents every promotion sub-view interface from
 * this single object. Each sub-view property returns this, so all calls pass through this class.
 * Piggy, XP, status and most level-badge calls are dropped as no-ops. Level Boom badge, sale and
 * special, level rush and rush rally calls and events are forwarded to the wrapped view's matching
 * sub-view.
 */
using System;
using BRITEVEX.Promotions.Contracts.View;

namespace BRITEVEX.Machines.Jackpot
{
    public class JackpotPromotionsViewBehavior :
        IPromotionsView,
        IPiggyPromotionView,
        IXpPromotionView,
        ISRPromotionView,
        ILevelPromotionView,
        ISalePromotionView,
        ILevelRushPromotionView,
        ILevelRushRallyPromotionView
    {
        /// <summary>
        /// Forwarding members read the sub-view properties of this view on every call instead of
        /// caching them. The constructor stores the view without a null check.
        /// </summary>
        private readonly IPromotionsView _view;

        /// <summary>
        /// Returning this instead of the wrapped sub-views keeps callers from reaching the wrapped
        /// view's calls that this class drops.
        /// </summary>
        public IPiggyPromotionView PiggyPromotionView => this;
        public IXpPromotionView XpPromotionView => this;
        public ISRPromotionView SRPromotionView => this;
        public ILevelPromotionView LevelPromotionView => this;
        public ISalePromotionView SalePromotionView => this;
        public ILevelRushPromotionView LevelRushPromotionView => this;
        public ILevelRushRallyPromotionView LevelRushRallyPromotionView => this;

        public JackpotPromotionsViewBehavior(IPromotionsView view)
        {
            _view = view;
        }

        /// <summary>
        /// Piggy badge calls are ignored, so the wrapped view's piggy badge is left as it is.
        /// </summary>
        public void UpdatePiggyBadgeMoreCoinsPercentage(double coinsPercentage)
        {
        }

        public void ShowPiggyDayBadge()
        {
        }

        public void ShowPiggyHappyHourBadge()
        {
        }

        public void HidePiggyBadge()
        {
        }

        /// <summary>
        /// XP color and status badge (SR) calls are dropped in the same way.
        /// </summary>
        public void SetXpProgressColor(XpProgressColor color)
        {
        }

        public void ShowStatusBoostBadge()
        {
        }

        public void ShowDoubleSPBadge()
        {
        }

        public void HideSRBadge()
        {
        }

        /// <summary>
        /// The accessors attach handlers straight to the wrapped view's event, so clicks it raises
        /// reach subscribers even though the boost-me badge show calls are dropped. Removal needs
        /// the same delegate that was added.
        /// </summary>
        public event Action LevelBoomBoostMeClicked
        {
            add { _view.LevelPromotionView.LevelBoomBoostMeClicked += value; }
            remove { _view.LevelPromotionView.LevelBoomBoostMeClicked -= value; }
        }

        /// <summary>
        /// Level badges other than Level Boom are not shown.
        /// </summary>
        public void ShowMultiplyXpBadge(double multiplier)
        {
        }

        public void ShowMultiplyXpVipBadge(int additionalPercents)
        {
        }

        public void ShowDoubleBoomBadge(string promotionText)
        {
        }

        public void ShowLevelUpBadge()
        {
        }

        /// <summary>
        /// Showing and updating the Level Boom badge are the only level calls that reach the
        /// wrapped view.
        /// </summary>
        public void ShowLevelBoomBadge()
        {
            _view.LevelPromotionView.ShowLevelBoomBadge();
        }


        public void UpdateLevelBoomBadge(string text)
        {
            _view.LevelPromotionView.UpdateLevelBoomBadge(text);
        }

        public void ShowLevelBoomBoostMeBadge()
        {
        }

        public void ShowLevelBoomBoostMeStar()
        {
        }

        public void HideLevelBoomBoostMeBadge()
        {
        }

        public void HideLevelBoomBoostMeStar()
        {
        }

        public void HideLevelPromoBadge()
        {
        }

        public void ShowSlotoClubMultiplyXpBadge()
        {
        }

        public event Action PersonalOfferCompleted
        {
            add { _view.SalePromotionView.PersonalOfferCompleted += value; }
            remove { _view.SalePromotionView.PersonalOfferCompleted -= value; }
        }

        /// <summary>
        /// After the sale flag is forwarded, the sale button is reset to its default through the
        /// wrapped view each time, whether isSale is true or false.
        /// </summary>
        public void ChangeSale(bool isSale)
        {
            _view.SalePromotionView.ChangeSale(isSale);
            SetSaleBtnDefault();
        }

        /// <summary>
        /// This follows the same pattern as ChangeSale, resetting the special button after every
        /// change.
        /// </summary>
        public void ChangeSpecial(bool isSpecial)
        {
            _view.SalePromotionView.ChangeSpecial(isSpecial);
            SetSpecialBtnDefault();
        }


        /// <summary>
        /// The drink-on-us, Mgap and new-indication flags are ignored.
        /// </summary>
        public void SetDrinkOnUs(bool isDrinkOnUs)
        {
        }

        public void SetMgap(bool isMgap)
        {
        }

        public void SetNewBadge(bool isNewIndication)
        {
        }

        public void SetSpecialBtnDefault()
        {
            _view.SalePromotionView.SetSpecialBtnDefault();
        }

        public void SetSaleBtnDefault()
        {
            _view.SalePromotionView.SetSaleBtnDefault();
        }

        /// <summary>
        /// Level rush and rush rally click events are forwarded the same way as the Level Boom
        /// event.
        /// </summary>
        public event Action RushIndicationClicked
        {
            add { _view.LevelRushPromotionView.RushIndicationClicked += value; }
            remove { _view.LevelRushPromotionView.RushIndicationClicked -= value; }
        }

        public event Action RushRallyIndicationClicked
        {
            add { _view.LevelRushRallyPromotionView.RushRallyIndicationClicked += value; }
            remove { _view.LevelRushRallyPromotionView.RushRallyIndicationClicked -= value; }
        }

        /// <summary>
        /// Level rush and rally indication, progress and timer calls pass through unchanged.
        /// </summary>
        public void ShowLevelRushIndication(bool isShowAnimation)
        {
            _view.LevelRushPromotionView.ShowLevelRushIndication(isShowAnimation);
        }

        public void HideLevelRushIndication()
        {
            _view.LevelRushPromotionView.HideLevelRushIndication();
        }

        public void UpdateLevelsToFinish(int levelsToFinish)
        {
            _view.LevelRushPromotionView.UpdateLevelsToFinish(levelsToFinish);
        }

        public void UpdateTimeLeft(string timeLeft)
        {
            _view.LevelRushPromotionView.UpdateTimeLeft(timeLeft);
        }

        public void ShowLevelRushRallyIndication(bool isShowAnimation)
        {
            _view.LevelRushRallyPromotionView.ShowLevelRushRallyIndication(isShowAnimation);
        }

        public void HideLevelRushRallyIndication()
        {
            _view.LevelRushRallyPromotionView.HideLevelRushRallyIndication();
        }

        public void UpdateLevelsToFinishRally(int levelsToFinish)
        {
            _view.LevelRushRallyPromotionView.UpdateLevelsToFinishRally(levelsToFinish);
        }

        public void SetLevelRashRallyProgress(float progress)
        {
            _view.LevelRushRallyPromotionView.SetLevelRashRallyProgress(progress);
        }

        public void SetLevelRushRallyTimer(string timerStr)
        {
            _view.LevelRushRallyPromotionView.SetLevelRushRallyTimer(timerStr);
        }

        public void SetRallyProgressActivity(bool enabled)
        {
            _view.LevelRushRallyPromotionView.SetRallyProgressActivity(enabled);
        }
    }
}
