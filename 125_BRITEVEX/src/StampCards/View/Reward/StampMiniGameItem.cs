/*
 * One stamp slot in the mini-game row: it wraps a layout node and five caller-supplied actions,
 * and each show or switch method simply runs its action. Enable clears both Ignore and Hidden, so
 * the slot takes part in layout and is drawn. GetGlobalPosition recalculates the world transform
 * before reading it, so the position reflects the current layout rather than a stale value.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3.Layout;

namespace BRITEVEX.StampCards.View.Reward
{
	public class StampMiniGameItem : IStampMiniGameItem
	{
		private readonly BoundsLayoutElementNode _content;
		private readonly System.Action _staticStamp;
		private readonly System.Action _showStampAppearing;
		private readonly System.Action _regularStamp;
		private readonly System.Action _goldenStamp;
		private readonly System.Action _emptyStamp;

		public StampMiniGameItem(BoundsLayoutElementNode content, Action staticStamp, Action showStampAppearing,
			Action regularStamp, Action goldenStamp, System.Action emptyStamp)
		{
			_content = content;
			_staticStamp = staticStamp;
			_showStampAppearing = showStampAppearing;
			_regularStamp = regularStamp;
			_goldenStamp = goldenStamp;
			_emptyStamp = emptyStamp;
		}

		public void Enable()
		{
			_content.LayoutElement.Ignore = false;
			_content.Hidden = false;
		}

		public void ShowStatic()
		{
			_staticStamp();
		}

		public void ShowAppearing()
		{
			_showStampAppearing();
		}

		public void SwitchToRegular()
		{
			_regularStamp();
		}

		public void SwitchToGolden()
		{
			_goldenStamp();
		}

		public void SwitchToEmpty()
		{
			_emptyStamp();
		}

		public Vector2D GetGlobalPosition()
		{
			_content.TransformModel.CalculateWorldParams();
			return _content.TransformModel.WorldTransform.Position;
		}
	}
}
