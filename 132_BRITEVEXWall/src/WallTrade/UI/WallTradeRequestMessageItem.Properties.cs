/*
 * Binds the trade request item's fields to nodes in its loaded scene by id. Each lookup searches
 * inside a parent node that was assigned earlier, so the assignment order matters. The root item
 * comes from _sceneObject, and base.InitializeComponents runs only after every field is set. The
 * plural properties read the current visual text of six day-form nodes.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Wall.WallTrade.UI
{
	partial class WallTradeRequestMessageItem
	{
		/// <summary>
		/// Every field is null until InitializeComponents assigns it; the constructor in the other
		/// part reads _tradeRequestItem and _helpOuttBtn.
		/// </summary>
		public ControlNode _tradeRequestItem;
		public BitmapTextNode _itemNameTxt;
		public BitmapTextNode _descriptionTxt;
		public BitmapTextNode _titleTxt;
		public ControlNode _tradeCardItemHolder;
		public ControlNode _tradeCommonItemHolder;
		public ButtonNode _helpOuttBtn;
		public BitmapTextNode _txtHelpOut;
		public ControlNode _reward;
		public BitmapTextNode _clanPoints_txt;
		public ControlNode _timerToExpire;
		public BitmapTextNode _txtExpired;
		public ControlNode _texts;
		public BitmapTextNode _timerTxt;
		public BitmapTextNode _plural_day_zero;
		public BitmapTextNode _plural_day_one;
		public BitmapTextNode _plural_day_two;
		public BitmapTextNode _plural_day_few;
		public BitmapTextNode _plural_day_many;
		public BitmapTextNode _plural_day_other;

		protected override void InitializeComponents()
		{
			// This is the only lookup from the scene root; every later lookup searches within a
			// node found earlier.
			_tradeRequestItem = _sceneObject.FindById<ControlNode>("tradeRequestItem");
			_itemNameTxt = _tradeRequestItem.FindById<BitmapTextNode>("itemNameTxt");
			_descriptionTxt = _tradeRequestItem.FindById<BitmapTextNode>("descriptionTxt");
			_titleTxt = _tradeRequestItem.FindById<BitmapTextNode>("titleTxt");
			_tradeCardItemHolder = _tradeRequestItem.FindById<ControlNode>("tradeCardItemHolder");
			_tradeCommonItemHolder = _tradeRequestItem.FindById<ControlNode>("tradeCommonItemHolder");
			_helpOuttBtn = _tradeRequestItem.FindById<ButtonNode>("helpOuttBtn");
			// The help-out label is a child of the button, so _helpOuttBtn must be set first.
			_txtHelpOut = _helpOuttBtn.FindById<BitmapTextNode>("txtHelpOut");
			_reward = _tradeRequestItem.FindById<ControlNode>("reward");
			_clanPoints_txt = _reward.FindById<BitmapTextNode>("clanPoints_txt");
			_timerToExpire = _tradeRequestItem.FindById<ControlNode>("timerToExpire");
			// The expired label is looked up under the button, not under the timer node.
			_txtExpired = _helpOuttBtn.FindById<BitmapTextNode>("txtExpired");
			// _texts must be assigned before the six plural nodes, because they are looked up
			// inside it.
			_texts = _timerToExpire.FindById<ControlNode>("texts");
			_timerTxt = _timerToExpire.FindById<BitmapTextNode>("timerTxt");
			_plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
			_plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
			_plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
			_plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
			_plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
			_plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
			// Base initialization runs after the fields are bound, so it sees them populated.
			base.InitializeComponents();
		}

		/// <summary>
		/// Reading any of these before InitializeComponents throws, because the node fields are
		/// still null.
		/// </summary>
		public string PluralDayZeroText { get { return _plural_day_zero.GetVisualText(); } }
		public string PluralDayOneText { get { return _plural_day_one.GetVisualText(); } }
		public string PluralDayTwoText { get { return _plural_day_two.GetVisualText(); } }
		public string PluralDayFewText { get { return _plural_day_few.GetVisualText(); } }
		public string PluralDayManyText { get { return _plural_day_many.GetVisualText(); } }
		public string PluralDayOtherText { get { return _plural_day_other.GetVisualText(); } }
	}
}
