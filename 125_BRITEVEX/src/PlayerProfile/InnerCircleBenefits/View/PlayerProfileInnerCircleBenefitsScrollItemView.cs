/*
 * A scroll row for one benefit, showing its title, its icon and a description that is either text
 * or a web image. The expand button toggles the row between its default height and a taller height
 * that fits the description. It reports the new size through OnSizeChanged and reports position
 * data through AutoFocused so the parent can scroll. ExpandClicked fires before the row expands,
 * which lets the parent collapse the other rows first. Scene nodes are looked up by id in
 * InitializeComponents, and the constructor already uses _expandBtn and _expandContainer.
 */
using System;
using ContentSystem.Scenes;
using Linq.Extras;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.ModelView.V3.Controls;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Model;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.View
{
	[SceneResource("PRAS/Benefits/sceneItem.object", (ScreenConstructor) 2, (SceneVersion) 1)]
	public class PlayerProfileInnerCircleBenefitsScrollItemView : ScrollItemResizableNode, IDataView<PlayerProfileInnerCircleBenefitsModel>
	{
		private readonly IWebImageLoader _webImageLoader;

		private PlayerProfileInnerCircleBenefitsModel _model;
		/// <summary>
		/// Collapsed size, read from the expand container at construction; each expanded height is
		/// this height plus the description's height.
		/// </summary>
		private readonly Size _defaultSize;
		/// <summary>
		/// Ensures ViewCreated is raised only on the first SetData, not on later rebinds.
		/// </summary>
		private bool _isCreated;
		/// <summary>
		/// Position in creation order; ExtendHeight multiplies it by the default height to get a
		/// scroll offset.
		/// </summary>
		private int _index;

		public ControlNode _expandContainer;
		public ControlNode _descriptionStates;
		public ControlNode _logoPlaceholder;
		public ButtonNode _expandBtn;
		public BitmapTextNode _titleTxt;
		public MultilineBitmapTextNode _descriptionTxt;
		public ControlNode _descriptionImagePlaceholder;
		public ControlNode _expBtnStates;

		public event Action ExpandClicked;
		public event Action<float, int, int> AutoFocused;

		public PlayerProfileInnerCircleBenefitsScrollItemView(AbstractNode node, IWebImageLoader webImageLoader, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			// No-op handlers let the events be invoked without null checks.
			ExpandClicked = () => { };
			AutoFocused = (a, b, c) => { };
			ViewCreated = view => { };
			ViewDestroyed = view => { };
			_webImageLoader = webImageLoader;

			_expandBtn.Clicked += OnExpandClicked;
			_expandContainer.BoundingRect.ToSize(out _defaultSize);
		}

		public void SetData(PlayerProfileInnerCircleBenefitsModel model, int tag)
		{
			_model = model;

			_titleTxt.TextRenderer.Text = model.Title;
			if (model.UseDescriptionImage)
				SetDynamicImage(_descriptionImagePlaceholder, model.Description, true);
			else
				_descriptionTxt.TextRenderer.Text = model.Description;

			SetDynamicImage(_logoPlaceholder, model.IconUrl);

			if (!_isCreated)
			{
				_isCreated = true;
				ViewCreated(this);
			}
		}

		public void SetIndex(int index)
		{
			_index = index;
		}

		private void SetDynamicImage(ContainerNode node, string url, bool description = false)
		{
			// A null or empty URL leaves the placeholder untouched, so any earlier image stays.
			if(!url.IsNullOrEmpty())
			{
				var image = new WebImageNode(_sceneObject.Game, _webImageLoader, true);
			
				// Only the description image listens for loading, because its height decides how
				// tall the expanded row must be; the logo does not affect size.
				if(description)
					image.Loaded += loaded =>
					{
						if (!loaded)
							return;
						
						AdjustNode(image);
					
						// The placeholder takes the scaled image height so that Expand can use it,
						// and a row already expanded when the image arrives grows again to fit.
						_descriptionImagePlaceholder.BoundingRect.Height = image.BoundingRect.Height;

						if(_model.IsExpanded)
							ExtendHeight(_defaultSize.Height + _descriptionImagePlaceholder.BoundingRect.Height);
					};
			
				image.Url = url;
				// The old child is removed before the new image is added, so rebinding replaces
				// the image instead of stacking it.
				node.RemoveAllChildren(ComponentRemoveMode.Immediate);
				node.AddChild(image);
			}
		}

		/// <summary>
		/// Keeps the aspect ratio at the node's current width; for width 300 and a 600x400 texture
		/// the ratio is 0.5 and the height becomes 200, truncated to an int.
		/// </summary>
		private void AdjustNode(WebImageNode imageNode)
		{
			var width = imageNode.BoundingRect.Width;
			var ratio = (double)width / imageNode.Texture.Width;
			var size = new Size(width, (int)(ratio * imageNode.Texture.Height));
			imageNode.BoundingRect = new Rectangle(size);
			imageNode.UpdateSpriteSize();
		}

		/// <summary>
		/// ExpandClicked goes first so the parent's ForceShrink pass does not undo this expansion;
		/// this row is not yet expanded during that pass.
		/// </summary>
		private void OnExpandClicked()
		{
			if (_model.IsExpanded)
				Shrink();
			else
			{
				ExpandClicked();
				Expand();
			}
		}

		public void ForceShrink()
		{
			if(_model.IsExpanded)
				Shrink();
		}

		private void Expand()
		{
			_model.IsExpanded = true;

			ExpBtnStates_Minus();

			//show description
			if(_model.UseDescriptionImage)
			{
				DescriptionStates_ShowImage();
				ExtendHeight(_defaultSize.Height + _descriptionImagePlaceholder.BoundingRect.Height);
			}
			else
			{
				DescriptionStates_ShowText();
				// The text height is truncated to an int before it is added.
				ExtendHeight(_defaultSize.Height + (int)_descriptionTxt.TextRenderer.TextBounds.Height);
			}
		}

		/// <summary>
		/// Reads the world Y before resizing, then reports the new size. For a default height of
		/// 100, index 3 and a height of 260, AutoFocused receives (y, 310, 300).
		/// </summary>
		private void ExtendHeight(int height)
		{
			var position = _expandContainer.TransformModel.WorldTransform.Position.Y;

			OnSizeChanged(this, new Size(_defaultSize.Width, height));

			var offset = _defaultSize.Height / 2;
			AutoFocused(position, height + offset, _index * _defaultSize.Height);
		}

		private void Shrink()
		{
			_model.IsExpanded = false;

			ExpBtnStates_Plus();
			DescriptionStates_Hide();

			// Returns to the stored collapsed size; shrinking raises no AutoFocused.
			OnSizeChanged(this, _defaultSize);
		}

		/// <summary>
		/// ViewDestroyed is raised first so the parent can unsubscribe, and then the image children
		/// and the click handler are removed before the base disposal.
		/// </summary>
		public override void Dispose()
		{
			ViewDestroyed(this);
			_logoPlaceholder.RemoveAllChildren(ComponentRemoveMode.Immediate);
			_descriptionImagePlaceholder.RemoveAllChildren(ComponentRemoveMode.Immediate);
			_expandBtn.Clicked -= OnExpandClicked;
			base.Dispose();
		}

		public event Action<PlayerProfileInnerCircleBenefitsScrollItemView> ViewCreated;
		public event Action<PlayerProfileInnerCircleBenefitsScrollItemView> ViewDestroyed;

		public void DescriptionStates_Hide()
		{
			_descriptionStates.PostStateMachineEvent("hide");
		}

		public void DescriptionStates_ShowText()
		{
			_descriptionStates.PostStateMachineEvent("showText");
		}

		public void DescriptionStates_ShowImage()
		{
			_descriptionStates.PostStateMachineEvent("showImage");
		}

		public void ExpandBtn_Up()
		{
			_expandBtn.PostStateMachineEvent("up");
		}

		public void ExpBtnStates_Plus()
		{
			_expBtnStates.PostStateMachineEvent("plus");
		}

		public void ExpBtnStates_Minus()
		{
			_expBtnStates.PostStateMachineEvent("minus");
		}

		/// <summary>
		/// The description nodes are found inside descriptionStates and expBtnStates inside the
		/// button; the other nodes are found on the scene object.
		/// </summary>
		protected override void InitializeComponents()
		{
			_expandContainer = _sceneObject.FindById<ControlNode>("expandContainer");
			_descriptionStates = _sceneObject.FindById<ControlNode>("descriptionStates");
			_logoPlaceholder = _sceneObject.FindById<ControlNode>("logoPlaceholder");
			_expandBtn = _sceneObject.FindById<ButtonNode>("expandBtn");
			_titleTxt = _sceneObject.FindById<BitmapTextNode>("titleTxt");
			_descriptionTxt = _descriptionStates.FindById<MultilineBitmapTextNode>("descriptionTxt");
			_descriptionImagePlaceholder = _descriptionStates.FindById<ControlNode>("descriptionImagePlaceholder");
			_expBtnStates = _expandBtn.FindById<ControlNode>("expBtnStates");
			base.InitializeComponents();
		}
	}
}
