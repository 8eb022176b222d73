/*
 * Binds the countdown scene's four text nodes by id. It exposes the timer node plus the current
 * texts of the other three nodes, which the presenter uses as format templates.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Dashes.Common.View;

namespace BRITEVEX.Dashes.Bar.View.Timer
{
    [SceneResource("Dashes/Arena/sceneDashesTimer.object")]
    public class DashesBarTimerView : DashesViewBase, IDashesBarTimerView
    {
        public BitmapTextNode _timerTxt;
        public BitmapTextNode _timerTxtDays;
        public BitmapTextNode _timerTxtDaysHours;
        public BitmapTextNode _timerTxtEndsIn;
        
        public DashesBarTimerView(ContainerNode rootNode, 
            IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public BitmapTextNode TimerTextNode => _timerTxt;
        /// <summary>
        /// These properties return whatever text the scene nodes currently hold, while the timer
        /// node's own text is overwritten on each tick.
        /// </summary>
        public string TimerText => _timerTxtEndsIn.TextRenderer.Text;
        public string TimerTextDays => _timerTxtDays.TextRenderer.Text;
        public string TimerTextDaysHours => _timerTxtDaysHours.TextRenderer.Text;

        protected override void InitializeComponents()
        {
            _timerTxt = _sceneObject.FindById<BitmapTextNode>("timerTxt");
            _timerTxtDays = _sceneObject.FindById<BitmapTextNode>("timerTxtDays");
            _timerTxtDaysHours = _sceneObject.FindById<BitmapTextNode>("timerTxtDaysHours");
            _timerTxtEndsIn = _sceneObject.FindById<BitmapTextNode>("timerTxtEndsIn");
            base.InitializeComponents();
        }
    }
}
