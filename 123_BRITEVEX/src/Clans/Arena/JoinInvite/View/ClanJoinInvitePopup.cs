/*
 * Binds the invite-join popup scene to code: InitializeComponents looks up the named nodes, and
 * the constructor wires the close button to close the popup with Nothing and the pick-one and
 * find-clan buttons to raise QuickJoinToClanClicked and ClanSearchingClicked. The constructor body
 * reads the button fields, so they have to be found before it runs. WithAskForText can replace the
 * ask text with the text of another node, and the state-machine helpers post named events such as
 * show, hide and up to scene nodes.
 */
using SF.Common.UI;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using System;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Clans.Arena.JoinInvite.View
{
    [SceneResource("Clans/Popups/InviteJoinClan/sceneClansInviteJoinPopup.object", ScreenConstructor.Portrait, ContentSystem.Scenes.SceneVersion.SF)]
    public class ClanJoinInvitePopup : PopupV3<Monosyne.Unit>, IClanJoinInvitePopup
    {
        public ControlNode _clansStatusPopups;

        public BitmapTextNode _toAskTxt;

        public ContainerNode _texts;

        public ButtonNode _findClanBtn;

        public ButtonNode _pickOneBtn;

        public ButtonNode _closeBtn;

        public BitmapTextNode _toEnjoyDespicableWolfTxt;

        /// <summary>
        /// Each event starts with an empty delegate, so raising it needs no null check even when
        /// nothing is subscribed.
        /// </summary>
        public event Action QuickJoinToClanClicked = () => { };
        public event Action ClanSearchingClicked = () => { };
        /// <summary>
        /// Raised only from Dispose(true), before the base class disposes the scene.
        /// </summary>
        public event Action Disposing = () => { };

        public ClanJoinInvitePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _closeBtn.Clicked += () => { DoClose(Monosyne.Unit.Nothing); };
            _pickOneBtn.Clicked += () => { QuickJoinToClanClicked(); };
            _findClanBtn.Clicked += () => { ClanSearchingClicked(); };
        }

        /// <summary>
        /// When the flag is false the scene's own ask text is left as it is; when true the ask text
        /// takes the visible text of the toEnjoyDespicableWolfTxt node.
        /// </summary>
        public void WithAskForText(bool isProgressMapTxt)
        {
            if (isProgressMapTxt)
            {
                _toAskTxt.TextRenderer.Text = ToEnjoyDespicableWolfTxtText;
            }
        }
        
        /// <summary>
        /// Posts the show event to the root control node, which plays the entrance state.
        /// </summary>
        public void StartShowingAnimation()
        {
            ClansStatusPopups_Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }
            
            base.Dispose(disposing);
        }

        public void ClansStatusPopups_Default() => _clansStatusPopups.PostStateMachineEvent("default");
        public void ClansStatusPopups_Show() => _clansStatusPopups.PostStateMachineEvent("show");
        public void ClansStatusPopups_Hide() => _clansStatusPopups.PostStateMachineEvent("hide");

        public void FindClanBtn_Up() => _findClanBtn.PostStateMachineEvent("up");
        public void PickOneBtn_Up() => _pickOneBtn.PostStateMachineEvent("up");
        public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");
        
        /// <summary>
        /// toEnjoyDespicableWolfTxt is looked up under texts and every other node under
        /// clansStatusPopups, so each parent is found before its children.
        /// </summary>
        protected override void InitializeComponents()
        {
          _clansStatusPopups = _sceneObject.FindById<ControlNode>("clansStatusPopups");
          _toAskTxt = _clansStatusPopups.FindById<BitmapTextNode>("toAskTxt");
          _texts = _clansStatusPopups.FindById<ContainerNode>("texts");
          _findClanBtn = _clansStatusPopups.FindById<ButtonNode>("findClanBtn");
          _pickOneBtn = _clansStatusPopups.FindById<ButtonNode>("pickOneBtn");
          _closeBtn = _clansStatusPopups.FindById<ButtonNode>("closeBtn");
          _toEnjoyDespicableWolfTxt = _texts.FindById<BitmapTextNode>("toEnjoyDespicableWolfTxt");
          base.InitializeComponents();
        }
        
        /// <summary>
        /// Reads the text the node currently displays, which WithAskForText copies into the ask
        /// text.
        /// </summary>
        public string ToEnjoyDespicableWolfTxtText => _toEnjoyDespicableWolfTxt.GetVisualText();
    }
}
