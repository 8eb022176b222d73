/*
 * Shows a scratch card promotion popup from a scene resource with the total win and a
 * bet-times-multiplier formula, and closes with a share or no-share result. InitializeComponents
 * binds the checkbox, button and two text nodes by scene id. The constructor body then wires the
 * back button, so that button must already be bound when the body runs. WithPointsWin fills the
 * texts and returns the popup for chaining.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.MachineComponents;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Events.EventDefinitions.UserInteractions.MachinePopupEvents;
using SF.Common.UI;
using SF.MachineApi.Contracts;
// using BRITEVEX.Events.PropertyTokens; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Utils;
using BRITEVEX.Machines.Slots.Utils.SlotEvents;
using ContentSystem.Scenes;
using Monosyne.Completions;
using Monosyne.Content;
using Monosyne.Ext;
using BRITEVEX.IAF.Events;
using Monosyne.Renderers;
using BRITEVEX.CommonViews.Contracts;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.Machines.Slots.Components.Promotions.LucyScratchCard
{
    [SceneResource("MachinePromotions/LucyScratchCard/Popup/scene.object")]
    public class LucyScratchCardPromotionPopup : PopupV3<SharingPopupResult>
    {
        public CheckBoxNode           _share;
        public ButtonNode             _back_to_game;
        public BitmapTextNode         _formula_text;
        public BitmapTextNode         _win_text;

        public LucyScratchCardPromotionPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            // The checkbox is read when the button is clicked, so its state at that moment picks
            // Share or None.
            _back_to_game.Clicked += () => DoClose(_share.Checked
                                                          ? SharingPopupResult.Share
                                                          : SharingPopupResult.None
            );
        }

        public LucyScratchCardPromotionPopup WithPointsWin(LucyScratchCardPromotionMiniGameResult gameResult)
        {
            _win_text.TextLineRenderer.Text = gameResult.TotalWin.ToCommaSeparatedStringWithFractional();

            // The formula is the formatted bet, then " x ", then the multiplier as its default
            // text.
            _formula_text.TextLineRenderer.Text = $"{gameResult.TotalBet.ToCommaSeparatedStringWithFractional()} x {gameResult.Multiplier}";
            return this;
        }

        // actions
        public void Share_Up() { _share.PostStateMachineEvent("up"); }
        /// <summary>
        /// Posting "up" drives the button's state machine as a release would, which leads to the
        /// click and the close.
        /// </summary>
        public void Back_to_game_Up() { _back_to_game.PostStateMachineEvent("up"); }


        protected override void InitializeComponents()
        {
            // The ids must match nodes in the scene file. The four fields are set before the base
            // initialization runs.
            _share                  = _sceneObject.FindById<CheckBoxNode>("share");
            _back_to_game           = _sceneObject.FindById<ButtonNode>("back_to_game");
            _formula_text           = _sceneObject.FindById<BitmapTextNode>("formula_text");
            _win_text               = _sceneObject.FindById<BitmapTextNode>("win_text");
            base.InitializeComponents();
        }
    }
}
