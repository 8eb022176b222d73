/*
 * Shows one progressive jackpot: its coin amount, up to four collectable item icons, and a
 * coloured name. Custom assets arrive first through the customization dictionaries: "colorState"
 * selects the colour, "name" sets the label, and "background" replaces the backdrop image. SetData
 * then stores the model, shows the amount and icon count, resets every slot to the colour's off
 * state, and lights the slots already collected. Later, UpdateJackpot counts the amount up to a
 * higher value, and CollectItem advances the model and animates the newest lit slot. If no colour
 * was set, or its key is unknown, the slot states are left unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using BRITEVEX.BlastGame.UI.ProgressiveJackpot;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.PickGame.API.Model.Rewards;
using BRITEVEX.ProgressiveJackpot.API.Model;

namespace BRITEVEX.BlastGame.UI.ProgressiveJackpot
{
	[SceneResource("BlastGame/GameBoard/sceneJPItem.object")]
	public partial class JackpotHolderView : UIControlV3, ICustomizableViewItem
	{
		#region Properties

		public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
		public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

		/// <summary>
		/// Reads the stored model, so SetData must have stored a model before this is read.
		/// </summary>
		public int JackpotIndex => _jackpotModel.Index;
		public string ColorState => _colorState;

		/// <summary>
		/// Passed as the duration of the coin count-up in UpdateJackpot.
		/// </summary>
		private const int CoinsCountingAnimationDuration = 1000;
		private const int ItemDefaultDrawOrder = 10;
		/// <summary>
		/// Higher than ItemDefaultDrawOrder. FillJackpotItems resets every slot to the default
		/// order, so only the slot that is animating keeps this value.
		/// </summary>
		private const int ItemAnimationDrawOrder = 20;
		#endregion

		#region Fields

		private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
		private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;
		/// <summary>
		/// Maps a jackpot colour key to a name-text state. Keys "blue", "violet" and "green" map to
		/// themselves, and "red" maps to "yellow".
		/// </summary>
		private readonly Dictionary<string, string> _textColorStates;

		/// <summary>
		/// Maps MaxItemsCount 1 to 4 to an icon-count state; other counts send no event.
		/// </summary>
		private readonly Dictionary<int, string> _itemsAmountStates;

		/// <summary>
		/// Both arrays hold the same four icon nodes: _items is used for draw order, position and
		/// animation, and _itemContainers for the off/on state events.
		/// </summary>
		private readonly ControlNode[] _items;
		private readonly ControlNode[] _itemContainers;

		private readonly Dictionary<string, string> _jpItemsColorOnStates;
		private readonly Dictionary<string, string> _jpItemsColorOffStates;
		private readonly Dictionary<string, string> _jpItemsColorAnimStates;

		private readonly Animator _animator;

		private ProgressiveJackpotModel _jackpotModel;
		private string _colorState;
		#endregion

		#region Controls

		public ContainerNode _jpBgHolder;
		public ControlNode _glowTable;
		public BitmapTextNode _jpRewardTxt;
		public ControlNode _amountIconStates;
		public ControlNode _jpNameStates;
		public ControlNode _itemIcon0;
		public ControlNode _itemIcon1;
		public ControlNode _itemIcon2;
		public ControlNode _itemIcon3;
		public ContainerNode _jpNameTxt;
		#endregion

		#region Constructors

		public JackpotHolderView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			_animator = new Animator(FramePulse);
			_textColorStates = new Dictionary<string, string>
			{
				{"blue", "blue"},
				{"violet", "violet"},
				{"green", "green"},
				{"red", "yellow"}
			};

			_jpItemsColorOffStates = new Dictionary<string, string>
			{
				{"blue", "staticOffBlue"},
				{"violet", "staticOffViolet"},
				{"green", "staticOffGreen"},
				{"red", "staticOffRed"}
			};

			_jpItemsColorOnStates = new Dictionary<string, string>
			{
				{"blue", "staticOnBlue"},
				{"violet", "staticOnViolet"},
				{"green", "staticOnGreen"},
				{"red", "staticOnRed"}
			};

			_jpItemsColorAnimStates = new Dictionary<string, string>
			{
				{"blue", "animBlue"},
				{"violet", "animViolet"},
				{"green", "animGreen"},
				{"red", "animRed"}
			};
			_itemsAmountStates = new Dictionary<int, string>
			{
				{1, "oneicon"},
				{2, "twoicon"},
				{3, "threeicon"},
				{4, "fouricon"}
			};

			_customTextsAssetsHandlers = new Dictionary<string, Action<string>>
			{
				{"colorState", SetColorState},
				{"name", s => _jpNameTxt.ChangeText(s)}
			};

			_customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
			{
				{"background", InitBackground},
			};

			// The arrays copy the field values as they are when this line runs, so the icon
			// lookups must already be done; a later reassignment of _itemIcon0 to _itemIcon3 would
			// not reach them.
			_items = new[]
			{
				_itemIcon0,
				_itemIcon1,
				_itemIcon2,
				_itemIcon3
			};

			_itemContainers = new[]
			{
				_itemIcon0,
				_itemIcon1,
				_itemIcon2,
				_itemIcon3
			};
		}
		#endregion

		#region Public

		/// <summary>
		/// Wraps the stream in an image node and makes the holder visible. Removing the old
		/// children (with deinit) first means a new background replaces the previous one instead of
		/// stacking on it.
		/// </summary>
		private void InitBackground(Stream stream)
		{
			var imageStreamNode = new ImageStreamNode(Game);
			imageStreamNode.SetStream(stream);
			_jpBgHolder.Visible = true;
			_jpBgHolder.RemoveAllChildren(ComponentRemoveMode.CallDeinit);
			_jpBgHolder.AddChild(imageStreamNode);
		}

		/// <summary>
		/// Order matters: all four slots are first set to the colour's off state, then only the
		/// first CurrentItemsCount slots are turned on.
		/// </summary>
		private void InitJackpotItems()
		{
			ResetJackpotSymbols();
			FillJackpotItems();
		}

		/// <summary>
		/// Lights slots 0 to CurrentItemsCount - 1; for example, a count of 2 turns on slots 0 and
		/// 1. The count must not exceed 4, the array length.
		/// </summary>
		private void FillJackpotItems()
		{
			if(_colorState == null || !_jpItemsColorOnStates.ContainsKey(_colorState)) return;
			for (var i = 0; i < _jackpotModel.CurrentItemsCount; i++)
				_itemContainers[i].StateMachine.SendEvent(new ParamEvent<string>(_jpItemsColorOnStates[_colorState]));
			_items.Each(item => item.DrawOrder = ItemDefaultDrawOrder);
		}

		private void ResetJackpotSymbols()
		{
			// Without a known colour this returns early, and the slots keep whatever state they
			// had.
			if(_colorState == null || !_jpItemsColorOffStates.ContainsKey(_colorState)) return;
			foreach (var item in _itemContainers)
				item.StateMachine
				    .SendEvent(new ParamEvent<string>(_jpItemsColorOffStates[_colorState]));
		}

		public void SetData(ProgressiveJackpotModel jackpotModel)
		{
			// The shared Empty sentinel is ignored by reference, so the previous model and display
			// stay as they were.
			if (ReferenceEquals(jackpotModel, ProgressiveJackpotModel.Empty)) return;
			_jackpotModel = jackpotModel;
			_jpRewardTxt.TextRenderer.Text = _jackpotModel.CoinsAmount.ToCommaSeparatedString();
			int maxItemsCount = _jackpotModel.MaxItemsCount;
			// Only MaxItemsCount values 1 to 4 have a layout; other values leave the icon-count
			// state unchanged.
			if (_itemsAmountStates.ContainsKey(maxItemsCount))
				_amountIconStates.StateMachine.SendEvent(new ParamEvent<string>(_itemsAmountStates[maxItemsCount]));

			InitJackpotItems();
		}

		/// <summary>
		/// The colour is stored even if it is unknown. An unknown value makes the later slot calls
		/// return early, and only the name state is skipped here.
		/// </summary>
		private void SetColorState(string colorState)
		{
			// Set through the "colorState" text key; this must happen before SetData, or the slots
			// get no state at that point.
			_colorState = colorState;
			if (_textColorStates.ContainsKey(colorState))
				_jpNameStates.StateMachine.SendEvent(new ParamEvent<string>(_textColorStates[colorState]));
		}

		public void UpdateJackpot(PickGameJackpotModel jackpot)
		{
			// Only increases are shown: a null update, or an amount equal to or below the stored
			// one, changes nothing.
			if (jackpot == null || jackpot.Amount <= _jackpotModel.CoinsAmount) 
				return;

			// Counts the text from the old amount to the new one. The model is updated right after
			// the animation starts, so the model already holds the final value while the text is
			// still counting.
			_animator.Interpolation(CoinsCountingAnimationDuration,
				_jackpotModel.CoinsAmount,
				jackpot.Amount,
				reward => _jpRewardTxt.TextLineRenderer.Text = reward.ToCommaSeparatedString(),
				MathHelper.LinearInterpolation,
				null);
			_jackpotModel.UpdateCoinsAmount(jackpot.Amount);
		}

		/// <summary>
		/// After the model call, the slots are lit again for the new count, and the last lit slot
		/// is animated. For example, with CurrentItemsCount 3, slots 0 to 2 are turned on and slot
		/// 2 is raised to draw order 20 and plays the colour's anim event.
		/// </summary>
		public Task CollectItem()
		{
			_jackpotModel.CollectItem();
			FillJackpotItems();

			// With no colour or a count of zero, there is no slot to animate, so the method
			// returns a task that has already completed.
			if (_colorState == null || !_jpItemsColorAnimStates.ContainsKey(_colorState) || _jackpotModel.CurrentItemsCount <= 0) return Task.CompletedTask;

			ControlNode item = _items[_jackpotModel.CurrentItemsCount - 1];
			item.DrawOrder = ItemAnimationDrawOrder;
			return item
					.PostStateMachineEventAsync(_jpItemsColorAnimStates[_colorState]);
		}

		/// <summary>
		/// Returns the world position of the centre of the next empty slot, index
		/// CurrentItemsCount. For example, with MaxItemsCount 6 and count 3, min(4, 6) = 4 &gt; 3,
		/// so it returns slot 3. With MaxItemsCount 3 and count 3, it returns Vector2D.Zero.
		/// </summary>
		public Vector2D GetPositionOfItemToCollect()
		{
			if (Math.Min(_items.Length, _jackpotModel.MaxItemsCount) > _jackpotModel.CurrentItemsCount)
			{
				var item = _items[_jackpotModel.CurrentItemsCount];
				return item.CalculateLocalToWorld(new Vector2D(item.BoundingRect.Width / 2, item.BoundingRect.Height / 2));
			}
			return Vector2D.Zero;
		}
		#endregion

		protected override void InitializeComponents()
		{
			_jpBgHolder = _sceneObject.FindById<ContainerNode>("jpBgHolder");
			_glowTable = _sceneObject.FindById<ControlNode>("glowTable");
			_jpRewardTxt = _sceneObject.FindById<BitmapTextNode>("jpRewardTxt");
			_amountIconStates = _sceneObject.FindById<ControlNode>("amountIconStates");
			// The name control and the four item icons are searched inside amountIconStates, and
			// the name text is searched inside jpNameStates.
			_jpNameStates = _amountIconStates.FindById<ControlNode>("jpNameStates");
			_itemIcon0 = _amountIconStates.FindById<ControlNode>("itemIcon0");
			_itemIcon1 = _amountIconStates.FindById<ControlNode>("itemIcon1");
			_itemIcon2 = _amountIconStates.FindById<ControlNode>("itemIcon2");
			_itemIcon3 = _amountIconStates.FindById<ControlNode>("itemIcon3");
			_jpNameTxt = _jpNameStates.FindById<ContainerNode>("jpNameTxt");

			base.InitializeComponents();
		}
	}
}
