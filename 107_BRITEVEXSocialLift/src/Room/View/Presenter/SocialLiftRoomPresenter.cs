/*
 * Relays the room view's close, change-room and info clicks as its own events and passes
 * background image, screen image, floor label and background sound calls through to the view.
 * Change-room is one-shot: its handler detaches after the first click and is reattached only by
 * SetFloorNumber, so repeated clicks before the floor label is updated raise ChangeRoomClicked
 * once.
 */
using System;
using System.IO;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Room.View.Contract;

namespace BRITEVEX.SocialLift.Room.View.Presenter
{
    public class SocialLiftRoomPresenter : PresenterBase<ISocialLiftRoomView>
    {
        /// <summary>
        /// Each event starts with an empty handler so Invoke never meets a null delegate.
        /// </summary>
        public event Action CloseClicked = () => { };
        public event Action ChangeRoomClicked = () => { };
        public event Action InfoScreenClicked = () => { };
        
        public SocialLiftRoomPresenter(PresenterParameters parameters) : base(parameters)
        {
            View.CloseClicked += OnCloseClicked;
            View.ChangeRoomClicked += OnChangeRoomClicked;
            View.InfoScreenClicked += OnInfoScreenClicked;
        }
        
        private void OnChangeRoomClicked()
        {
            ChangeRoomClicked.Invoke();

            // Detaching here lets one click trigger one room change until SetFloorNumber
            // reattaches the handler.
            View.ChangeRoomClicked -= OnChangeRoomClicked;
        }

        private void OnInfoScreenClicked()
        {
            InfoScreenClicked.Invoke();
        }

        private void ResubscribeChangeRoomClicked()
        {
            // Removing first keeps a single attachment even when the handler is still attached.
            View.ChangeRoomClicked -= OnChangeRoomClicked;
            View.ChangeRoomClicked += OnChangeRoomClicked;
        }

        public void CloseRoomPopup()
        { 
            View.CloseView();
        }

        public void SetBackground(Stream stream)
        {
            View.BackgroundImageNode.Stream = stream;
        }

        public void SetScreen(Stream stream)
        {
            View.ScreenImageNode.Stream = stream;
        }

        private void OnCloseClicked()
        {
            CloseClicked.Invoke();
        }

        public void SetFloorNumber(string floor)
        {
            View.UpdateFloor(floor);
            // Re-enables the change-room click after the floor label is updated.
            ResubscribeChangeRoomClicked();
        }

        /// <summary>
        /// ChangeRoomClicked is detached here as well, whether or not it is currently attached.
        /// </summary>
        protected override void OnViewDispose()
        {
            base.OnViewDispose();

            View.CloseClicked -= OnCloseClicked;
            View.ChangeRoomClicked -= OnChangeRoomClicked;
            View.InfoScreenClicked -= OnInfoScreenClicked;
        }
        
        public void StartBackgroundSound()
        {
            View.StartBackgroundSound();
        }

        public void StopBackgroundSound()
        {
            View.StopBackgroundSound();
        }
    }
}
