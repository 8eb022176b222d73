/*
 * Swaps the single inner view of the adventures map under a parent node and shows modal tooltips
 * over it. ShowInnerView builds the requested view and lets the caller vet it. Only then does it
 * destroy the previous view and attach the new one, so _rootView holds the view attached last.
 * ShowTooltip positions against that view, so it needs a prior successful ShowInnerView, and
 * Dispose destroys whichever view is current.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.View;
using BRITEVEX.Adventures.View.Map;
using BRITEVEX.CommonViews.Items;

namespace BRITEVEX.Adventures.View
{
    public class AdventuresViewSwitcher : IDisposable
    {
        public delegate AdventuresViewSwitcher Factory(ContainerNode parentNode);

        private const int TooltipDrawOrderShift = 100;

        /// <summary>
        /// Starts as a no-op so the delegate attached to a view's close button at creation is never
        /// null.
        /// </summary>
        public event Action CloseClicked = () => { };

        private readonly UIFactory _uiFactory;
        private readonly ContainerNode _parentNode;
        private readonly TouchHook.Factory _touchHookFactory;

        /// <summary>
        /// The view currently attached under _parentNode; null until the first ShowInnerView that
        /// passes preOpenFunc.
        /// </summary>
        private ContainerNode _rootView;

        public AdventuresViewSwitcher(
            UIFactory uiFactory,
            ContainerNode parentNode,
            TouchHook.Factory touchHookFactory)
        {
            _uiFactory = uiFactory;
            _parentNode = parentNode;
            _touchHookFactory = touchHookFactory;
        }

        /// <summary>
        /// Returns false and leaves the current view in place if cancellation was requested during
        /// creation or preOpenFunc rejects the new node; preOpenFunc is required, postOpenFunc may
        /// be null. A false from postOpenFunc also yields false, but the new view stays attached:
        /// pre true, post false returns false after the swap.
        /// </summary>
        public async Task<bool> ShowInnerView(
            AdventuresMapInnerViewType viewType,
            Func<AbstractNode, Task<bool>> preOpenFunc,
            Func<AbstractNode, Task<bool>> postOpenFunc,
            CancellationToken stopToken)
        {
            bool finalResult = true;

            var viewNode = await CreateViewNode(viewType);

            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            bool preOpenResult = await preOpenFunc(viewNode);
            finalResult &= preOpenResult;

            if (!finalResult)
            {
                return false;
            }

            // The old view is destroyed only after the new one passed preOpenFunc, so a rejected
            // open never blanks the screen.
            if (_rootView != null)
            {
                _parentNode.RemoveChild(_rootView, ComponentRemoveMode.Destroy);
            }

            _rootView = viewNode;
            _parentNode.AddChild(viewNode);

            if (viewType == AdventuresMapInnerViewType.Intro)
            {
                (_rootView as AdventuresIntroView).BgAnimation_Move();
            }

            if (postOpenFunc != null)
            {
                bool postOpenResult = await postOpenFunc(viewNode);
                finalResult &= postOpenResult;
            }

            return finalResult;
        }

        private async Task<ContainerNode> CreateViewNode(AdventuresMapInnerViewType viewType)
        {
            switch (viewType)
            {
                case AdventuresMapInnerViewType.Intro:
                    var introView =
                        await _uiFactory.CreateAndInitializeAsync<AdventuresIntroView>();
                    // Attaches CloseClicked's handler list as it stands now; handlers added to the
                    // event later are not reached through this button.
                    introView.CloseButton.Clicked += CloseClicked;
                    return introView;
                case AdventuresMapInnerViewType.Map:
                    var mapView = await _uiFactory.CreateAndInitializeAsync<AdventuresMapView>();
                    mapView.CloseButton.Clicked += CloseClicked;
                    return mapView;
                default:
                    // Only Intro and Map are built; any other value throws before preOpenFunc
                    // runs.
                    throw new NotImplementedException("View type not supported.");
            }
        }

        public async Task ShowTooltip(AdventuresPayStationTooltip tooltipNode)
        {
            // Sets the tooltip's local position to its current world position mapped into
            // _rootView's space, before it is reparented onto the icon.
            tooltipNode.TransformModel.Position =
                _rootView.TransformModel.InvertTransformVector(
                    tooltipNode.TransformModel.WorldTransform.Position);
            // Raises the icon's draw order so the icon and its tooltip child draw above
            // neighbouring icons; the shift is undone when the tooltip is removed.
            tooltipNode.mapIcon.DrawOrder += TooltipDrawOrderShift;
            tooltipNode.mapIcon.AddChild(tooltipNode);

            tooltipNode.ShowAnimation();
            // Blocks other input modally until the hook completes; only then is the tooltip hidden
            // and destroyed.
            await TouchHook.Apply(
                "AdventuresPaystationTooltip",
                _touchHookFactory,
                ExclusivityState.Modal);

            await tooltipNode.HideAnimation();

            tooltipNode.mapIcon.DrawOrder -= TooltipDrawOrderShift;
            tooltipNode.mapIcon.RemoveChild(tooltipNode, ComponentRemoveMode.Destroy);
        }

        public void Dispose()
        {
            _parentNode.RemoveChild(_rootView, ComponentRemoveMode.Destroy);
        }
    }
}
