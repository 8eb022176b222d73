/*
 * Wraps each named state-machine event of five scene nodes in a parameterless method, so the rest
 * of the popup drives the scene's animation states by a method call instead of an event name
 * string. Each method posts one fixed name to one node field assigned in InitializeComponents, so
 * none of them can be used before those lookups have run. LevelRushPopup.cs uses the
 * ProgressScroll ones: SetTwoPages posts secondScreen, ShowPages posts showFirstScreen, and the
 * next and previous button handlers post the two transition events.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.LevelRush.View
{
    /// <summary>
    /// Class for uncoded node access
    /// </summary>
    public partial class LevelRushPopup
    {
        public void LevelRush_StaticLevelRush()
        {
            _levelRush.PostStateMachineEvent("staticLevelRush");
        }
        public void LevelRush_EmptyLevelRush()
        {
            _levelRush.PostStateMachineEvent("emptyLevelRush");
        }
        public void BtnYouAreHere_NoSoundHover()
        {
            _btnYouAreHere.PostStateMachineEvent("noSoundHover");
        }
        public void BtnYouAreHere_YesSoundHover()
        {
            _btnYouAreHere.PostStateMachineEvent("yesSoundHover");
        }
        public void BtnYouAreHere_Up()
        {
            _btnYouAreHere.PostStateMachineEvent("up");
        }
        public void BtnYouAreHere_Hide()
        {
            _btnYouAreHere.PostStateMachineEvent("hide");
        }
        public void BtnYourGoal_NoSoundHover()
        {
            _btnYourGoal.PostStateMachineEvent("noSoundHover");
        }
        public void BtnYourGoal_YesSoundHover()
        {
            _btnYourGoal.PostStateMachineEvent("yesSoundHover");
        }
        public void BtnYourGoal_Up()
        {
            _btnYourGoal.PostStateMachineEvent("up");
        }
        public void BtnYourGoal_Hide()
        {
            _btnYourGoal.PostStateMachineEvent("hide");
        }
        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }
        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }
        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }
        /// <summary>
        /// These names must match the state-machine events defined on the progressScroll node in
        /// the scene; the compiler cannot check a mismatch.
        /// </summary>
        public void ProgressScroll_OnePageScreen()
        {
            _progressScroll.PostStateMachineEvent("onePageScreen");
        }
        public void ProgressScroll_ShowFirstScreen()
        {
            _progressScroll.PostStateMachineEvent("showFirstScreen");
        }
        public void ProgressScroll_FirstScreen()
        {
            _progressScroll.PostStateMachineEvent("firstScreen");
        }
        public void ProgressScroll_SecondScreen()
        {
            _progressScroll.PostStateMachineEvent("secondScreen");
        }
        public void ProgressScroll_FirstToSecondScreen()
        {
            _progressScroll.PostStateMachineEvent("firstToSecondScreen");
        }
        public void ProgressScroll_SecondToFirstScreen()
        {
            _progressScroll.PostStateMachineEvent("secondToFirstScreen");
        }
    }
}
