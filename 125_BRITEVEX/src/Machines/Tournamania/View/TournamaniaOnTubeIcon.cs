/*
 * Shows one player's tournament avatar icon, which collapses to a small border or opens to show
 * score and prize. Update stores the contest model, fills the texts and avatar, then calls
 * UpdateBorder. UpdateBorder posts a "Show" + color + state event to the border's state machine. A
 * touch on the border toggles the open flag and starts a single-shot timer, whose elapse closes
 * the icon again. The constructor uses nodes that are only assigned in InitializeComponents, so
 * those lookups must have run before the constructor body.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Tournamania.API.Model;

namespace BRITEVEX.Machines.Tournamania.View
{
    [SceneResource("IngameTournamania/sceneUserIcon.object", ScreenConstructor.ViewByContainerNode, SceneVersion.V3)]
    public class TournamaniaOnTubeIcon: UIControlV3
    {
        public ControlNode _userAva;
        public WidgetNode _border;
        public BitmapTextNode _bottomTxt;
        public BitmapTextNode _winVlaue;
        public BitmapTextNode _txtWin;
        public BitmapTextNode _txtPTSValue;
        public BitmapTextNode _txtPTS;
        public BitmapTextNode _txtUserIconWinToRank;

        private readonly WebImageNode _tubeAvatar;
        private readonly GameTimer _iconCloseTimer;

        private ContestUserInfoModel _model;
        private bool _isMyIconOpen;

        public TournamaniaOnTubeIcon(ContainerNode node, WebImageLoader webImageLoader, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Stays hidden until the first Update reaches UpdateBorder, which unhides it.
            _sceneObject.Hidden = true;
            _border.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(ClickAreaOnTouchUp);

            // Single mode, so the close handler fires once per Start.
            _iconCloseTimer = new GameTimer(7000, GameTimer.TimerMode.Single);
            _iconCloseTimer.Stop();
            _iconCloseTimer.Elapsed += IconCloseTimerOnElapsed;

            _tubeAvatar = new WebImageNode(node.Game, webImageLoader, true);
            _userAva.AddChild(_tubeAvatar);
        }

        private void UpdateBorder()
        {
            _sceneObject.Hidden = false;
            
            // The prize list takes priority over the loser group: a player in both gets "Gold".
            var borderColor = _model.IsInPrizeList
                ? "Gold"
                : _model.IsPlayingContestInLooserGroup
                    ? "Blue"
                    : "Pink";
            
            // Closed gives "Small"; open gives "Expanded" if the player has entered the contest,
            // else "WinToRank". For example, closed and in the loser group posts "ShowBlueSmall".
            var state = _isMyIconOpen 
                ? _model.HasEnteredContest ? "Expanded" : "WinToRank" 
                : "Small";

            _border.PostStateMachineEvent("Show" + borderColor + state);
            if (_model.HasEnteredContest)
            {
                // Score and prize values are visible only while the icon is open.
                _txtPTSValue.Hidden = _winVlaue.Hidden = !_isMyIconOpen;
            }
            else
            {
                // This also hides the rank text, overriding the HasRank visibility that Update
                // set.
                _txtPTSValue.Hidden = _winVlaue.Hidden = _bottomTxt.Hidden = true;
            }
        }

        private void ClickAreaOnTouchUp()
        {
            // Toggling on each touch lets a second touch close the icon before the timer does.
            _isMyIconOpen = !_isMyIconOpen;
            UpdateBorder();
            if (_isMyIconOpen)
            {
                _iconCloseTimer.Start();
            }
            else
            {
                // Stopping on a manual close keeps the pending timer from firing against an icon
                // that is already closed.
                _iconCloseTimer.Stop();
            }
        }

        private void IconCloseTimerOnElapsed()
        {
            _isMyIconOpen = false;
            UpdateBorder();
            // Clears the timer so the next touch that opens the icon starts it fresh.
            _iconCloseTimer.Stop();
        }

        public void Update(ContestUserInfoModel me)
        {
            _model = me;
            _txtPTSValue.TextLineRenderer.Text = me.Score.ToCommaSeparatedString();

            _winVlaue.TextLineRenderer.Text = me.Prize.ToShortenedString(4, "#,0");

            _bottomTxt.Hidden = !me.HasRank;
            // The rank text is set even when hidden, so it is current whenever HasRank becomes
            // true.
            _bottomTxt.TextLineRenderer.Text = me.Rank.ToString();

            // Social network avatars are loaded by URL at the avatar node's current size; the
            // others use a sprite frame sheet reference.
            if (me.IsSocialNetwork)
                _tubeAvatar.Url = me.GetAvatarForSize(_tubeAvatar.BoundingRect.Size());
            else
                _tubeAvatar.SetSpriteFrameSheetReference(me.StandaloneAvatar);

            UpdateBorder();
        }

        /// <summary>
        /// These post fixed border events without changing _isMyIconOpen or reading _model, so the
        /// next UpdateBorder replaces whatever they show.
        /// </summary>
        public void Border_ShowPinkExpanded()
        {
            _border.PostStateMachineEvent("ShowPinkExpanded");
        }

        public void Border_ShowBlueSmall()
        {
            _border.PostStateMachineEvent("ShowBlueSmall");
        }

        public void Border_ShowGoldSmall()
        {
            _border.PostStateMachineEvent("ShowGoldSmall");
        }

        public void Border_ShowPinkWinToRank()
        {
            _border.PostStateMachineEvent("ShowPinkWinToRank");
        }

        public void Border_ShowBlueExpanded()
        {
            _border.PostStateMachineEvent("ShowBlueExpanded");
        }

        public void Border_ShowGoldExpanded()
        {
            _border.PostStateMachineEvent("ShowGoldExpanded");
        }

        public void Border_ShowPinkSmall()
        {
            _border.PostStateMachineEvent("ShowPinkSmall");
        }

        protected override void InitializeComponents()
        {
            _userAva = _sceneObject.FindById<ControlNode>("UserAva");
            _border = _sceneObject.FindById<WidgetNode>("Border");
            _bottomTxt = _sceneObject.FindById<BitmapTextNode>("BottomTxt");
            _winVlaue = _border.FindById<BitmapTextNode>("winVlaue");
            _txtWin = _border.FindById<BitmapTextNode>("txtWin");
            _txtPTSValue = _border.FindById<BitmapTextNode>("txtPTSValue");
            _txtPTS = _border.FindById<BitmapTextNode>("txtPTS");
            _txtUserIconWinToRank = _border.FindById<BitmapTextNode>("txtUserIconWinToRank");

            // The base call comes after the lookups, so every field is assigned before base
            // initialization runs.
            base.InitializeComponents();
        }
}
}
