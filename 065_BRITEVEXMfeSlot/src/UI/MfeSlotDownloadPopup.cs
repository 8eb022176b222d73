/*
 * Loading popup for an MFE slot download. InitializeComponents finds the progress bar, close
 * button and logo by id in the embedded scene, and the constructor hooks the close button into the
 * popup's close handling. UpdateStatus animates progress, WithGameId picks the logo state, and the
 * remaining public methods post named events to the button and logo state machines.
 */
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using BRITEVEX.Shared.DesignTime;
using Core.Utils;
using SF.Common.UI;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Games.API.I2n;

namespace BRITEVEX.MfeSlot.UI
{
    [SceneResource("Popups/MfeSlotPopups/sceneLoading.object", ScreenConstructor.Embedded)]
    public class MfeSlotDownloadPopup : PopupV3<GenericPopupResult>
    {
        public ProgressBarNode _progress;
        public ButtonNode _closeBtn;
        public ControlNode _logo;

        public MfeSlotDownloadPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            HandleCloseButton(_closeBtn);
        }

        public void UpdateStatus(float resultValue)
        {
            // If the bar is already at or past the target, it is set just below the target so the
            // animation still moves forward: at 0.6 with a target of 0.5, it drops to 0.495 and
            // then animates up to 0.5.
            if (_progress.Numeric.Value >= resultValue)
            {
                _progress.Numeric.Value = resultValue*0.99f;
            }

            _progress.AnimateValue(resultValue, 1000);
        }

        public MfeSlotDownloadPopup WithGameId(int gameId)
        {
            // Builds the event name from the id, so 13488 gives game13488, the same name that
            // Logo_Game13488 posts.
            _logo.StateMachine.SendEvent(new ParamEvent<string>($"game{gameId}"));
            return this;
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void Logo_Default()
        {
            _logo.PostStateMachineEvent("default");
        }

        public void Logo_Game13488()
        {
            _logo.PostStateMachineEvent("game13488");
        }

        public void Logo_Game13497()
        {
            _logo.PostStateMachineEvent("game13497");
        }

        protected override void InitializeComponents()
        {
            _progress = _sceneObject.FindById<ProgressBarNode>("progress");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _logo = _sceneObject.FindById<ControlNode>("logo");
            base.InitializeComponents();
        }
    }
}
