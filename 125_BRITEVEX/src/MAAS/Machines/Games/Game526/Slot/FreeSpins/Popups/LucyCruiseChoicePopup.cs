/*
 * Floating popup for a free-spins choice result: it finds the spins text node and the back-to-game
 * button in its scene. When its animation starts, it runs a series that writes the count into the
 * text and then switches the scene state machine to the state from the event info. The button
 * closes the popup.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins.Popups
{
    using AnimationActions.StateMachine;
    using AnimationActions.Text;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
    using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
    using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

    public class LucyCruiseChoicePopup : SimpleFloatingPopup
    {
        private readonly AbstractNode _fsCounter;
        private readonly ButtonNode _closeButton;

        public LucyCruiseChoicePopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) 
            : base(rootSceneObject, contentManager)
        {
            _fsCounter = _sceneObject.FindById<AbstractNode>("txt_spins");
            _closeButton = _sceneObject.FindById<ButtonNode>("btn_backToGame");

            _closeButton.Clicked += OnDone;
        }

        public override void StartAnimation(IShowPopupEventInfo showPopupEventInfo)
        {
            // The event info must be a LucyCruiseChoicePopupEventInfo; any other type throws on
            // this cast.
            var eventInfo = (LucyCruiseChoicePopupEventInfo)showPopupEventInfo;

            var customActionBuilder = SeriesActionBuilder.CreateActionBuilder();
            customActionBuilder.Add(new ChangeTextAction(eventInfo.Count.ToString(), () => _fsCounter, false));
            customActionBuilder.Add(new ChangeStateAction(eventInfo.State, () => ((ControlNode)_sceneObject).StateMachine, false));
            
            this.StartAction(customActionBuilder.Build());
        }

        protected void OnDone()
        {
            // Unsubscribing first means a later click does not call OnDone again.
            _closeButton.Clicked -= OnDone;
            this.DoClose(Unit.Nothing);
        }
    }
}
