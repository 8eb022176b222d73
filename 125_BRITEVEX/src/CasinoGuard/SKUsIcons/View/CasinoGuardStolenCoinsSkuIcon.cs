/*
 * Scene-backed view for stolen coins. TrySetState switches the SKUsIcons state machine to
 * SKU_<suffix> when that state exists, and SetText writes the amount into txtSKUsAmount. The view
 * has no text template and ignores rareness, which suits the shorthand amount customizer that the
 * map assigns to Coins.
 */
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using SF.Common.UI;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.CasinoGuard.SKUsIcons.View
{
    [SceneResource("CasinoGuard/SKUsIcons/sceneCoinSKUsIcons.object")]
    public class CasinoGuardStolenCoinsSkuIcon : UIControlV3, ICasinoGuardSkuIcon
    {
        private const string StateTemplate = "SKU_{0}";

        public ControlNode _sKUsIcons;

        public BitmapTextNode _txtSKUsAmount;

        public CasinoGuardStolenCoinsSkuIcon(ContainerNode rootNode, 
            IHierarchicContentManager contentManager) 
            : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// Always empty, so a duration customizer given this view would write empty text.
        /// </summary>
        public string SkuTextTemplate
        {
            get
            {
                return string.Empty;
            }
        }

        public AbstractNode Node
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// When the state is missing, this returns false without sending an event, which makes the
        /// stolen factory dispose the view and throw.
        /// </summary>
        public bool TrySetState(string stateSuffix)
        {
            var stateName = string.Format(StateTemplate, stateSuffix);
            if (_sKUsIcons.StateMachine.FindStateById(stateName) != null)
            {
                _sKUsIcons.StateMachine.SendEvent(new ParamEvent<string>(stateName));
                return true;
            }

            return false;
        }

        public void SetText(string text) 
        {      
            _txtSKUsAmount.TextRenderer.Text = text;
        }

        /// <summary>
        /// A no-op that reports success, so it never blocks a customizer that chains it.
        /// </summary>
        public bool TrySetRareness(int rareness)
        {
            return true;
        }

        /// <summary>
        /// Posts fixed events without the existence check that TrySetState performs.
        /// </summary>
        public void SKUsIcons_Empty()
        {
            _sKUsIcons.PostStateMachineEvent("empty");
        }

        public void SKUsIcons_SKU0()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_0");
        }

        protected override void InitializeComponents()
        {
            _sKUsIcons = _sceneObject.FindById<ControlNode>("SKUsIcons");
            _txtSKUsAmount = _sceneObject.FindById<BitmapTextNode>("txtSKUsAmount");
            base.InitializeComponents();
        }
    }
}
