/*
 * Extra-tickets popup built on DoorsGamePopupWithFloatingText, which also receives the countdown
 * timer. It binds an "extraTickets" control and the win text nested inside it. SetExtraTickets
 * writes a preformatted string there, and two methods send "play" or "default" to the control's
 * state machine. Disposing is raised before base disposal.
 */
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.DoorsGame.View.Contract;

namespace BRITEVEX.DoorsGame.View.Popups
{
    [SceneResourceAttribute("DoorsGame/Popups/ExtraTickets/sceneExtraTickets@.object")]
    public class DoorsGameExtraTicketsActivationView : DoorsGamePopupWithFloatingText, IDoorsGameExtraTicketsActivationView
    {
        public ControlNode _extraTickets;
        public MultilineBitmapTextNode _winTxt;

        /// <summary>
        /// Starts with an empty delegate, so raising it in Dispose needs no null check.
        /// </summary>
        public event Action Disposing = delegate { };

        public DoorsGameExtraTicketsActivationView(ContainerNode node, IHierarchicContentManager contentManager, CountDownTimer timer)
        : base(node, contentManager, timer)
        {

        }

        /// <summary>
        /// The amount is a string written as is, with no number formatting, unlike the coin and gem
        /// popups.
        /// </summary>
        public void SetExtraTickets(string amount)
        {
            _winTxt.TextBlockRenderer.Text = amount;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The event fires before base.Dispose, while the popup's nodes are still in place.
                Disposing();
            }
            base.Dispose(disposing);
        }

        public void ExtraTickets_Play()
        {
            _extraTickets.PostStateMachineEvent("play");
        }
        
        public void ExtraTickets_Default()
        {
            _extraTickets.PostStateMachineEvent("default");
        }

        protected override void InitializeComponents()
        {
            _extraTickets = this._sceneObject.FindById<ControlNode>("extraTickets");
            // The win text is searched under _extraTickets, not the scene root, so the control
            // must be bound first.
            _winTxt = this._extraTickets.FindById<MultilineBitmapTextNode>("winTxt");
            base.InitializeComponents();
        }
    }
}
