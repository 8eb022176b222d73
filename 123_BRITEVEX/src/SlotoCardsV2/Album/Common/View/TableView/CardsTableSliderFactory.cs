/*
 * Creates a scroll slider for a table node, sized to the bounds of the container's slider node.
 * The slider is initialized, attached under that node, and returned to the caller.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.TableView
{
	internal class CardsTableSliderFactory<TSliderView, TSliderContainer> : ICardsTableSliderFactory 
		where TSliderView : BaseSlider 
		where TSliderContainer : BaseSliderContainer
	{
		private readonly IUIFactory _uiFactory;
		private readonly ICardsSliderContainer _sliderContainer;

		public CardsTableSliderFactory(IUIFactory uiFactory, ICardsSliderContainer sliderContainer)
		{
			_uiFactory = uiFactory;
			_sliderContainer = sliderContainer;
		}

		public ContainerNode CreateSlider(TableNode tableNode)
		{
			// The slider takes its size from the slider node's bounding rect and its content from
			// the container's root content manager.
			var sliderViewContainer = MvcUtils.CreateSliderForScroll<TSliderContainer, TSliderView>(_uiFactory, tableNode,
					_sliderContainer.SliderNode.BoundingRect.Size(), _sliderContainer.RootContentManager);

			// Initialize runs before AddChild, so the slider is already set up when it joins the
			// scene.
			sliderViewContainer.Initialize();
			_sliderContainer.SliderNode.AddChild(sliderViewContainer);

			return sliderViewContainer;
		}
	}
}
