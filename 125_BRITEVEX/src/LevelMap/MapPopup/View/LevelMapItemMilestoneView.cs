/*
 * Drives one milestone item on the level-map popup by posting named events to state machines on
 * nodes of a loaded scene. InitializeComponents looks up the nodes by id. SetData then resets
 * visibility flags, stores the milestone view model and, when the model asks for it, plays an idle
 * state chosen from the model's Status string. PlayAppearing and PlayHiding choose their event
 * from the same Status, so SetData must run before them, and they record the result in IsVisible.
 * ShowTooltip shows the tooltip until a touch or a timeout, unless DisableTooltip has run since
 * the last SetData.
 */
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.CommonViews.Items;
using ContentSystem.Scenes;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;

namespace BRITEVEX.LevelMap.MapPopup.View
{
    [SceneResource("LevelMap/Popups/sceneMilestone@.object", SceneVersion = SceneVersion.V2)]
    public class LevelMapItemMilestoneView : LevelMapItemViewBase, ILevelMapMilestoneItemView
    {
        /// <summary>
        /// Tooltip timeout in milliseconds: 4 * 1000 = 4000, so a tooltip that is never touched
        /// hides after four seconds.
        /// </summary>
        private const int TooltipHidingDelayMs = 4 * 1000;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(LevelMapItemMilestoneView));


        /// <summary>
        /// Passed to TouchHook.Apply each time the tooltip is shown.
        /// </summary>
        private readonly TouchHook.Factory _touchHookFactory;

        /// <summary>
        /// Gate checked by ShowTooltip. RestoreDefaults sets it on every SetData and DisableTooltip
        /// clears it, so a disable lasts only until the next SetData.
        /// </summary>
        private bool _isTooltipAvailable;

        public LevelMapItemMilestoneView(ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            TouchHook.Factory touchHookFactory)
            : base(rootNode, contentManager)
        {
            _touchHookFactory = touchHookFactory;
        }

        /// <summary>
        /// Control returns to the caller at the await, and the hide happens later. Each call starts
        /// its own touch hook and timer, even if an earlier call is still waiting.
        /// </summary>
        public async void ShowTooltip()
        {
            if (!_isTooltipAvailable) return;

            _tooltip.Visible = true;
            Tooltip_Show();

            var touchHook = TouchHook.Apply("LevelMapTooltip", _touchHookFactory);

            var delayTask = Task.Delay(TooltipHidingDelayMs);

            // WhenAny completes with the first task that finishes and ignores the other. For
            // example, a touch after one second hides the tooltip at that point, while the 4000 ms
            // delay runs on unobserved.
            await Task.WhenAny(touchHook, delayTask);

            Tooltip_Hide();
        }

        /// <summary>
        /// Undoes HideIcon and DisableTooltip and hides the tooltip node, so a reused view starts
        /// from the same state for each model it is given.
        /// </summary>
        private void RestoreDefaults()
        {
            _milestoneContainer.Visible = true;
            _tooltip.Visible = false;
            _isTooltipAvailable = true;
        }

        /// <summary>
        /// Read from the milestone widget's bounds, so it is valid only after InitializeComponents
        /// has assigned _milestone.
        /// </summary>
        public override int Width => _milestone.BoundingRect.Width;

        /// <summary>
        /// The id is posted unchanged as an event to the container's state machine, so
        /// SetIcon("piggy") posts the same event as MilestoneContainer_Piggy.
        /// </summary>
        public void SetIcon(string iconId)
        {
            _milestoneContainer.PostStateMachineEvent(iconId);
        }

        public override void SetData(LevelMapMilestoneItemViewModel model)
        {
            // The reset runs first so that flags left by the previous model do not carry over.
            RestoreDefaults();

            // Must be assigned before PlayIdle, which reads it back through the Model cast.
            ModelBase = model;

            // When this is false, no milestone event is posted and IsVisible keeps its earlier
            // value.
            if (model.SetStateAutomatically)
            {
                PlayIdle();
            }

            _txtLevel.ChangeText(Model.Level);
        }

        /// <summary>
        /// The icon stays hidden until the next SetData calls RestoreDefaults.
        /// </summary>
        public void HideIcon()
        {
            _milestoneContainer.Visible = false;
        }

        /// <summary>
        /// Call this after SetData, because SetData runs RestoreDefaults and makes the tooltip
        /// available again.
        /// </summary>
        public void DisableTooltip()
        {
            _tooltip.Visible = false;
            _isTooltipAvailable = false;
        }

        /// <summary>
        /// Exposes the milestone widget, the same node that Width measures.
        /// </summary>
        public WidgetNode TouchArea => _milestone;

        /// <summary>
        /// Uses an as cast, so it is null when ModelBase is not a milestone model or has been
        /// cleared by Dispose. The Status switches below then throw.
        /// </summary>
        private LevelMapMilestoneItemViewModel Model => ModelBase as LevelMapMilestoneItemViewModel;

        /// <summary>
        /// Maps Status to an idle event: locked gives idleDisabled, active with AwaitsActivation
        /// gives idleDisabled, other active gives idleReached, and collected gives idlePassed. The
        /// guarded active case must stay above the plain one, because otherwise it could never
        /// match.
        /// </summary>
        private void PlayIdle()
        {
            switch (Model.Status)
            {
                case "locked":
                    Milestone_IdleDisabled();
                    break;
                case "active" when Model.AwaitsActivation:
                    Milestone_IdleDisabled();
                    break;
                case "active":
                    Milestone_IdleReached();
                    break;
                case "collected":
                    Milestone_IdlePassed();
                    break;
                // An unknown status posts no event and is only logged, but IsVisible is still set
                // to true below.
                default:
                    Log.Error($"Milestone's status \"{Model.Status}\" is NOT SUPPORTED.");
                    break;
            }

            IsVisible = true;
        }

        /// <summary>
        /// Uses the same Status mapping as PlayIdle but with show events. For example, active with
        /// AwaitsActivation posts showDisabled, and collected posts showPassed.
        /// </summary>
        public override void PlayAppearing()
        {
            switch (Model.Status)
            {
                case "locked":
                    Milestone_ShowDisabled();
                    break;
                case "active" when Model.AwaitsActivation:
                    Milestone_ShowDisabled();
                    break;
                case "active":
                    Milestone_ShowReached();
                    break;
                case "collected":
                    Milestone_ShowPassed();
                    break;
                default:
                    Log.Error($"Milestone's status \"{Model.Status}\" is NOT SUPPORTED.");
                    break;
            }

            IsVisible = true;
        }

        public void PlayMilestoneReaching()
        {
            Milestone_ReachMilestone();
        }

        /// <summary>
        /// Here every active item posts hideReached, whatever AwaitsActivation is. IsVisible is set
        /// to false even when the status is unknown.
        /// </summary>
        public override void PlayHiding()
        {
            switch (Model.Status)
            {
                case "locked":
                    Milestone_HideDisabled();
                    break;
                case "active":
                    Milestone_HideReached();
                    break;
                case "collected":
                    Milestone_HidePassed();
                    break;
                default:
                    Log.Error($"Milestone's status \"{Model.Status}\" is NOT SUPPORTED.");
                    break;
            }

            IsVisible = false;
        }

        /// <summary>
        /// Each of the following methods posts one fixed event name to the state machine of a
        /// single node: _milestone, _tooltip, _texts, _milestoneContainer or _circleIndication.
        /// </summary>
        public void Milestone_Default()
        {
            _milestone.PostStateMachineEvent("default");
        }

        public void Milestone_ShowDisabled()
        {
            _milestone.PostStateMachineEvent("showDisabled");
        }

        public void Milestone_ShowPassed()
        {
            _milestone.PostStateMachineEvent("showPassed");
        }

        public void Milestone_ShowReached()
        {
            _milestone.PostStateMachineEvent("showReached");
        }

        public void Milestone_IdleDisabled()
        {
            _milestone.PostStateMachineEvent("idleDisabled");
        }

        public void Milestone_IdlePassed()
        {
            _milestone.PostStateMachineEvent("idlePassed");
        }

        public void Milestone_IdleReached()
        {
            _milestone.PostStateMachineEvent("idleReached");
        }

        public void Milestone_HideDisabled()
        {
            _milestone.PostStateMachineEvent("hideDisabled");
        }

        public void Milestone_HidePassed()
        {
            _milestone.PostStateMachineEvent("hidePassed");
        }

        public void Milestone_HideReached()
        {
            _milestone.PostStateMachineEvent("hideReached");
        }

        public void Milestone_ReachMilestone()
        {
            _milestone.PostStateMachineEvent("reachMilestone");
        }

        public void Tooltip_Default()
        {
            _tooltip.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Called by ShowTooltip right after it makes the tooltip node visible.
        /// </summary>
        public void Tooltip_Show()
        {
            _tooltip.PostStateMachineEvent("show");
        }

        public void Tooltip_Hide()
        {
            // Called by ShowTooltip when the touch or the timeout ends the wait. It leaves
            // _tooltip.Visible unchanged.
            _tooltip.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The text and container methods share event names such as "piggy" but post them to
        /// different nodes. _texts lies inside the tooltip, while the container lies inside the
        /// milestone.
        /// </summary>
        public void Texts_Piggy()
        {
            _texts.PostStateMachineEvent("piggy");
        }

        public void Texts_LevelBoom()
        {
            _texts.PostStateMachineEvent("levelBoom");
        }

        public void Texts_Clans()
        {
            _texts.PostStateMachineEvent("clans");
        }

        public void Texts_SurpriseGift()
        {
            _texts.PostStateMachineEvent("surpriseGift");
        }

        public void Texts_Album()
        {
            _texts.PostStateMachineEvent("album");
        }

        public void Texts_Machines()
        {
            _texts.PostStateMachineEvent("machines");
        }

        public void Texts_Ballinko()
        {
            _texts.PostStateMachineEvent("ballinko");
        }

        public void Texts_ClubPoints()
        {
            _texts.PostStateMachineEvent("clubPoints");
        }

        public void Texts_DoubleXp()
        {
            _texts.PostStateMachineEvent("doubleXp");
        }

        public void Texts_FreePiggy()
        {
            _texts.PostStateMachineEvent("freePiggy");
        }

        public void MilestoneContainer_Piggy()
        {
            _milestoneContainer.PostStateMachineEvent("piggy");
        }

        public void MilestoneContainer_LevelBoom()
        {
            _milestoneContainer.PostStateMachineEvent("levelBoom");
        }

        public void MilestoneContainer_Clans()
        {
            _milestoneContainer.PostStateMachineEvent("clans");
        }

        public void MilestoneContainer_SurpriseGift()
        {
            _milestoneContainer.PostStateMachineEvent("surpriseGift");
        }

        public void MilestoneContainer_Album()
        {
            _milestoneContainer.PostStateMachineEvent("album");
        }

        public void MilestoneContainer_Machines()
        {
            _milestoneContainer.PostStateMachineEvent("machines");
        }

        public void MilestoneContainer_Ballinko()
        {
            _milestoneContainer.PostStateMachineEvent("ballinko");
        }

        public void MilestoneContainer_ClubPoints()
        {
            _milestoneContainer.PostStateMachineEvent("clubPoints");
        }

        public void MilestoneContainer_DoubleXp()
        {
            _milestoneContainer.PostStateMachineEvent("doubleXp");
        }

        public void MilestoneContainer_FreePiggy()
        {
            _milestoneContainer.PostStateMachineEvent("freePiggy");
        }

        /// <summary>
        /// Unlike the other container events, this one has no matching _texts method.
        /// </summary>
        public void MilestoneContainer_FinalReward()
        {
            _milestoneContainer.PostStateMachineEvent("finalReward");
        }

        public void CircleIndication_Default()
        {
            _circleIndication.PostStateMachineEvent("default");
        }

        public void CircleIndication_Show()
        {
            _circleIndication.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Finds nodes by id, each lookup scoped to its parent. _milestone comes from the scene
        /// object, four nodes come from inside it, _texts comes from inside _tooltip, and the title
        /// and description texts come from inside _texts. The order matters because each lookup
        /// uses a field assigned above it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _milestone = _sceneObject.FindById<WidgetNode>("milestone");
            _tooltip = _milestone.FindById<ControlNode>("tooltip");
            _milestoneContainer = _milestone.FindById<ControlNode>("milestoneContainer");
            _txtLevel = _milestone.FindById<BitmapTextNode>("txtLevel");
            _circleIndication = _milestone.FindById<ControlNode>("circleIndication");
            _texts = _tooltip.FindById<ControlNode>("texts");
            _txtDescriptionPiggy = _texts.FindById<MultilineBitmapTextNode>("txtDescriptionPiggy");
            _txtTitlePiggy = _texts.FindById<BitmapTextNode>("txtTitlePiggy");
            _txtDescriptionLevelBoom = _texts.FindById<MultilineBitmapTextNode>("txtDescriptionLevelBoom");
            _txtTitleLevelBoom = _texts.FindById<BitmapTextNode>("txtTitleLevelBoom");
            _txtDescriptionClans = _texts.FindById<MultilineBitmapTextNode>("txtDescriptionClans");
            _txtTitleClans = _texts.FindById<BitmapTextNode>("txtTitleClans");
            _txtDescriptionSurpriseGift = _texts.FindById<MultilineBitmapTextNode>("txtDescriptionSurpriseGift");
            _txtTitleSurpriseGift = _texts.FindById<BitmapTextNode>("txtTitleSurpriseGift");
            _txtDescriptionAlbum = _texts.FindById<MultilineBitmapTextNode>("txtDescriptionAlbum");
            _txtTitleAlbum = _texts.FindById<BitmapTextNode>("txtTitleAlbum");
            _txtDescriptionMachines = _texts.FindById<MultilineBitmapTextNode>("txtDescriptionMachines");
            _txtTitleMachines = _texts.FindById<BitmapTextNode>("txtTitleMachines");
            _txtDescriptionBallinko = _texts.FindById<MultilineBitmapTextNode>("txtDescriptionBallinko");
            _txtTitleBallinko = _texts.FindById<BitmapTextNode>("txtTitleBallinko");
            _txtDescriptionClubPoints = _texts.FindById<MultilineBitmapTextNode>("txtDescriptionClubPoints");
            _txtTitleClubPoints = _texts.FindById<BitmapTextNode>("txtTitleClubPoints");
            _txtDescriptionDoubleXp = _texts.FindById<MultilineBitmapTextNode>("txtDescriptionDoubleXp");
            _txtTitleDoubleXp = _texts.FindById<BitmapTextNode>("txtTitleDoubleXp");
            _txtDescriptionFreePiggy = _texts.FindById<MultilineBitmapTextNode>("txtDescriptionFreePiggy");
            _txtTitleFreePiggy = _texts.FindById<BitmapTextNode>("txtTitleFreePiggy");
            // Runs only after every node field has been assigned.
            base.InitializeComponents();
        }

        /// <summary>
        /// Public node references filled by InitializeComponents. They stay unset until it runs.
        /// </summary>
        public WidgetNode _milestone;
        public ControlNode _tooltip;
        public ControlNode _milestoneContainer;
        public BitmapTextNode _txtLevel;
        public ControlNode _circleIndication;
        public ControlNode _texts;
        public MultilineBitmapTextNode _txtDescriptionPiggy;
        public BitmapTextNode _txtTitlePiggy;
        public MultilineBitmapTextNode _txtDescriptionLevelBoom;
        public BitmapTextNode _txtTitleLevelBoom;
        public MultilineBitmapTextNode _txtDescriptionClans;
        public BitmapTextNode _txtTitleClans;
        public MultilineBitmapTextNode _txtDescriptionSurpriseGift;
        public BitmapTextNode _txtTitleSurpriseGift;
        public MultilineBitmapTextNode _txtDescriptionAlbum;
        public BitmapTextNode _txtTitleAlbum;
        public MultilineBitmapTextNode _txtDescriptionMachines;
        public BitmapTextNode _txtTitleMachines;
        public MultilineBitmapTextNode _txtDescriptionBallinko;
        public BitmapTextNode _txtTitleBallinko;
        public MultilineBitmapTextNode _txtDescriptionClubPoints;
        public BitmapTextNode _txtTitleClubPoints;
        public MultilineBitmapTextNode _txtDescriptionDoubleXp;
        public BitmapTextNode _txtTitleDoubleXp;
        public MultilineBitmapTextNode _txtDescriptionFreePiggy;
        public BitmapTextNode _txtTitleFreePiggy;
    }
}
