/*
 * Scene-backed view for the machine widget. InitializeComponents looks up the scene nodes by id,
 * and the constructor then adds a web image node for the clan logo and forwards button clicks as
 * OnWidgetClicked. The presenter drives it through ShowPodiumFromRank, SetTimer, SetClanLogo and
 * the two notification methods. Each notification copies texts from variant text nodes into the
 * two tooltip lines, then asks the widget base for focus with a callback that posts tooltipShow to
 * the tooltip state machine. Other visual changes are sent as named events to node state machines.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.View
{
    [SceneResource("ClansTournaments/MachineWidget/sceneTournamentMachineWidget@.object", ScreenConstructor.Cs, ContentSystem.Scenes.SceneVersion.V3)]
    public class ClansTournamentsMachineWidgetView :
        WidgetViewBase<ClansTournamentsMachineWidgetInfoModel>,
        IClansTournamentsMachineWidgetView
    {
        /// <summary>
        /// Created in the constructor and parented to _clanIconHolder; SetClanLogo sets its Url.
        /// </summary>
        private readonly WebImageNode _clanIconImageNode;

        /// <summary>
        /// The public node fields are filled by InitializeComponents from scene node ids.
        /// </summary>
        public ButtonNode _tournamentWidgetBtn;
        public ControlNode _widgetTooltip;
        public ControlNode _podiumStates;
        public ContainerNode _clanIconHolder;
        public BitmapTextNode _timerTxt;
        public ContainerNode _texts0;
        public ControlNode _placeNumStates;
        public BitmapTextNode _tooltipTxt2;
        public ContainerNode _texts2;
        public BitmapTextNode _tooltipTxt1;
        public ContainerNode _texts1;
        public BitmapTextNode _timerTxt_days_one;
        public BitmapTextNode _timerTxt_days_other;
        public BitmapTextNode _timerTxt_days_many;
        public BitmapTextNode _timerTxt_days_few;
        public BitmapTextNode _timerTxt_days_two;
        public BitmapTextNode _timerTxt_days_zero;
        public BitmapTextNode _placeNumTxt;
        public BitmapTextNode _tooltipTxt2_betterLuck;
        public BitmapTextNode _tooltipTxt2_keepSpining;
        public BitmapTextNode _tooltipTxt1_eventHasEnded;
        public BitmapTextNode _tooltipTxt1_rankedUp;

        /// <summary>
        /// Both events start with empty handlers so they can be raised without null checks.
        /// </summary>
        public event Action OnWidgetClicked = () => { };
        
        public event Action HideTooltipAnimationEnded = () => { };

        /// <summary>
        /// Set by ShowNonWinnerMachineWidgetNotification; nothing here resets it.
        /// </summary>
        private bool _hideTooltipFilterAdded;

        public ClansTournamentsMachineWidgetView(ContainerNode node,
            Monosyne.Content.IHierarchicContentManager contentManager, IWebImageLoader webImageLoader)
            : base(node, contentManager)
        {
            // Uses _clanIconHolder right after the base constructor, so the node fields must
            // already be filled by InitializeComponents at this point.
            _clanIconImageNode = new WebImageNode(_clanIconHolder.Game, webImageLoader, true);
            _clanIconHolder.AddChild(_clanIconImageNode);
            // The button's click is re-raised as OnWidgetClicked, which the presenter handles.
            _tournamentWidgetBtn.Clicked += OnWidgetButtonClicked;
        }

        private void OnWidgetButtonClicked()
        {
            OnWidgetClicked();
        }

        public void ShowPodiumFromRank(int clanRank)
        {
            // Ranks 1, 2 and 3 get their own podium state; every other value, including 0 or
            // negatives, uses placeOther. Example: rank 7 posts placeOther and shows "7".
            switch (clanRank)
            {
                case 1:
                    PodiumStates_Place1();
                    break;
                case 2:
                    PodiumStates_Place2();
                    break;
                case 3:
                    PodiumStates_Place3();
                    break;
                default:
                    PodiumStates_PlaceOther();
                    break;
            }

            // The number text is set for every rank, podium or not.
            SetClanRank(clanRank.ToString());
        }

        public void SetClanLogo(string url)
        {
            // Assigning the Url leaves loading the image to the WebImageNode and its loader.
            _clanIconImageNode.Url = url;
        }

        private void SetClanRank(string clanRank)
        {
            _placeNumTxt.TextLineRenderer.Text = clanRank;
        }

        public void SetTimer(string timerText)
        {
            _timerTxt.TextLineRenderer.Text = timerText;
        }

        public void ShowNonWinnerMachineWidgetNotification()
        {
            // Text is copied from the variant nodes, so the tooltip lines show whatever the scene
            // gives those nodes.
            _tooltipTxt1.TextLineRenderer.Text = _tooltipTxt1_eventHasEnded.TextLineRenderer.Text;
            _tooltipTxt2.TextLineRenderer.Text = _tooltipTxt2_betterLuck.TextLineRenderer.Text;
            ShowMachineWidgetNotification();
            // The filter is added on the first call only and never removed. Every "tooltipHideEvent"
            // then raises HideTooltipAnimationEnded, which the presenter uses to remove the widget.
            if (_hideTooltipFilterAdded)
                return;
            _hideTooltipFilterAdded = true;
            _widgetTooltip.EventFilters.Add(new EventFilterByEventName("tooltipHideEvent", () =>
            {
                HideTooltipAnimationEnded();
            }));
        }

        public void ShowUpRankMachineWidgetNotification()
        {
            // Uses the same two tooltip lines as the non-winner case, so whichever notification
            // ran last sets their text. This path adds no hide filter of its own.
            _tooltipTxt1.TextLineRenderer.Text = _tooltipTxt1_rankedUp.TextLineRenderer.Text;
            _tooltipTxt2.TextLineRenderer.Text = _tooltipTxt2_keepSpining.TextLineRenderer.Text;

            ShowMachineWidgetNotification();
        }

        public void ShowMachineWidgetNotification()
        {
            // The tooltip is not shown directly: ShowClansTournamentsTooltip is handed to
            // WidgetAskForFocus as a callback, together with the ClansTournaments feature.
            WidgetAskForFocus(ShowClansTournamentsTooltip, GameFeature.ClansTournaments);
        }

        private Task ShowClansTournamentsTooltip()
        {
            // Posts tooltipShow asynchronously and returns its task to the focus request.
            return _widgetTooltip.PostStateMachineEventAsync("tooltipShow");
        }

        public ButtonNode TournamentWidgetBtn
        {
            // Exposed for the presenter, which binds its plural day resolver to this button's art.
            get { return _tournamentWidgetBtn; }
        }

        /// <summary>
        /// These helpers each post one named event to a node state machine; the names must match
        /// events defined in the scene.
        /// </summary>
        public void TournamentWidgetBtn_Up()
        {
            _tournamentWidgetBtn.PostStateMachineEvent("up");
        }

        public void WidgetTooltip_Default()
        {
            _widgetTooltip.PostStateMachineEvent("default");
        }

        public void WidgetTooltip_TooltipShow()
        {
            _widgetTooltip.PostStateMachineEvent("tooltipShow");
        }

        public void WidgetTooltip_TooltipHide()
        {
            _widgetTooltip.PostStateMachineEvent("tooltipHide");
        }

        public void PodiumStates_Place1()
        {
            _podiumStates.PostStateMachineEvent("place1");
        }

        public void PodiumStates_Place2()
        {
            _podiumStates.PostStateMachineEvent("place2");
        }

        public void PodiumStates_Place3()
        {
            _podiumStates.PostStateMachineEvent("place3");
        }

        public void PodiumStates_PlaceOther()
        {
            _podiumStates.PostStateMachineEvent("placeOther");
        }

        public void PlaceNumStates_StaticPlace()
        {
            _placeNumStates.PostStateMachineEvent("staticPlace");
        }

        public void PlaceNumStates_DownPlace()
        {
            _placeNumStates.PostStateMachineEvent("downPlace");
        }

        public void PlaceNumStates_UpPlace()
        {
            _placeNumStates.PostStateMachineEvent("upPlace");
        }

        protected override void InitializeComponents()
        {
            // Order matters: each parent node (button, tooltip, texts0, texts1, texts2,
            // placeNumStates) is found before its children are searched inside it. The tooltip,
            // podium, icon holder, timer and place nodes are looked up under the button rather
            // than the whole scene.
            _tournamentWidgetBtn = _sceneObject.FindById<ButtonNode>("TournamentWidgetBtn");
            _widgetTooltip = _tournamentWidgetBtn.FindById<ControlNode>("widgetTooltip");
            _podiumStates = _tournamentWidgetBtn.FindById<ControlNode>("podiumStates");
            _clanIconHolder = _tournamentWidgetBtn.FindById<ContainerNode>("clanIconHolder");
            _timerTxt = _tournamentWidgetBtn.FindById<BitmapTextNode>("timerTxt");
            _texts0 = _tournamentWidgetBtn.FindById<ContainerNode>("texts0");
            _placeNumStates = _tournamentWidgetBtn.FindById<ControlNode>("placeNumStates");
            _tooltipTxt2 = _widgetTooltip.FindById<BitmapTextNode>("tooltipTxt2");
            _texts2 = _widgetTooltip.FindById<ContainerNode>("texts2");
            _tooltipTxt1 = _widgetTooltip.FindById<BitmapTextNode>("tooltipTxt1");
            _texts1 = _widgetTooltip.FindById<ContainerNode>("texts1");
            _timerTxt_days_one = _texts0.FindById<BitmapTextNode>("timerTxt_days_one");
            _timerTxt_days_other = _texts0.FindById<BitmapTextNode>("timerTxt_days_other");
            _timerTxt_days_many = _texts0.FindById<BitmapTextNode>("timerTxt_days_many");
            _timerTxt_days_few = _texts0.FindById<BitmapTextNode>("timerTxt_days_few");
            _timerTxt_days_two = _texts0.FindById<BitmapTextNode>("timerTxt_days_two");
            _timerTxt_days_zero = _texts0.FindById<BitmapTextNode>("timerTxt_days_zero");
            _placeNumTxt = _placeNumStates.FindById<BitmapTextNode>("placeNumTxt");
            _tooltipTxt2_betterLuck = _texts2.FindById<BitmapTextNode>("tooltipTxt2_betterLuck");
            _tooltipTxt2_keepSpining = _texts2.FindById<BitmapTextNode>("tooltipTxt2_keepSpining");
            _tooltipTxt1_eventHasEnded = _texts1.FindById<BitmapTextNode>("tooltipTxt1_eventHasEnded");
            _tooltipTxt1_rankedUp = _texts1.FindById<BitmapTextNode>("tooltipTxt1_rankedUp");
            // Base initialization runs only after every node field is assigned.
            base.InitializeComponents();
        }
    }
}
