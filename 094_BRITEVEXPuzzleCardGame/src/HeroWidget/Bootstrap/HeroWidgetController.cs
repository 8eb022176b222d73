/*
 * Drives the lifetime of hero widgets from event bus messages. On initialize it subscribes to
 * GetWidgetContent requests naming at least one hero widget type and to WidgetContentReleased. For
 * each hero type in a request it disposes any existing presentation root for that type and builds
 * a new one from the request's registrator and view context. Release and stop dispose every stored
 * root, and dispose drops the subscriptions; reset entries stay in the dictionary with a null
 * value rather than being removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.HeroWidget.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Bootstrap
{
    public class HeroWidgetController : UIControllerWithResultBase<Monosyne.Unit>
    {
        public HeroWidgetController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IHeroWidgetBuilder featureBuilder,
            IEventBusSubscriber eventBusSubscriber)
            : base(uiFactory, overlayFactory)
        {
            _featureBuilder = featureBuilder;
            _eventBusSubscriber = eventBusSubscriber;
        }


        protected override void OnInitialize()
        {
            // The filter lets only requests holding a hero widget type reach OnWidgetAdding, which
            // still skips any non-hero types they also list.
            _subscriptions = new[]
            {
                _eventBusSubscriber.Subscribe<GetWidgetRequest>("Widgets", "GetWidgetContent",
                    OnWidgetAdding,
                    p => p.WidgetTypes.Any(HeroWidgetTypes.Contains)),
                _eventBusSubscriber.SubscribeSimple("Widgets", "WidgetContentReleased",
                    OnWidgetReleased),
            };
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
            // Keys are copied with ToList so writing to the dictionary inside the loop does not
            // disturb the enumeration.
            foreach (var widgetType in _widgetPresentationRoots.Keys.ToList())
            {
                ResetFeature(widgetType);
            }
        }
        
        protected override void OnDispose()
        {
            // The null check covers dispose running before OnInitialize has set the array.
            _subscriptions?.DisposeAll();
        }
        
        
        private void OnWidgetAdding(GetWidgetRequest request)
        {
            foreach (var widgetType in request.WidgetTypes)
            {
                if (!HeroWidgetTypes.Contains(widgetType))
                {
                    continue;
                }
                
                // Resetting first disposes any root left by an earlier request for the same type,
                // keeping one live root per type.
                ResetFeature(widgetType);

                var widgetRegistrator = request.WidgetRegistrator;
                var viewContext = request.ViewContext;
                CreateFeature(widgetRegistrator, viewContext, widgetType);
            }
        }
        
        /// <summary>
        /// The release message carries no widget type, so every stored hero root is disposed.
        /// </summary>
        private void OnWidgetReleased()
        {
            foreach (var widgetType in _widgetPresentationRoots.Keys.ToList())
            {
                ResetFeature(widgetType);
            }
        }
        
        /// <summary>
        /// Dispose goes through a cast to HierarchicalContainer&lt;PresenterBase&gt;, and the ?.
        /// skips entries already reset to null; the key stays with a null value.
        /// </summary>
        private void ResetFeature(WidgetType widgetType)
        {
            if (_widgetPresentationRoots.ContainsKey(widgetType))
            {
                ((HierarchicalContainer<PresenterBase>)_widgetPresentationRoots[widgetType])?.Dispose();
                _widgetPresentationRoots[widgetType] = null;
            }
        }
        
        private void CreateFeature(
            IWidgetRegistrator widgetRegistrator,
            IViewContext viewContext,
            WidgetType widgetType)
        {
            var presentationRoot = _featureBuilder.Build(
                widgetRegistrator,
                viewContext,
                widgetType);

            // A type that was reset still has its key with a null value, so the else branch
            // replaces that null.
            if (!_widgetPresentationRoots.ContainsKey(widgetType))
            {
                _widgetPresentationRoots.Add(widgetType, presentationRoot);
            }
            else
            {
                _widgetPresentationRoots[widgetType] = presentationRoot;
            }
        }
        
        /// <summary>
        /// Only these six types are handled; any other type in a request is ignored here.
        /// </summary>
        private static readonly IList<WidgetType> HeroWidgetTypes = new List<WidgetType>()
        {
            WidgetType.ShinySlotoCity,
            WidgetType.ShinyTV,
            WidgetType.ShinyCelebrations,
            WidgetType.ShinySlotoShow,
            WidgetType.ShinySlotoShowEntrance,
            WidgetType.ShinySlotoShowBonusBanner
        };
        
        private readonly IHeroWidgetBuilder _featureBuilder;
        
        private readonly IEventBusSubscriber _eventBusSubscriber;
        
        private IDisposable[] _subscriptions;

        /// <summary>
        /// Reset types keep their key with a null value until a new request builds a root for them.
        /// </summary>
        private Dictionary<WidgetType, PresentationRoot> _widgetPresentationRoots = new Dictionary<WidgetType, PresentationRoot>();
    }
}
