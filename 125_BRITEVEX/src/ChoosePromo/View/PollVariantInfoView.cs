/*
 * Shows one choice's description image as a popup that is built in code. SetData starts the
 * download. When the image arrives, OnImageLoaded scales it to fit 99% of the current projection,
 * centres it, sizes the touch area to it and places the close button at its top-right corner, then
 * raises OnLoaded with the result.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using BRITEVEX.ChoosePromo.Model;
using BRITEVEX.CommonViews.Items;

namespace BRITEVEX.ChoosePromo.View
{
	public class PollVariantInfoView : PopupV3<Unit>, IPollVariantInfoView, IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, SF.Common.Navigation.ICancellable, IDisposable
	{
		private readonly WebImageNode _imageNode;

		private readonly SquareCloseButton _closeBtn;

		private readonly WidgetNode _touchNode;

		public event Action<bool> OnLoaded = delegate
		{
		};

		/// <summary>
		/// Built in code (no scene): the picture, with the touch area that holds the player's taps on it and the
		/// close button over its top-right corner; the close button closes the popup.
		/// </summary>
		public PollVariantInfoView(Game game, WebImageLoader webImageLoader) : base(new ContainerNode(game), null)
		{
			_imageNode = new WebImageNode(game, webImageLoader);
			_touchNode = new WidgetNode(game);
			_closeBtn = new SquareCloseButton(game);
			_imageNode.AddChild(_touchNode);
			_imageNode.AddChild(_closeBtn);
			Scene.AddChild(_imageNode);
			_imageNode.Loaded += OnImageLoaded;
			HandleCloseButton(_closeBtn.Button);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_imageNode!.Loaded -= OnImageLoaded;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only starts the load; layout waits for the Loaded callback.
		/// </summary>
		public void SetData(ChoiceVariantModel data)
		{
			_imageNode!.Url = data.DescriptionUrl;
		}

		/// <summary>
		/// The scale is the smaller of the two fit ratios, so the image keeps its aspect ratio. In
		/// a 1280×720 projection the target is 1267.2×712.8; a 2000×1000 texture gives ratios of
		/// 0.6336 and 0.7128, so it is drawn at 1267×633.
		/// </summary>
		private void OnImageLoaded(bool success)
		{
			if (success)
			{
				Monosyne.Graphics.Texture2D texture = _imageNode!.Texture;
				RectangleF currentProjection = Game!.GetCurrentProjection();
				float width = currentProjection.Width * 0.99f;
				float height = currentProjection.Height * 0.99f;
				float widthScale = width / (float)(int)texture.Width;
				float heightScale = height / (float)(int)texture.Height;
				float scale = Math.Min(widthScale, heightScale);
				_imageNode!.BoundingRect = new Rectangle(0, 0, (int)((float)(int)texture.Width * scale), (int)((float)(int)texture.Height * scale));
				_imageNode!.TransformModel.Origin = new Vector2D((float)_imageNode!.BoundingRect!.Width / 2f, (float)_imageNode!.BoundingRect!.Height / 2f);
				_imageNode!.TransformModel.Position = currentProjection.GetMidpoint();
				_touchNode!.TouchableArea = new Rectangle(0, 0, _imageNode!.BoundingRect!.Width, _imageNode!.BoundingRect!.Height);
				// Offsets the button by half its size in from the image's right edge and down from
				// its top.
				_closeBtn!.TransformModel.Position = new Vector2D(_imageNode!.BoundingRect!.Width - _closeBtn.Button!.BoundingRect!.Width / 2, (float)_closeBtn.Button!.BoundingRect!.Height / 2f);
			}
			// Raised on failure too, and in that case the layout is left unchanged.
			this.OnLoaded(success);
		}
	}
}
