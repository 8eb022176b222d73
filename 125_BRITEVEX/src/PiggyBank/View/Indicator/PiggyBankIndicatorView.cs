/*
 * Defines two status-bar piggy-bank indicators and a presenter that lets either one be used
 * through IPiggyBankIndicator. PiggyBankButtonView implements that interface itself: its Show/Hide
 * methods post named events to the state machine of a single button node. PiggyPinataButtonView
 * only exposes a button, a promo container and animation methods, which go to either the button or
 * a container nested inside it. PiggyPinataButtonViewPresenter maps the indicator calls onto those
 * view methods and forwards button clicks as PiggyBankClick. In both indicators, the scene nodes
 * are looked up in InitializeComponents, and that lookup must have finished before any handler is
 * attached to the button.
 */
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.PiggyBank.View.Indicator
{
    [SceneResource("PiggyBank/StatusBar/Indication/scenePiggyBankStatusBarIndication.object", ScreenConstructor.Canvas3D2D)]
    public class PiggyBankButtonView : UIControlV3, IPiggyBankIndicator
    {
        /// <summary>
        /// Assigned in InitializeComponents and not set anywhere else.
        /// </summary>
        public ButtonNode _piggyBtn;
        public ControlNode _placeForPiggyPromo;

        /// <summary>
        /// The empty default delegate lets PiggyBankClick be raised even when nothing has
        /// subscribed.
        /// </summary>
        public event Action PiggyBankClick = delegate { };

        public PiggyBankButtonView(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) :
            base(rootSceneObject, contentManager)
        {
            // _piggyBtn must already be assigned by InitializeComponents when this body runs; if
            // it is null, attaching the handler throws.
            _piggyBtn.Clicked +=
                () =>
                {
                    Log.Info("PiggyBankButton Clicked");
                    // Raising this event is the only way a click reaches code outside the view.
                    PiggyBankClick();
                };
            _piggyBtn.TouchEvent +=
                (node, touchEvent) =>
                {
                    Log.Info("PiggyBankButton TouchEvent");
                };
        }

        /// <summary>
        /// Returns the view itself, so callers can attach the whole indicator to their own scene.
        /// </summary>
        public AbstractNode IndicatorView => this;
        public ContainerNode PromoContainer => _placeForPiggyPromo;

        public void HideSleepingPiggy()
        {
            PiggyBtn_PiggySeedHide();
        }

        public void ShowLockedPiggy()
        {
            PiggyBtn_UpLock();
        }

        public void ShowUnlockedPiggy()
        {
            PiggyBtn_Up();
        }

        public void ShowSleepingPiggy()
        {
            PiggyBtn_PiggySeedShow();
        }

        /// <summary>
        /// The filling state is shown with the spin event.
        /// </summary>
        public void ShowFillingParticle()
        {
            PiggyBtn_PiggySpinShow();
        }

        /// <summary>
        /// Posts no state-machine event, so a level-up changes nothing on this indicator.
        /// </summary>
        public void ShowLevelUp()
        {
        }

        public void PiggyBtn_NoSoundHover()
        {
            _piggyBtn.PostStateMachineEvent("noSoundHover");
        }

        public void PiggyBtn_YesSoundHover()
        {
            _piggyBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void PiggyBtn_PiggySeedHide()
        {
            _piggyBtn.PostStateMachineEvent("PiggySeedHide");
        }

        public void PiggyBtn_PiggySeedShow()
        {
            _piggyBtn.PostStateMachineEvent("PiggySeedShow");
        }

        public void PiggyBtn_PiggySpinShow()
        {
            _piggyBtn.PostStateMachineEvent("PiggySpinShow");
        }

        public void PiggyBtn_Up()
        {
            _piggyBtn.PostStateMachineEvent("up");
        }

        public void PiggyBtn_UpLock()
        {
            _piggyBtn.PostStateMachineEvent("upLock");
        }

        /// <summary>
        /// Looks up the nodes by id before calling the base, so they are in place by the time the
        /// base initialization finishes.
        /// </summary>
        protected override void InitializeComponents()
        {
            _piggyBtn = _sceneObject.FindById<ButtonNode>("PiggyBtn");
            _placeForPiggyPromo = _sceneObject.FindById<ControlNode>("placeForPiggyPromo");
            base.InitializeComponents();
        }

        static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(PiggyBankButtonView), null);
    }

    /// <summary>
    /// Pinata version of the indicator. Its state changes are split between the button, which gets
    /// up and upLock, and the nested container, which gets the spin, level-up, static and sleep
    /// events.
    /// </summary>
    [SceneResource("PiggyBank/StatusBar/Indication/scenePiggyPinataStatusBarIndication.object", ScreenConstructor.Canvas3D2D)]
    public class PiggyPinataButtonView : UIControlV3, IPiggyPinataButton, IPresenterView
    {
        public event Action Disposing = delegate { };

        public ControlNode _piggyPinataIndication;
        public ButtonNode _btnPiggyPinata;
        public ControlNode _placeForPiggyPromo;
        public ControlNode _piggyPinataContainer;

        public PiggyPinataButtonView(ContainerNode rootNode, IHierarchicContentManager contentManager) :
            base(rootNode, contentManager)
        {
        }

        public ButtonNode PiggyBtn => _btnPiggyPinata;
        public ContainerNode PromoContainer => _placeForPiggyPromo;

        public void SpinAnimation()
        {
            PiggyPinataContainer_SpinBtnPiggy();
        }

        public void UnlockBtn()
        {
            BtnPiggyPinata_Up();
        }

        public void LevelUpAnimation()
        {
            PiggyPinataContainer_LevelUpBtnPiggy();
        }

        public void HideSleepingPiggy()
        {
            PiggyPinataContainer_StaticBtnPiggy();
        }

        public void LockBtn()
        {
            BtnPiggyPinata_UpLock();
        }

        public void ShowSleepingPiggy()
        {
            PiggyPinataContainer_SleepBtnPiggy();
        }

        /// <summary>
        /// Raises Disposing only on an explicit Dispose, and before the base releases the view, so
        /// subscribers can still detach from live nodes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }

            base.Dispose(disposing);
        }

        public void BtnPiggyPinata_NoSoundHover()
        {
            _btnPiggyPinata.PostStateMachineEvent("noSoundHover");
        }

        public void BtnPiggyPinata_YesSoundHover()
        {
            _btnPiggyPinata.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnPiggyPinata_Up()
        {
            _btnPiggyPinata.PostStateMachineEvent("up");
        }

        public void BtnPiggyPinata_UpLock()
        {
            _btnPiggyPinata.PostStateMachineEvent("upLock");
        }

        public void PiggyPinataContainer_StaticBtnPiggy()
        {
            _piggyPinataContainer.PostStateMachineEvent("staticBtnPiggy");
        }

        public void PiggyPinataContainer_SpinBtnPiggy()
        {
            _piggyPinataContainer.PostStateMachineEvent("spinBtnPiggy");
        }

        public void PiggyPinataContainer_LevelUpBtnPiggy()
        {
            _piggyPinataContainer.PostStateMachineEvent("levelUpBtnPiggy");
        }

        public void PiggyPinataContainer_SleepBtnPiggy()
        {
            _piggyPinataContainer.PostStateMachineEvent("sleepBtnPiggy");
        }

        /// <summary>
        /// The lookups must run in this order, because each one searches inside a node found by an
        /// earlier one. The container is found under the button, and the button is found under the
        /// indication node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _piggyPinataIndication = _sceneObject.FindById<ControlNode>("PiggyPinataIndication");
            _btnPiggyPinata = _piggyPinataIndication.FindById<ButtonNode>("btnPiggyPinata");
            _placeForPiggyPromo = _piggyPinataIndication.FindById<ControlNode>("placeForPiggyPromo");
            _piggyPinataContainer = _btnPiggyPinata.FindById<ControlNode>("piggyPinataContainer");

            base.InitializeComponents();
        }
    }

    /// <summary>
    /// Adapts the pinata button view to IPiggyBankIndicator, so callers can treat it like the plain
    /// piggy-bank indicator. The method mapping is as follows: ShowFillingParticle runs the spin
    /// animation, Show/HideSleepingPiggy run the sleep and static animations, and Show
    /// Locked/Unlocked posts upLock or up to the button.
    /// </summary>
    public class PiggyPinataButtonViewPresenter : PresenterBase<IPiggyPinataButton>, IPiggyBankIndicator
    {
        public event Action PiggyBankClick = delegate { };

        public PiggyPinataButtonViewPresenter(PresenterParameters parameters) : base(parameters)
        {
            // The View's button is expected to exist when the base constructor returns, because
            // the handlers are attached immediately.
            View.PiggyBtn.Clicked +=
                () =>
                {
                    Log.Info("PiggyBankButton Clicked");
                    PiggyBankClick();
                };
            View.PiggyBtn.TouchEvent +=
                (node, touchEvent) =>
                {
                    Log.Info("PiggyBankButton TouchEvent");
                };
        }

        /// <summary>
        /// Returns the container that the presenter base holds, not the view object.
        /// </summary>
        public AbstractNode IndicatorView => ViewContainer;

        public void ShowSleepingPiggy()
        {
            View.ShowSleepingPiggy();
        }

        public void ShowFillingParticle()
        {
            View.SpinAnimation();
        }

        public void HideSleepingPiggy()
        {
            View.HideSleepingPiggy();
        }

        public void ShowLockedPiggy()
        {
            View.LockBtn();
        }

        public void ShowUnlockedPiggy()
        {
            View.UnlockBtn();
        }
        
        public void ShowLevelUp()
        {
            View.LevelUpAnimation();
        }
        
        static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(PiggyBankButtonView), null);
    }
}
