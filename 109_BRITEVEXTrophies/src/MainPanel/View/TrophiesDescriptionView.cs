/*
 * Shows a trophy's description as either text or an image inside a node tree, and passes expand
 * and shrink button clicks on as events. The full constructor finds the description, placeholder,
 * buttons and two locked-medal labels under one control node. The short constructor takes a text
 * node directly and only looks up the locked labels. Each content setter records whether text or
 * an image is shown, clears the old content, then sends a state event to the descriptionType state
 * machine. ShowExpandBtn drives that state machine as well as the button state machine.
 */
using System;
using System.Linq;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Trophies.MainPanel.View
{
    public class TrophiesDescriptionView : ITrophiesDescriptionView
    {
        private readonly ControlNode _descriptionType;
        private readonly ContainerNode _descriptionPlaceholder;
        private readonly AbstractTextRendererNode _trophyDescription;
        private readonly AbstractTextRendererNode _trophyDescriptionForExpand;
        private readonly ControlNode _expandButtonStates;
        private readonly ButtonNode _expandBtn;
        private readonly ButtonNode _shrinkBtn;
        private readonly MultilineBitmapTextNode _trophiesLockedBronze;
        private readonly MultilineBitmapTextNode _trophiesLockedSilver;

        /// <summary>
        /// True only for the short constructor. Subscribe, Unsubscribe and UpdateExpandState then
        /// return at once, because that constructor never looks up the buttons or the
        /// descriptionType node.
        /// </summary>
        private bool _isShort;
        /// <summary>
        /// True after SetText and false after AddImage; it chooses between the text states and the
        /// image holder state.
        /// </summary>
        private bool _text;
        private bool _expanded;

        public String TrophiesLockedBronze => _trophiesLockedBronze.TextBlockRenderer.Text;

        public String TrophiesLockedSilver => _trophiesLockedSilver.TextBlockRenderer.Text;

        /// <summary>
        /// Starts with an empty handler, so OnExpandClicked can invoke it without a null check.
        /// </summary>
        public event Action ExpandClicked = () => { };

        public event Action ShrinkClicked = () => { };

        public TrophiesDescriptionView(ControlNode expandButtonStates)
        {
            _expandButtonStates = expandButtonStates;

            _expandBtn = expandButtonStates.FindById<ButtonNode>("expandBtn");
            _shrinkBtn = expandButtonStates.FindById<ButtonNode>("shrinkBtn");

            _descriptionType = expandButtonStates.FindById<ControlNode>("descriptionType");

            _trophiesLockedBronze =
                expandButtonStates.FindById<MultilineBitmapTextNode>("trophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK");
            _trophiesLockedSilver =
                expandButtonStates.FindById<MultilineBitmapTextNode>("trophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK");

            _descriptionPlaceholder = _descriptionType.FindById<ContainerNode>("descriptionPlaceholder");
            _trophyDescription = _descriptionType.FindById<MultilineBitmapTextNode>("trophyDescription");
            _trophyDescriptionForExpand = _descriptionType.FindById<MultilineBitmapTextNode>("trophyDescriptionForExpand");

            _isShort = false;
        }

        public TrophiesDescriptionView(AbstractTextRendererNode textRendererNode, ControlNode lockedBigAnim)
        {
            _trophyDescription = textRendererNode;
            _trophiesLockedBronze =
                lockedBigAnim.FindById<MultilineBitmapTextNode>("trophyDescription_WIN_ALL_BRONZE_MEDALS_TO_UNLOCK");
            _trophiesLockedSilver =
                lockedBigAnim.FindById<MultilineBitmapTextNode>("trophyDescription_WIN_ALL_SILVER_MEDALS_TO_UNLOCK");

            _isShort = true;
        }

        private void OnExpandClicked()
        {
            ExpandClicked();
        }

        private void OnShrinkClicked()
        {
            ShrinkClicked();
        }

        /// <summary>
        /// Each call adds the handlers again, so Subscribe and Unsubscribe are meant to be called
        /// in pairs.
        /// </summary>
        public void Subscribe()
        {
            if (_isShort) return;

            _expandBtn.Clicked += OnExpandClicked;
            _shrinkBtn.Clicked += OnShrinkClicked;
        }

        public void Unsubscribe()
        {
            if (_isShort) return;

            _expandBtn.Clicked -= OnExpandClicked;
            _shrinkBtn.Clicked -= OnShrinkClicked;
        }

        public void ShowOpenAnim()
        {
            _expandButtonStates.StateMachine.SendEvent(new ParamEvent<string>("openExpAnim"));
        }

        public void ShowCloseAnim()
        {
            _expandButtonStates.StateMachine.SendEvent(new ParamEvent<string>("closeExpAnim"));
        }

        public void AddImage(AbstractNode node)
        {
            _text = false;
            Clear();
            _descriptionPlaceholder.AddChild(node);
            UpdateExpandState();
        }

        public void SetText(String txt)
        {
            _text = true;
            Clear();
            _trophyDescription.TextRenderer.Text = txt;
            // The expand copy exists only when the full constructor built the view, hence the null
            // check.
            if (_trophyDescriptionForExpand != null) _trophyDescriptionForExpand.TextRenderer.Text = txt;
            UpdateExpandState();
        }

        public bool IsShort => _isShort;

        public void Clear()
        {
            if (_trophyDescription != null) _trophyDescription.TextRenderer.Text = String.Empty;
            if (_descriptionPlaceholder != null)
            {
                // ToArray takes a snapshot so children can be removed while looping. The child
                // with Id trophyDescription is kept, and every other child, such as an image added
                // by AddImage, is removed.
                foreach (AbstractNode item in _descriptionPlaceholder.Children.Where(p => p.Id != "trophyDescription").ToArray())
                {
                    _descriptionPlaceholder.RemoveChild(item);
                }
            }
        }

        public void ShowExpandBtn(bool visible)
        {
            // The flag is stored before UpdateExpandState so the description state matches it. A
            // visible value of true sends staticClose to the button machine, and false sends
            // static.
            _expanded = visible;
            UpdateExpandState();
            _expandButtonStates.StateMachine.SendEvent(visible ? new ParamEvent<string>("staticClose") : new ParamEvent<string>("static"));
        }

        private void UpdateExpandState()
        {
            if (_isShort) return;

            // Example: after SetText and then ShowExpandBtn(true) the event is textFotExpand;
            // after AddImage it is imageHolder whatever _expanded holds.
            if (_expanded && _text)
            {
                _descriptionType.StateMachine.SendEvent(new ParamEvent<string>("textFotExpand"));
            }
            else
            {
                if (_text) _descriptionType.StateMachine.SendEvent(new ParamEvent<string>("text"));
                else _descriptionType.StateMachine.SendEvent(new ParamEvent<string>("imageHolder"));
            }
        }
    }
}
