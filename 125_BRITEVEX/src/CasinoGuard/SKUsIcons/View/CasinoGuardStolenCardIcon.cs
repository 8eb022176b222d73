/*
 * Scene-backed view for a stolen card reward. It switches states by SKU_-prefixed names and shows
 * rareness by formatting the template the stars text held when loaded. It ignores SetText, so only
 * state and rareness change what it displays. The card customizer drives it through TrySetRareness
 * and TrySetState.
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
    [SceneResource("CasinoGuard/SKUsIcons/sceneCardsSKUsIcons.object")]
    public class CasinoGuardStolenCardIcon : UIControlV3, ICasinoGuardSkuIcon
    {
        private const string StateTemplate = "SKU_{0}";

        /// <summary>
        /// The template is captured once at construction, so repeated TrySetRareness calls always
        /// format the original template, never a previous result.
        /// </summary>
        private readonly string _skuTextTemplate;

        public ControlNode _sKUsIcons;

        public BitmapTextNode _txtStolenStars;

        public CasinoGuardStolenCardIcon(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // This reads a field that InitializeComponents assigns, so it relies on the base
            // constructor having already run that override.
            _skuTextTemplate = _txtStolenStars.TextRenderer.Text;
        }

        public string SkuTextTemplate 
		{ 
			get 
			{
				return _skuTextTemplate;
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
        /// The state's existence is checked before the event is sent, so a false result tells the
        /// customizer the scene has no such state. For example, suffix 43_SIMPLE looks up
        /// SKU_43_SIMPLE.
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

        /// <summary>
        /// Does nothing, so the card customizer's SetText(string.Empty) call leaves this view
        /// unchanged.
        /// </summary>
        public void SetText(string text) 
        {            
        }

        /// <summary>
        /// Always succeeds. For example, rareness 3 formats the captured template with 3 as its
        /// first argument.
        /// </summary>
        public bool TrySetRareness(int rareness)
        {
            _txtStolenStars.TextRenderer.Text = string.Format(_skuTextTemplate, rareness);

            return true;
        }

        /// <summary>
        /// These helpers post fixed events directly, without the existence check that TrySetState
        /// performs.
        /// </summary>
        public void SKUsIcons_SKU43SIMPLE()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_43_SIMPLE");
        }

        public void SKUsIcons_SKU43ACE()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_43_ACE");
        }

        public void SKUsIcons_SKU43GOLD()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_43_GOLD");
        }

        public void SKUsIcons_SKU43SHINY()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_43_SHINY");
        }

        public void SKUsIcons_Empty()
        {
            _sKUsIcons.PostStateMachineEvent("empty");
        }

        protected override void InitializeComponents()
        {
            _sKUsIcons = _sceneObject.FindById<ControlNode>("SKUsIcons");
            _txtStolenStars = _sceneObject.FindById<BitmapTextNode>("txtStolenStars");

            base.InitializeComponents();
        }
    }
}
