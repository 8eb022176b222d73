/*
 * Shows the result popup after a tournament arena ends. Callers set the clan name, logo and rank,
 * pick one of three text layouts, and hand over member avatar views, which are split between a
 * left and a right holder. The displayed header, description and bottom texts are copied from
 * variant nodes in the scene. The popup and podium layouts are selected by posting named state
 * machine events. When the popup state machine raises time_to_show_avatar, the stored avatars play
 * their animations one after another with a fixed delay between them, stopping early if the view
 * is disposed.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Network;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View
{
    [SceneResource("ClansTournaments/EndedArena/sceneClansTournamentsEndedArena@.object", ScreenConstructor.OWN_THREAD, SceneVersion.V3)]
    public class ClansTournamentsEndedArenaView : PopupV3<Unit>,
                                                  IClansTournamentsEndedArenaView
    {
        /// <summary>
        /// Passed to IDelayWrapper.Delay between consecutive avatar animations. With three avatars,
        /// the second starts one delay after the first and the third two delays after it.
        /// </summary>
        private const int DelayBetweenShowingAvatarsConst = 300;

        private readonly WebImageNode _clanIconImageNode;
        private readonly IDelayWrapper _delayWrapper;
        /// <summary>
        /// Filled by SetMemberAvatarViews and read in order by ShowAvatarAnimation, so the order in
        /// which avatars are supplied is the order in which they animate.
        /// </summary>
        private readonly List<IClansTournamentsMemberAvatarView> _clansTournamentsMemberAvatarViews = new List<IClansTournamentsMemberAvatarView>();

        public ControlNode _popupStates;
        public ControlNode _podiumStates;
        public ContainerNode _clanIconHolder;
        public BitmapTextNode _bottomTxt;
        /// <summary>
        /// The suffixed text nodes hold variant wording; the Show*State methods copy their visual
        /// text into the unsuffixed header, description and bottom nodes.
        /// </summary>
        public BitmapTextNode _bottomTxt_endedArenaNonWinnerBottomText;
        public BitmapTextNode _bottomTxt_endedArenaWinnerBottomText;
        public BitmapTextNode _placeNumTxt;
        public BitmapTextNode _clanNameTxt;
        public BitmapTextNode _descriptionTxt;
        public BitmapTextNode _descriptionTxt_endedArenaNonWinnerSubtitle;
        public BitmapTextNode _descriptionTxt_endedArenaWinnerSubtitle;
        public BitmapTextNode _descriptionTxt_betterLuckWinnerSubtitle;
        public BitmapTextNode _headerTxt;
        public BitmapTextNode _headerTxt_endedArenaNonWinnerTitle;
        public BitmapTextNode _headerTxt_endedArenaWinnerTitle;
        public BitmapTextNode _headerTxt_eventOverWinnerTitle;
        public ButtonNode _closeBtn;
        public ContainerNode _portraitLeftHolder;
        public ContainerNode _portraitRightHolder;

        /// <summary>
        /// The event filter ties the avatar sequence to the popup state machine, so this class
        /// starts that sequence only when the scene raises time_to_show_avatar, not from any of its
        /// own methods.
        /// </summary>
        public ClansTournamentsEndedArenaView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader, IDelayWrapper delayWrapper) : base(node, contentManager)
        {
            _delayWrapper = delayWrapper;
            _clanIconImageNode = new WebImageNode(_clanIconHolder.Game, webImageLoader, true);
            _clanIconHolder.AddChild(_clanIconImageNode);
            HandleCloseButton(_closeBtn);
            _popupStates.EventFilters.Add(new EventFilterByEventName("time_to_show_avatar", ShowAvatarAnimation));
        }

        public void SetClanName(string clanName)
        {
            _clanNameTxt.TextLineRenderer.Text = clanName;
        }

        /// <summary>
        /// The web image node was created in the constructor inside _clanIconHolder; assigning its
        /// Url is the only way this class changes the logo.
        /// </summary>
        public void SetClanLogo(string clanImageUrl)
        {
            _clanIconImageNode.Url = clanImageUrl;
        }

        /// <summary>
        /// Ranks 1 to 3 get their own podium states, and any other value, including 0 or a
        /// negative, gets placeOther. The number itself is always shown, so rank 7 posts placeOther
        /// and displays 7.
        /// </summary>
        public void ShowPodiumFromRank(int clanRank)
        {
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
            SetClanRank(clanRank.ToString());
        }

        /// <summary>
        /// This is the only state method that posts showBigWin; the other two both post
        /// showOtherWin.
        /// </summary>
        public void ShowStateForWinners()
        {
            _headerTxt.TextLineRenderer.Text = _headerTxt_endedArenaWinnerTitle.GetVisualText();
            _descriptionTxt.TextLineRenderer.Text = _descriptionTxt_endedArenaWinnerSubtitle.GetVisualText();
            _bottomTxt.TextRenderer.Text = _bottomTxt_endedArenaWinnerBottomText.GetVisualText();
            PopupStates_ShowBigWin();
        }

        public void ShowNearPodiumState()
        {
            _headerTxt.TextLineRenderer.Text = _headerTxt_endedArenaNonWinnerTitle.GetVisualText();
            _descriptionTxt.TextLineRenderer.Text = _descriptionTxt_endedArenaNonWinnerSubtitle.GetVisualText();
            _bottomTxt.TextRenderer.Text = _bottomTxt_endedArenaNonWinnerBottomText.GetVisualText();
            PopupStates_ShowOtherWin();
        }

        /// <summary>
        /// Unlike the other two, this sets no bottom text, so _bottomTxt keeps whatever it already
        /// held. It shares the showOtherWin state with ShowNearPodiumState.
        /// </summary>
        public void ShowStateForOthers()
        {
            _headerTxt.TextLineRenderer.Text = _headerTxt_eventOverWinnerTitle.GetVisualText();
            _descriptionTxt.TextLineRenderer.Text = _descriptionTxt_betterLuckWinnerSubtitle.GetVisualText();
            PopupStates_ShowOtherWin();
        }

        /// <summary>
        /// Appends to the stored list without clearing it, so a second call adds more avatars. Left
        /// goes to the left holder and every other HolderSide value to the right.
        /// </summary>
        public void SetMemberAvatarViews(IClansTournamentsMemberAvatarView[] memberAvatarViews)
        {
            foreach (IClansTournamentsMemberAvatarView memberAvatarView in memberAvatarViews)
            {
                _clansTournamentsMemberAvatarViews.Add(memberAvatarView);
                var memberAvatarNode = memberAvatarView as AbstractNode;
                switch (memberAvatarView.HolderSide)
                {
                    case HolderSide.Left:
                    {
                        _portraitLeftHolder.AddChild(memberAvatarNode);
                        break;
                    }
                    default:
                    {
                        _portraitRightHolder.AddChild(memberAvatarNode);
                        break;
                    }
                }
            }
        }

        private void SetClanRank(string clanRank)
        {
            _placeNumTxt.TextLineRenderer.Text = clanRank;
        }

        /// <summary>
        /// Runs as an async void callback from the event filter, so nothing awaits it. After each
        /// delay, IsDisposed is checked so that no further avatar is animated once the popup is
        /// disposed. A delay also follows the last avatar before the loop ends.
        /// </summary>
        private async void ShowAvatarAnimation()
        {
            foreach (IClansTournamentsMemberAvatarView memberAvatarView in _clansTournamentsMemberAvatarViews)
            {
                memberAvatarView.PlayAnimation();
                await _delayWrapper.Delay(DelayBetweenShowingAvatarsConst);
                if (IsDisposed)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Only detaches the view from its parent on explicit disposal; the IsDisposed flag read by
        /// ShowAvatarAnimation is inherited.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each helper posts one fixed event name to the popup, podium or close button state
        /// machine; the podium events are chosen through ShowPodiumFromRank.
        /// </summary>
        public void PopupStates_Default()
        {
            _popupStates.PostStateMachineEvent("default");
        }

        public void PopupStates_ShowBigWin()
        {
            _popupStates.PostStateMachineEvent("showBigWin");
        }

        public void PopupStates_ShowOtherWin()
        {
            _popupStates.PostStateMachineEvent("showOtherWin");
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

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// _popupStates must be found first because every other lookup, including _podiumStates,
        /// searches inside it. base.InitializeComponents runs only after all fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _podiumStates = _popupStates.FindById<ControlNode>("podiumStates");
            _clanIconHolder = _popupStates.FindById<ContainerNode>("clanIconHolder");
            _bottomTxt = _popupStates.FindById<BitmapTextNode>("bottomTxt");
            _bottomTxt_endedArenaNonWinnerBottomText = _popupStates.FindById<BitmapTextNode>("bottomTxt_endedArenaNonWinnerBottomText");
            _bottomTxt_endedArenaWinnerBottomText = _popupStates.FindById<BitmapTextNode>("bottomTxt_endedArenaWinnerBottomText");
            _placeNumTxt = _popupStates.FindById<BitmapTextNode>("placeNumTxt");
            _clanNameTxt = _popupStates.FindById<BitmapTextNode>("clanNameTxt");
            _descriptionTxt = _popupStates.FindById<BitmapTextNode>("descriptionTxt");
            _descriptionTxt_endedArenaNonWinnerSubtitle = _popupStates.FindById<BitmapTextNode>("descriptionTxt_endedArenaNonWinnerSubtitle");
            _descriptionTxt_endedArenaWinnerSubtitle = _popupStates.FindById<BitmapTextNode>("descriptionTxt_endedArenaWinnerSubtitle");
            _descriptionTxt_betterLuckWinnerSubtitle = _popupStates.FindById<BitmapTextNode>("descriptionTxt_betterLuckWinnerSubtitle");
            _headerTxt = _popupStates.FindById<BitmapTextNode>("headerTxt");
            _headerTxt_endedArenaNonWinnerTitle = _popupStates.FindById<BitmapTextNode>("headerTxt_endedArenaNonWinnerTitle");
            _headerTxt_endedArenaWinnerTitle = _popupStates.FindById<BitmapTextNode>("headerTxt_endedArenaWinnerTitle");
            _headerTxt_eventOverWinnerTitle = _popupStates.FindById<BitmapTextNode>("headerTxt_eventOverWinnerTitle");
            _closeBtn = _popupStates.FindById<ButtonNode>("closeBtn");
            _portraitLeftHolder = _popupStates.FindById<ContainerNode>("portraitLeftHolder");
            _portraitRightHolder = _popupStates.FindById<ContainerNode>("portraitRightHolder");
            base.InitializeComponents();
        }
    }
}
