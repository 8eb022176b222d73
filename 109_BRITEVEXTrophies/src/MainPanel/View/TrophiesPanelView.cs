/*
 * Displays one trophy tile from its scene resource and drives its look by posting named events to
 * child state machines. SetData maps the model's state and tier, progress, collected count and
 * selection onto those events, sets the title, and loads a web image into the image container only
 * for completed trophies. Button clicks are re-raised as Clicked with the stored trophy index, and
 * Dispose raises OnDestroy before the base disposal. Child nodes are found by id in
 * InitializeComponents, and the constructor already subscribes to _trophyBtn, so that lookup has
 * to have run by then.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.Trophies.Common.Command;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.MainPanel.Model;

namespace BRITEVEX.Trophies.MainPanel.View
{
    [SceneResource("Trophies/MainScene/sceneTrophiesPanel.object", ScreenConstructor.V3, SceneVersion.PlatformV3)]
    public class TrophiesPanelView : UIControlV3, ILayoutElementHolder
    {
        /// <summary>
        /// Both events start with empty handlers, so raising them needs no null check.
        /// </summary>
        public event Action<TrophiesPanelView> OnDestroy = b => { };
        public event Action<int> Clicked = b => { };

        private readonly ISetupTrophiesDynamicImageCommand _setupTrophiesDynamicImageCommand;

        /// <summary>
        /// Holds the model's TrophiesIndex; it is the value that Clicked reports and that the
        /// wrapper matches in RefreshView.
        /// </summary>
        private int _trophyId;

        /// <summary>
        /// Set only once SetupDynamicImage has put a web image into _trophyImage, so non-completed
        /// states clear the container only when such an image is there.
        /// </summary>
        private bool _hasDynamicImage;

        public int TrophyId
        {
            get { return _trophyId; }
        }

        private ILayoutElement _layoutElementInterface;

        /// <summary>
        /// The public node fields are filled by InitializeComponents from the scene hierarchy.
        /// </summary>
        public BoundsLayoutElementNode _trophyItem;


        public ControlNode _itemSelectedIndication;
        public ControlNode _itemAnim;
        public ButtonNode _trophyBtn;
        public MultilineBitmapTextNode _trophyName;
        public ControlNode _itemStates;

        public ControlNode _purpleCounterState;
        public ControlNode _trophiesStatusUnlocked;
        public ControlNode _unlockType;
        public ControlNode _trophiesStatusnoEligibility;
        public ControlNode _trophiesStatusLocked;
        public ContainerNode _trophyImage;
        public ControlNode _trophiesStatus;
        public BitmapTextNode _purpleAmount;
        public BitmapTextNode _progressPercentageTxt;

        public TrophiesPanelView(ContainerNode node, IHierarchicContentManager contentManager, ISetupTrophiesDynamicImageCommand setupTrophiesDynamicImageCommand) : base(node, contentManager)
        {
            _setupTrophiesDynamicImageCommand = setupTrophiesDynamicImageCommand;
            // Clicks go through OnClick, so they report the trophy index current at click time.
            _trophyBtn.Clicked += OnClick;
        }

        private void OnClick()
        {
            Clicked(_trophyId);
        }

        public void SetData(TrophiesPanelViewData model)
        {
            // Each call posts the item state, unlock type, counter and selection events again, so
            // a tile can be rebound with new data; the progress and counter texts are rewritten
            // only when their indications are shown.
            _trophyId = model.TrophiesIndex;

            SetState(model.State, model.TrophiesType);
            
            _trophyName.TextRenderer.Text = model.Title;


            // A progress value switches to progress mode and shows the number as given, for
            // example a value of 40 is shown as 40; null switches to unique mode.
            if (model.ProgressAmount.HasValue)
            {
                UnlockType_Progress();
                _progressPercentageTxt.TextRenderer.Text = model.ProgressAmount.ToString();
            }
            else
            {
                UnlockType_Unique();
            }

            // The web image loads only for completed trophies; other states drop any loaded web
            // image.
            if (model.State == TrophiesState.Completed)
            {
                // SetupDynamicImage is the callback that places the loaded image and sets
                // _hasDynamicImage.
                _setupTrophiesDynamicImageCommand.Setup(model.ImageUrl, SetupDynamicImage);
            }
            else if (_hasDynamicImage)
            {
                _trophyImage.RemoveAllChildren();
                _hasDynamicImage = false;
            }

            // The counter is shown only for Collect trophies with a count above 0: Collect with 0
            // or null hides it, and so does any other tier whatever its count.
            if (model.TrophiesType == TrophiesType.Collect && model.CollectedCount.HasValue && model.CollectedCount.Value > 0)
            {
                PurpleCounterState_ShowIndication();
                _purpleAmount.TextRenderer.Text = model.CollectedCount.Value.ToString();
            }
            else
            {
                PurpleCounterState_HideIndication();
            }

            if (model.IsSelected)
            {
                // Selection is applied without animation; ShowSelectedIndication also posts select
                // to _itemAnim.
                ShowSelectedIndication(false);
            }
            else
            {
                HideSelectedIndication(false);
            }
        }

        /// <summary>
        /// Each state posts its item-state event, then the tier event on that state's own status
        /// node; Completed maps to earned and trophiesStatus. Tiers outside the four listed post no
        /// tier event, and any other state falls back to locked with no tier event at all.
        /// </summary>
        private void SetState(TrophiesState state, TrophiesType type)
        {
            switch (state)
            {
                case TrophiesState.Available:
                    ItemStates_Unlocked();
                    switch (type)
                    {
                        case TrophiesType.Bronze:
                            TrophiesStatusUnlocked_Bronze();
                            break;
                        case TrophiesType.Silver:
                            TrophiesStatusUnlocked_Silver();
                            break;
                        case TrophiesType.Gold:
                            TrophiesStatusUnlocked_Gold();
                            break;
                        case TrophiesType.Collect:
                            TrophiesStatusUnlocked_Purple();
                            break;
                    }
                    break;
                case TrophiesState.NoEligible:
                    ItemStates_NoEligibility();
                    switch (type)
                    {
                        case TrophiesType.Bronze:
                            TrophiesStatusnoEligibility_Bronze();
                            break;
                        case TrophiesType.Silver:
                            TrophiesStatusnoEligibility_Silver();
                            break;
                        case TrophiesType.Gold:
                            TrophiesStatusnoEligibility_Gold();
                            break;
                        case TrophiesType.Collect:
                            TrophiesStatusnoEligibility_Purple();
                            break;
                    }
                    break;
                case TrophiesState.Locked:
                    ItemStates_Locked();
                    switch (type)
                    {
                        case TrophiesType.Bronze:
                            TrophiesStatusLocked_Bronze();
                            break;
                        case TrophiesType.Silver:
                            TrophiesStatusLocked_Silver();
                            break;
                        case TrophiesType.Gold:
                            TrophiesStatusLocked_Gold();
                            break;
                        case TrophiesType.Collect:
                            TrophiesStatusLocked_Purple();
                            break;
                    }
                    break;
                case TrophiesState.Completed:
                    ItemStates_Earned();
                    switch (type)
                    {
                        case TrophiesType.Bronze:
                            TrophiesStatus_Bronze();
                            break;
                        case TrophiesType.Silver:
                            TrophiesStatus_Silver();
                            break;
                        case TrophiesType.Gold:
                            TrophiesStatus_Gold();
                            break;
                        case TrophiesType.Collect:
                            TrophiesStatus_Purple();
                            break;
                    }
                    break;
                default:
                    ItemStates_Locked();
                    break;
            }
        }

        /// <summary>
        /// Declared with new, so it hides rather than overrides the base Dispose: OnDestroy is
        /// raised only when Dispose is called through a TrophiesPanelView reference, not through
        /// the base type or an interface.
        /// </summary>
        public new void Dispose()
        {
            OnDestroy(this);
            base.Dispose();
        }

        /// <summary>
        /// Replaces whatever the container holds, so repeated loads leave only the latest image.
        /// </summary>
        public void SetupDynamicImage(AbstractNode image)
        {
            _trophyImage.RemoveAllChildren();
            _trophyImage.AddChild(image);
            _hasDynamicImage = true;
        }

        public void CloseAnimation()
        {
            ItemAnim_Close();
        }

        public void ShowAnimation()
        {
            ItemAnim_Open();
        }

        /// <summary>
        /// Both branches end by posting select to _itemAnim, while HideSelectedIndication posts
        /// nothing to _itemAnim.
        /// </summary>
        public void ShowSelectedIndication(bool withAnimation)
        {
            if (withAnimation)
            {
                ItemSelectedIndication_Show();    
            }
            else
            {
                ItemSelectedIndication_Static();
            }

            ItemAnim_Select();
        }

        public void HideSelectedIndication(bool withAnim)
        {
            if (withAnim)
            {
                ItemSelectedIndication_HideAnim();
            }
            else
            {
                ItemSelectedIndication_Hide();
            }
        }

        /// <summary>
        /// Layout uses the inner trophyItem node's element, so the tile is laid out through that
        /// node rather than the root.
        /// </summary>
        public ILayoutElement LayoutElementInterface
        {
            get { return _trophyItem.LayoutElementInterface; }
        }

        /// <summary>
        /// From here on, each method posts one fixed event name to one child node's state machine;
        /// the names must match the events defined in the scene resource.
        /// </summary>
        public void ItemSelectedIndication_Hide()
        {
            _itemSelectedIndication.PostStateMachineEvent("hide");
        }

        public void ItemSelectedIndication_Static()
        {
            _itemSelectedIndication.PostStateMachineEvent("static");
        }

        public void ItemSelectedIndication_Show()
        {
            _itemSelectedIndication.PostStateMachineEvent("show");
        }

        public void ItemSelectedIndication_HideAnim()
        {
            _itemSelectedIndication.PostStateMachineEvent("hideAnim");
        }

        /// <summary>
        /// Events for _itemAnim: open and close come from ShowAnimation and CloseAnimation, and
        /// select comes from ShowSelectedIndication.
        /// </summary>
        public void ItemAnim_Hide()
        {
            _itemAnim.PostStateMachineEvent("hide");
        }

        public void ItemAnim_Open()
        {
            _itemAnim.PostStateMachineEvent("open");
        }

        public void ItemAnim_Static()
        {
            _itemAnim.PostStateMachineEvent("static");
        }

        public void ItemAnim_Select()
        {
            _itemAnim.PostStateMachineEvent("select");
        }

        public void ItemAnim_Close()
        {
            _itemAnim.PostStateMachineEvent("close");
        }

        /// <summary>
        /// Item-state events chosen by SetState: unlocked for Available, noEligibility for
        /// NoEligible, locked for Locked and unknown states, earned for Completed.
        /// </summary>
        public void ItemStates_Unlocked()
        {
            _itemStates.PostStateMachineEvent("unlocked");
        }

        public void ItemStates_NoEligibility()
        {
            _itemStates.PostStateMachineEvent("noEligibility");
        }

        public void ItemStates_Locked()
        {
            _itemStates.PostStateMachineEvent("locked");
        }

        public void ItemStates_Earned()
        {
            _itemStates.PostStateMachineEvent("earned");
        }

        /// <summary>
        /// Tier events for the Available state; the Collect tier uses purple here and in the other
        /// status nodes.
        /// </summary>
        public void TrophiesStatusUnlocked_Bronze()
        {
            _trophiesStatusUnlocked.PostStateMachineEvent("bronze");
        }

        public void TrophiesStatusUnlocked_Silver()
        {
            _trophiesStatusUnlocked.PostStateMachineEvent("silver");
        }

        public void TrophiesStatusUnlocked_Gold()
        {
            _trophiesStatusUnlocked.PostStateMachineEvent("gold");
        }

        public void TrophiesStatusUnlocked_Purple()
        {
            _trophiesStatusUnlocked.PostStateMachineEvent("purple");
        }

        /// <summary>
        /// Progress mode is used when the model has a progress amount, unique mode otherwise.
        /// </summary>
        public void UnlockType_Progress()
        {
            _unlockType.PostStateMachineEvent("progress");
        }

        public void UnlockType_Unique()
        {
            _unlockType.PostStateMachineEvent("unique");
        }

        /// <summary>
        /// Tier events for the NoEligible state's status node.
        /// </summary>
        public void TrophiesStatusnoEligibility_Bronze()
        {
            _trophiesStatusnoEligibility.PostStateMachineEvent("bronze");
        }

        public void TrophiesStatusnoEligibility_Silver()
        {
            _trophiesStatusnoEligibility.PostStateMachineEvent("silver");
        }

        public void TrophiesStatusnoEligibility_Gold()
        {
            _trophiesStatusnoEligibility.PostStateMachineEvent("gold");
        }

        public void TrophiesStatusnoEligibility_Purple()
        {
            _trophiesStatusnoEligibility.PostStateMachineEvent("purple");
        }

        /// <summary>
        /// Tier events for the Locked state's status node.
        /// </summary>
        public void TrophiesStatusLocked_Bronze()
        {
            _trophiesStatusLocked.PostStateMachineEvent("bronze");
        }

        public void TrophiesStatusLocked_Silver()
        {
            _trophiesStatusLocked.PostStateMachineEvent("silver");
        }

        public void TrophiesStatusLocked_Gold()
        {
            _trophiesStatusLocked.PostStateMachineEvent("gold");
        }

        public void TrophiesStatusLocked_Purple()
        {
            _trophiesStatusLocked.PostStateMachineEvent("purple");
        }

        /// <summary>
        /// Tier events for Completed trophies, posted to trophiesStatus.
        /// </summary>
        public void TrophiesStatus_Bronze()
        {
            _trophiesStatus.PostStateMachineEvent("bronze");
        }

        public void TrophiesStatus_Silver()
        {
            _trophiesStatus.PostStateMachineEvent("silver");
        }

        public void TrophiesStatus_Gold()
        {
            _trophiesStatus.PostStateMachineEvent("gold");
        }

        public void TrophiesStatus_Purple()
        {
            _trophiesStatus.PostStateMachineEvent("purple");
        }

        /// <summary>
        /// Counter indication, shown only for Collect trophies with a positive count.
        /// </summary>
        public void PurpleCounterState_HideIndication()
        {
            _purpleCounterState.PostStateMachineEvent("hideIndication");
        }

        public void PurpleCounterState_ShowIndication()
        {
            _purpleCounterState.PostStateMachineEvent("showIndication");
        }

        /// <summary>
        /// Posts up to the button's own state machine.
        /// </summary>
        public void TrophyBtn_Up()
        {
            _trophyBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Lookups are nested, and each searches under a node found earlier, so the order matters:
        /// for example _progressPercentageTxt is searched inside _unlockType, which is searched
        /// inside _itemStates. The base initialization runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _trophyItem = _sceneObject.FindById<BoundsLayoutElementNode>("trophyItem");
            _itemSelectedIndication = _trophyItem.FindById<ControlNode>("itemSelectedIndication");
            _itemAnim = _trophyItem.FindById<ControlNode>("itemAnim");
            _trophyBtn = _trophyItem.FindById<ButtonNode>("trophyBtn");
            _trophyName = _itemAnim.FindById<MultilineBitmapTextNode>("trophyName");
            _itemStates = _itemAnim.FindById<ControlNode>("itemStates");
            _purpleCounterState = _itemAnim.FindById<ControlNode>("purpleCounterState");
            _trophiesStatusUnlocked = _itemStates.FindById<ControlNode>("trophiesStatusUnlocked");
            _unlockType = _itemStates.FindById<ControlNode>("unlockType");
            _trophiesStatusnoEligibility = _itemStates.FindById<ControlNode>("trophiesStatusnoEligibility");
            _trophiesStatusLocked = _itemStates.FindById<ControlNode>("trophiesStatusLocked");
            // This id is capitalized, unlike its neighbours, and it has to match the scene
            // exactly.
            _trophyImage = _itemStates.FindById<ContainerNode>("TrophyImage");
            _trophiesStatus = _itemStates.FindById<ControlNode>("trophiesStatus");
            _purpleAmount = _purpleCounterState.FindById<BitmapTextNode>("purpleAmount");
            _progressPercentageTxt = _unlockType.FindById<BitmapTextNode>("progressPercentageTxt");

            base.InitializeComponents();
        }
    }
}
