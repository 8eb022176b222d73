/*
 * Provides the view for the Ace spin button popup scene. InitializeComponents looks up each node
 * by id, starting at aceButton and descending into its text containers, then calls the base
 * initializer. The IAceSpinIndicatorView members write the total and delta spin texts and drive
 * the aceButton state machine by posting named events. The two plural-text containers are handed
 * out so a plural resolver can pick the per-form text variants stored under them.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.View;
using ContentSystem.Scenes;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.View
{
    /// <summary>
    /// The attribute ties this control to its scene file, and the ids looked up in
    /// InitializeComponents are resolved against that scene.
    /// </summary>
    [SceneResource("SlotoCardsVer2/Popups/AceCardButton/sceneAceCardButtonPopup@.object", ScreenConstructor.Default, SceneVersion.Version30)]
    public class AceItButton : UIControlV3, IAceSpinIndicatorView
    {
		/// <summary>
		/// These node fields are public and stay null until InitializeComponents assigns them.
		/// </summary>
		public ControlNode _aceButton;
		public ContainerNode _spinCounterTxt_texts;
		public ButtonNode _aceButtonStatic;
		public ContainerNode _spinAmountTxt_texts;
		public BitmapTextNode _spinCounterTxt;
		public MultilineBitmapTextNode _btnText_spinNow;
		public BitmapTextNode _spinAmountTxt;
		/// <summary>
		/// Both texts containers share the id texts, so each is found relative to its own parent
		/// text group.
		/// </summary>
		public ContainerNode _spinCounterTxt_textstexts;
		public ContainerNode _spinAmountTxt_textstexts;
		/// <summary>
		/// There is one node per plural category (zero, one, two, few, many and other), with ids
		/// whose suffix matches the {0} slot of the resolver pattern.
		/// </summary>
		public BitmapTextNode _spinCounterTxt_plural_spin_zero;
		public BitmapTextNode _spinCounterTxt_plural_spin_one;
		public BitmapTextNode _spinCounterTxt_plural_spin_two;
		public BitmapTextNode _spinCounterTxt_plural_spin_few;
		public BitmapTextNode _spinCounterTxt_plural_spin_many;
		public BitmapTextNode _spinCounterTxt_plural_spin_other;
		public BitmapTextNode _spinAmountTxt_plural_spin_zero;
		public BitmapTextNode _spinAmountTxt_plural_spin_one;
		public BitmapTextNode _spinAmountTxt_plural_spin_two;
		public BitmapTextNode _spinAmountTxt_plural_spin_few;
		public BitmapTextNode _spinAmountTxt_plural_spin_many;
		public BitmapTextNode _spinAmountTxt_plural_spin_other;

		public AceItButton(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

		public ButtonNode AceButtonStatic => _aceButtonStatic;

        /// <summary>
        /// The text arrives already formatted; the animator resolves the plural form and inserts
        /// the number before calling this.
        /// </summary>
        public void SetTotalSpinsCount(string amount)
        {
            _spinAmountTxt.ChangeText(amount);
        }

        public void SetDeltaSpinAmount(string amount)
        {
            // A plus sign is prefixed to whatever string is passed, so 3 is shown as +3.
            _spinCounterTxt.ChangeText($"+{amount}");
        }

        public Task SetVisible(bool visible, CancellationToken token)
        {
            // True posts showButton and false posts hideButton, through the awaitable post that
            // takes the token.
            return _aceButton.PostStateMachineEventAsync(visible ? "showButton" : "hideButton", token);
        }

        /// <summary>
        /// Posts the same showButtonAnim event as AceButton_ShowButtonAnim, but through the
        /// awaitable variant.
        /// </summary>
        public Task ShowAceAnimation(CancellationToken token)
        {
            return _aceButton.PostStateMachineEventAsync("showButtonAnim", token);
        }

        /// <summary>
        /// Returns the group whose texts child holds the delta plural variants; the animator pairs
        /// it with the spinCounterTxt_plural_spin_{0} pattern.
        /// </summary>
        public ContainerNode GetSpinCounterPluralTexts()
        {
            return _spinCounterTxt_texts;
        }

        /// <summary>
        /// Returns the group whose texts child holds the total plural variants; the animator pairs
        /// it with the spinAmountTxt_plural_spin_{0} pattern.
        /// </summary>
        public ContainerNode GetTotalSpinsPluralTexts()
        {
            return _spinAmountTxt_texts;
        }

        /// <summary>
        /// Unlike SetVisible and ShowAceAnimation, this posts its event synchronously and gives
        /// nothing to await.
        /// </summary>
        public void ShowFinalAnimation()
        {
	        AceButton_ShowButtonAnimFinal();
        }
        /// <summary>
        /// Each of these synchronous wrappers posts one event to the aceButton state machine, or
        /// the up event to the static button.
        /// </summary>
        public void AceButton_HideButton() { _aceButton.PostStateMachineEvent("hideButton");}
		public void AceButton_ShowButton() { _aceButton.PostStateMachineEvent("showButton");}
		public void AceButton_ShowButtonStatic() { _aceButton.PostStateMachineEvent("showButtonStatic");}
		public void AceButton_ShowButtonAnim() { _aceButton.PostStateMachineEvent("showButtonAnim");}
		public void AceButton_ShowButtonAnimFinal() { _aceButton.PostStateMachineEvent("showButtonAnimFinal");}
		public void AceButtonStatic_Up() { _aceButtonStatic.PostStateMachineEvent("up");}

		/// <summary>
		/// Order matters here because each lookup searches under a node assigned on an earlier
		/// line. So aceButton comes first, then the text groups, then their texts children, then
		/// the plural nodes.
		/// </summary>
		protected override void InitializeComponents()
		{
			this._aceButton = this._sceneObject.FindById<ControlNode>("aceButton");
			this._spinCounterTxt_texts = this._aceButton.FindById<ContainerNode>("spinCounterTxt_texts");
			this._aceButtonStatic = this._aceButton.FindById<ButtonNode>("aceButtonStatic");
			this._spinAmountTxt_texts = this._aceButton.FindById<ContainerNode>("spinAmountTxt_texts");
			this._spinCounterTxt = this._spinCounterTxt_texts.FindById<BitmapTextNode>("spinCounterTxt");
			this._btnText_spinNow = this._aceButtonStatic.FindById<MultilineBitmapTextNode>("btnText_spinNow");
			this._spinAmountTxt = this._spinAmountTxt_texts.FindById<BitmapTextNode>("spinAmountTxt");
			this._spinCounterTxt_textstexts = this._spinCounterTxt_texts.FindById<ContainerNode>("texts");
			this._spinAmountTxt_textstexts = this._spinAmountTxt_texts.FindById<ContainerNode>("texts");
			this._spinCounterTxt_plural_spin_zero = this._spinCounterTxt_textstexts.FindById<BitmapTextNode>("spinCounterTxt_plural_spin_zero");
			this._spinCounterTxt_plural_spin_one = this._spinCounterTxt_textstexts.FindById<BitmapTextNode>("spinCounterTxt_plural_spin_one");
			this._spinCounterTxt_plural_spin_two = this._spinCounterTxt_textstexts.FindById<BitmapTextNode>("spinCounterTxt_plural_spin_two");
			this._spinCounterTxt_plural_spin_few = this._spinCounterTxt_textstexts.FindById<BitmapTextNode>("spinCounterTxt_plural_spin_few");
			this._spinCounterTxt_plural_spin_many = this._spinCounterTxt_textstexts.FindById<BitmapTextNode>("spinCounterTxt_plural_spin_many");
			this._spinCounterTxt_plural_spin_other = this._spinCounterTxt_textstexts.FindById<BitmapTextNode>("spinCounterTxt_plural_spin_other");
			this._spinAmountTxt_plural_spin_zero = this._spinAmountTxt_textstexts.FindById<BitmapTextNode>("spinAmountTxt_plural_spin_zero");
			this._spinAmountTxt_plural_spin_one = this._spinAmountTxt_textstexts.FindById<BitmapTextNode>("spinAmountTxt_plural_spin_one");
			this._spinAmountTxt_plural_spin_two = this._spinAmountTxt_textstexts.FindById<BitmapTextNode>("spinAmountTxt_plural_spin_two");
			this._spinAmountTxt_plural_spin_few = this._spinAmountTxt_textstexts.FindById<BitmapTextNode>("spinAmountTxt_plural_spin_few");
			this._spinAmountTxt_plural_spin_many = this._spinAmountTxt_textstexts.FindById<BitmapTextNode>("spinAmountTxt_plural_spin_many");
			this._spinAmountTxt_plural_spin_other = this._spinAmountTxt_textstexts.FindById<BitmapTextNode>("spinAmountTxt_plural_spin_other");
		    base.InitializeComponents();
		}
		/// <summary>
		/// Each property returns the visible text of one plural-variant node, read from the scene
		/// when the property is called.
		/// </summary>
		public string SpinCounterTxtPluralSpinZeroText => this._spinCounterTxt_plural_spin_zero.GetVisualText();
		public string SpinCounterTxtPluralSpinOneText => this._spinCounterTxt_plural_spin_one.GetVisualText();
		public string SpinCounterTxtPluralSpinTwoText => this._spinCounterTxt_plural_spin_two.GetVisualText();
		public string SpinCounterTxtPluralSpinFewText => this._spinCounterTxt_plural_spin_few.GetVisualText();
		public string SpinCounterTxtPluralSpinManyText => this._spinCounterTxt_plural_spin_many.GetVisualText();
		public string SpinCounterTxtPluralSpinOtherText => this._spinCounterTxt_plural_spin_other.GetVisualText();
		public string SpinAmountTxtPluralSpinZeroText => this._spinAmountTxt_plural_spin_zero.GetVisualText();
		public string SpinAmountTxtPluralSpinOneText => this._spinAmountTxt_plural_spin_one.GetVisualText();
		public string SpinAmountTxtPluralSpinTwoText => this._spinAmountTxt_plural_spin_two.GetVisualText();
		public string SpinAmountTxtPluralSpinFewText => this._spinAmountTxt_plural_spin_few.GetVisualText();
		public string SpinAmountTxtPluralSpinManyText => this._spinAmountTxt_plural_spin_many.GetVisualText();
		public string SpinAmountTxtPluralSpinOtherText => this._spinAmountTxt_plural_spin_other.GetVisualText();
    }
}
