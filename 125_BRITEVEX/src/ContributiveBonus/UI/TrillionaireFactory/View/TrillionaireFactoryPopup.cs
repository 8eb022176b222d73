/*
 * Shows one win result from a contributive bonus in one of two scene panels: the jackpots panel
 * when the win type is "COMMUNITY_WON", and the regular panel for every other type. SetData stores
 * the win type and win record, and it must run before OnShow, because OnShow reads both without a
 * null check. OnShow wires the close button of the chosen panel, builds a text node id from the
 * win type, writes the win value into that node, and posts the win type as a state machine event
 * to that panel's jp_panel. Then it starts the panel's show state. InitializeComponents resolves
 * every node by id once the scene is loaded. The public trigger methods post fixed event names so
 * the panels can also be driven by hand.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Content.Assets;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementations;
using BRITEVEX.ContributiveBonus.Model;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.Localization.API;
using System;
using BRITEVEX.CommunalJackpot.API.Contracts;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Resolvers;
using BRITEVEX.TimeMachine.Contracts;
using BRITEVEX.ContributiveBonus.Implementations;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    /// <summary>
    /// The path holds a {0} placeholder, so the scene folder is chosen per instance rather than
    /// fixed. The scene is built as disposable, in scene format 2.
    /// </summary>
    [SceneResourcePattern("ContributiveBonus/TrillionaireFactory/Popup_{0}/scene.object", true, SceneConstructor = ScreenConstructor.Disposable, SceneVersion = Monosyne.Content.Scenes.SceneVersion.SceneFormat_2)]
    public class TrillionaireFactoryPopup : PopupV3<Unit>
    {
        /// <summary>
        /// These public node fields are filled by InitializeComponents, not by the constructor.
        /// </summary>
        public ControlNode _popups;
        public ControlNode _popups_jackpots;
        public ControlNode _win_sector;
        public ControlNode _popupsjp_panel;
        public ControlNode _popups_jackpotsjp_panel;
        public ButtonNode _popupsbtn_backToGame;
        public ButtonNode _popups_jackpotsbtn_backToGame;
        public BitmapTextNode _txt_grand;
        public BitmapTextNode _txt_mega;
        public BitmapTextNode _txt_super;
        public BitmapTextNode _txt_mega_jackpot;
        public BitmapTextNode _txt_super_jackpot;
        /// <summary>
        /// Set only through SetData. OnShow reads its Type and Value directly.
        /// </summary>
        private ContributiveBonusWinDto _winDto;
        /// <summary>
        /// Used both as part of a text node id and as a state machine event name, so it must match
        /// the scene's node ids and the jp_panel event names at once.
        /// </summary>
        private String _winType;

        public TrillionaireFactoryPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        public override void OnShow()
        {
            base.OnShow();
            // This is an exact, case-sensitive string comparison. Any other value, including a
            // null Type, falls through to the regular panel.
            if (_winDto.Type == "COMMUNITY_WON")
            {
                // Only the back button of the panel that is shown gets close handling. The other
                // panel's button is left unwired.
                HandleCloseButton(_popups_jackpotsbtn_backToGame);
                // For winType "mega" the lookup id is "txt_mega_jackpot", which matches the node
                // cached in _txt_mega_jackpot.
                _popups_jackpots.FindById<BitmapTextNode>("txt_" + _winType + "_jackpot").ChangeText(_winDto.Value);
                // The win type doubles as the event name. For example, "super" switches the panel
                // to its super state.
                _popups_jackpotsjp_panel.PostStateMachineEvent(_winType);
                Popups_jackpots_ShowJackpots();
            }
            else
            {
                HandleCloseButton(_popupsbtn_backToGame);
                // In this branch there is no "_jackpot" suffix. For example, winType "grand"
                // resolves "txt_grand" under the regular panel.
                _popups.FindById<BitmapTextNode>("txt_" + _winType).ChangeText(_winDto.Value);
                _popupsjp_panel.PostStateMachineEvent(_winType);
                Popups_Show();
            }
        }

        /// <summary>
        /// Only stores the values. There is no validation, and nothing is shown until OnShow runs.
        /// </summary>
        public void SetData(String winType, ContributiveBonusWinDto winDto)
        {
            _winType = winType;
            _winDto = winDto;
        }
        /// <summary>
        /// This method and those below each post one fixed event name to one node, so the scene can
        /// be driven state by state without going through OnShow.
        /// </summary>
        public void Popups_Default()
        {
            _popups.PostStateMachineEvent("default");
        }

        public void Popups_Show()
        {
            _popups.PostStateMachineEvent("show");
        }

        public void Win_sector_Default()
        {
            _win_sector.PostStateMachineEvent("default");
        }

        public void Win_sector_WinSector()
        {
            _win_sector.PostStateMachineEvent("win_sector");
        }

        public void Popupsjp_panel_Default()
        {
            _popupsjp_panel.PostStateMachineEvent("default");
        }

        public void Popupsjp_panel_Mega()
        {
            _popupsjp_panel.PostStateMachineEvent("mega");
        }

        public void Popupsjp_panel_Super()
        {
            _popupsjp_panel.PostStateMachineEvent("super");
        }

        public void Popupsjp_panel_Grand()
        {
            _popupsjp_panel.PostStateMachineEvent("grand");
        }

        public void Popupsbtn_backToGame_Up()
        {
            _popupsbtn_backToGame.PostStateMachineEvent("up");
        }

        public void Popups_jackpots_Default()
        {
            _popups_jackpots.PostStateMachineEvent("default");
        }

        public void Popups_jackpots_ShowJackpots()
        {
            _popups_jackpots.PostStateMachineEvent("show_jackpots");
        }

        /// <summary>
        /// "start" is posted only to the jackpots panel's button. The regular panel's button has no
        /// matching trigger here.
        /// </summary>
        public void Popups_jackpotsbtn_backToGame_Start()
        {
            _popups_jackpotsbtn_backToGame.PostStateMachineEvent("start");
        }


        public void Popups_jackpotsbtn_backToGame_Up()
        {
            _popups_jackpotsbtn_backToGame.PostStateMachineEvent("up");
        }

        public void Popups_jackpotsjp_panel_Default()
        {
            _popups_jackpotsjp_panel.PostStateMachineEvent("default");
        }

        public void Popups_jackpotsjp_panel_Mega()
        {
            _popups_jackpotsjp_panel.PostStateMachineEvent("mega");
        }

        public void Popups_jackpotsjp_panel_Super()
        {
            _popups_jackpotsjp_panel.PostStateMachineEvent("super");
        }

        /// <summary>
        /// Parent nodes are resolved before their children, because each child lookup is made under
        /// its parent. Both panels contain a "jp_panel" and a "btn_backToGame", and scoping the
        /// search by parent keeps the two apart.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popups = _sceneObject.FindById<ControlNode>("popups");
            _popups_jackpots = _sceneObject.FindById<ControlNode>("popups_jackpots");
            _win_sector = _popups.FindById<ControlNode>("win_sector");
            _popupsjp_panel = _popups.FindById<ControlNode>("jp_panel");
            _popups_jackpotsjp_panel = _popups_jackpots.FindById<ControlNode>("jp_panel");
            _popupsbtn_backToGame = _popups.FindById<ButtonNode>("btn_backToGame");
            _popups_jackpotsbtn_backToGame = _popups_jackpots.FindById<ButtonNode>("btn_backToGame");
            // These text nodes are cached here, but OnShow finds its target text node again by a
            // built id instead of using these fields.
            _txt_grand = _popupsjp_panel.FindById<BitmapTextNode>("txt_grand");
            _txt_mega = _popupsjp_panel.FindById<BitmapTextNode>("txt_mega");
            _txt_super = _popupsjp_panel.FindById<BitmapTextNode>("txt_super");
            _txt_mega_jackpot = _popups_jackpotsjp_panel.FindById<BitmapTextNode>("txt_mega_jackpot");
            _txt_super_jackpot = _popups_jackpotsjp_panel.FindById<BitmapTextNode>("txt_super_jackpot");
            // The base initialization runs only after every field is assigned.
            base.InitializeComponents();
        }


    }
}
