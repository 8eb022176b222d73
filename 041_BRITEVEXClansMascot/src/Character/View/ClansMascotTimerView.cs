/*
 * Binds a timer scene object and exposes its text nodes to callers. InitializeComponents runs a
 * fixed chain of lookups by id: the timer container first, then the "texts" group and the timer
 * label inside it, then the plural-day and "time left" labels inside that group. Callers write the
 * countdown string through SetTimerText. They read each label's text through the read-only
 * properties, which wrap GetVisualText. On dispose the view detaches itself from its parent.
 */
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansMascot.Character.View
{
    [SceneResource("ClansMascot/Main/sceneMascotTimer.object")]
    public class ClansMascotTimerView: UIControlV3, IClansMascotTimerView
    {
        /// <summary>
        /// The root node and content manager are passed straight to UIControlV3. The fields below
        /// stay null until InitializeComponents runs.
        /// </summary>
        public ClansMascotTimerView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager) { }

        /// <summary>
        /// Returns the control itself, which is the node a presenter adds to or removes from a
        /// holder.
        /// </summary>
        public ContainerNode GetView => this;

        public ControlNode _timerContainer;
        
        public ControlNode _texts;

        public BitmapTextNode _timerTxt;

        public BitmapTextNode _plural_day_zero;

        public BitmapTextNode _plural_day_one;

        public BitmapTextNode _plural_day_two;

        public BitmapTextNode _plural_day_few;

        public BitmapTextNode _plural_day_many;

        public BitmapTextNode _plural_day_other;

        public BitmapTextNode _timer_left;

        public void SetTimerText(string timerTxt)
        {
            // Only the timer label is written. The plural and "time left" labels are only read,
            // through the properties at the end of the class.
            _timerTxt.TextLineRenderer.Text = timerTxt;
        }

        protected override void Dispose(bool disposing)
        {
            // The node is detached only on an explicit Dispose, not on the finalizer path. This
            // keeps the scene graph from being touched off the normal call path.
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }
        
        protected override void InitializeComponents()
        {
            // The lookups are ordered: each later one searches inside a node found earlier.
            // Reordering them would dereference a null container.
            _timerContainer = _sceneObject.FindById<ControlNode>("timerContainer");

            _texts = _timerContainer.FindById<ControlNode>("texts");

            _timerTxt = _timerContainer.FindById<BitmapTextNode>("timerTxt");

            _plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");

            _plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");

            _plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");

            _plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");

            _plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");

            _plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");

            _timer_left = _texts.FindById<BitmapTextNode>("timer_left");
            // The base initialization runs after every field has been assigned, so anything it
            // triggers can already use them.
            base.InitializeComponents();
        }
        
        /// <summary>
        /// Each property asks the node for its text at call time rather than caching it, so it
        /// returns whatever the scene object currently shows.
        /// </summary>
        public string PluralDayZeroText => _plural_day_zero.GetVisualText();

        public string PluralDayOneText => _plural_day_one.GetVisualText();

        public string PluralDayTwoText => _plural_day_two.GetVisualText();

        public string PluralDayFewText => _plural_day_few.GetVisualText();

        public string PluralDayManyText => _plural_day_many.GetVisualText();

        public string PluralDayOtherText => _plural_day_other.GetVisualText();
        
        public string TimerLeftText => _timer_left.GetVisualText();
    }
}
