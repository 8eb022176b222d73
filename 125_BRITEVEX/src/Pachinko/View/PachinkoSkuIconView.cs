/*
 * Shows a product icon by moving scene state machines to named states: the icon itself, a
 * card-rareness variant, a badge, and a gem-amount text. TrySetState, SetCardState and the badge
 * helper first check FindStateById, so a name the loaded scene lacks sends no event and leaves the
 * node as it was. ResetState returns the view to the "empty" icon with an empty badge. The
 * generated SKUsIcons_* wrappers post fixed names without that check.
 */
namespace BRITEVEX.Pachinko.View
{
    using ContentSystem.Scenes;
    using Monosyne.Content;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    
    [SceneResource("Pachinko/SKUsIcons/sceneSKUsIcons.object", 
        ScreenConstructor.SceneRoot, SceneVersion.Default)]
    
    [MultiSceneResource(SceneVersion.Default, new[]
    {
        "Pachinko/SKUsIcons/sceneSKUsIcons.object",
        "Pachinko/SKUsIcons/sceneJackpotSKUs.object",
        "Pachinko/SKUsIcons/sceneBundleSKUs.object"
    })]
    public class PachinkoSkuIconView : UIControlV3
    {
        #region Constructors

        public PachinkoSkuIconView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        #endregion

        // For example, TrySetState("SKU_64") sends the event and returns true if the scene defines
        // that state. An unknown name sends nothing and returns false, so the caller can choose
        // another state.
        public bool TrySetState(string stateName)
        {
            if (_sKUsIcons.StateMachine.FindStateById(stateName) != null)
            {
                _sKUsIcons.StateMachine.SendEvent(new ParamEvent<string>(stateName));
                return true;
            }

            return false;
        }

        // Same check as TrySetState, but an unknown rareness name is ignored silently instead of
        // being reported.
        public void SetCardState(string stateName)
        {
            if (_cardsRareness.StateMachine.FindStateById(stateName) != null)
            {
                _cardsRareness.StateMachine.SendEvent(new ParamEvent<string>(stateName));
            }
        }

        // The text is assigned as given, so any formatting of the gem amount is the caller's job.
        public void SetGemsText(string text) => 
            _txtGemsAmount.TextRenderer.Text = text;

        public void ResetState()
        {
            // Sends "empty" without the existence check that TrySetState makes, then clears the
            // badge.
            _sKUsIcons.StateMachine.SendEvent(new ParamEvent<string>("empty"));
            SetActiveBadgeInternal(false);
        }
        
        public void SetActiveBadge() => 
            SetActiveBadgeInternal(true);

        // Maps true to "staticBadge" and false to "emptyBadge". The event is sent only if the
        // badge state machine defines that state.
        private void SetActiveBadgeInternal(bool isActive)
        {
            string stateName = isActive ? "staticBadge" : "emptyBadge";
            
            if (_badge.StateMachine.FindStateById(stateName) != null)
            {
                _badge.StateMachine.SendEvent(new ParamEvent<string>(stateName));
            }
        }

        #region State Machine interface

        // Generated wrappers that post fixed state names directly, with no check that the state
        // exists.
        public void SKUsIcons_Empty() =>
            _sKUsIcons.PostStateMachineEvent("empty");

        public void SKUsIcons_SKU64() =>
            _sKUsIcons.PostStateMachineEvent("SKU_64");

        public void SKUsIcons_SKU115() =>
            _sKUsIcons.PostStateMachineEvent("SKU_115");

        public void SKUsIcons_SKU117() =>
            _sKUsIcons.PostStateMachineEvent("SKU_117");

        public void SKUsIcons_SKU43() =>
            _sKUsIcons.PostStateMachineEvent("SKU_43");

        public void SKUsIcons_SKU43SIMPLE() =>
            _sKUsIcons.PostStateMachineEvent("SKU_43_SIMPLE");

        public void SKUsIcons_SKU43ACE() =>
            _sKUsIcons.PostStateMachineEvent("SKU_43_ACE");

        public void SKUsIcons_SKU43GOLD() =>
            _sKUsIcons.PostStateMachineEvent("SKU_43_GOLD");

        public void SKUsIcons_SKU43SHINY() =>
            _sKUsIcons.PostStateMachineEvent("SKU_43_SHINY");

        public void SKUsIcons_SKU74() =>
            _sKUsIcons.PostStateMachineEvent("SKU_74");

        public void SKUsIcons_SKU35() =>
            _sKUsIcons.PostStateMachineEvent("SKU_35");

        public void SKUsIcons_SKU26() =>
            _sKUsIcons.PostStateMachineEvent("SKU_26");

        public void SKUsIcons_SKU27() =>
            _sKUsIcons.PostStateMachineEvent("SKU_27");

        public void SKUsIcons_SKU37() =>
            _sKUsIcons.PostStateMachineEvent("SKU_37");

        public void SKUsIcons_SKU42() =>
            _sKUsIcons.PostStateMachineEvent("SKU_42");
        
        public void SKUsIcons_SKU2000021() =>
            _sKUsIcons.PostStateMachineEvent("SKU_200002_1");

        public void CardsRareness_Rareness1() =>
            _cardsRareness.PostStateMachineEvent("rareness_1");

        public void CardsRareness_Rareness2() =>
            _cardsRareness.PostStateMachineEvent("rareness_2");

        public void CardsRareness_Rareness3() =>
            _cardsRareness.PostStateMachineEvent("rareness_3");

        public void CardsRareness_Rareness4() =>
            _cardsRareness.PostStateMachineEvent("rareness_4");

        public void CardsRareness_Rareness5() =>
            _cardsRareness.PostStateMachineEvent("rareness_5");

        public void Badge_EmptyBadge() =>
            _badge.PostStateMachineEvent("emptyBadge");

        public void Badge_StaticBadge() =>
            _badge.PostStateMachineEvent("staticBadge");

        #endregion

        #region Auto Generated Init Mehtods and Fields

        protected override void InitializeComponents()
        {
            // _badge is found at the scene root, while _cardsRareness and _txtGemsAmount are found
            // under _sKUsIcons, so _sKUsIcons must be resolved first.
            _sKUsIcons = _sceneObject.FindById<ControlNode>("SKUsIcons");
            _badge = _sceneObject.FindById<ControlNode>("badge");
            _cardsRareness = _sKUsIcons.FindById<ControlNode>("cardsRareness");
            _txtGemsAmount = _sKUsIcons.FindById<BitmapTextNode>("txtGemsAmount");

            base.InitializeComponents();
        }

        #endregion

        #region Private Scene Nodes

        public ControlNode _sKUsIcons;
        public ControlNode _badge;
        public ControlNode _cardsRareness;
        public BitmapTextNode _txtGemsAmount;

        #endregion
    }
}
