/*
 * Shows one scroll row that holds several trophy tiles. SetData clears the row, then creates one
 * TrophiesPanelView per model entry, hooks its click and destroy events, adds it to the row's
 * layout group, binds its data and announces it through CellCreated. Tile clicks and destructions
 * are forwarded as the row's own events. RefreshView drops tiles whose TrophyId is not in a given
 * list, and Clear, used by SetData and Dispose, detaches every tile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autofac;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using XLog;

namespace BRITEVEX.Trophies.MainPanel.View
{
    [SceneResource("Trophies/MainScene/sceneItemWrapper.object", ScreenConstructor.V3, SceneVersion.PlatformV3)]
    public class TrophiesPanelWrapperView : ScrollItemNode, IDataView<TrophiesPanelWrapperViewData>
    {
        public event Action<TrophiesPanelView> CellCreated = b => { };
        public event Action<TrophiesPanelView> Destroyed = b => { };
        public event Action<int> Clicked = b => { };

        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("TrophiesPanelWrapperView");

        private readonly IUIFactory _uiFactory;
        /// <summary>
        /// Stays the default token until SetToken is called; the default token is never cancelled,
        /// so SetData then builds every tile.
        /// </summary>
        private CancellationToken _token;

        public BoundsLayoutElementNode _panel;
        public LinearLayoutGroupNode _itemPlaceholder;

        private readonly List<TrophiesPanelView> _panelViews = new List<TrophiesPanelView>();

        public TrophiesPanelWrapperView(ContainerNode rootNode, IHierarchicContentManager contentManager, IUIFactory uiFactory) : base(rootNode, contentManager)
        {
            _uiFactory = uiFactory;
        }

        public void SetToken(CancellationToken token)
        {
            _token = token;
        }

        public void SetData(TrophiesPanelWrapperViewData model, int tag)
        {
            // Clearing first lets the same row be bound again without keeping the previous tiles.
            Clear();
            
            foreach (var data in model.Trophies)
            {
                var view = _uiFactory.CreateAndInitialize<TrophiesPanelView>();

                // Checked after creation, so on cancel the newly created view is disposed instead of
                // being added or tracked, and the row stays part filled.
                if (_token.IsCancellationRequested)
                {
                    view.Dispose();
                    return;
                }

                // Handlers go on before the tile is added and bound, so its events are already
                // forwarded during binding.
                view.OnDestroy += OnDestroyed;
                view.Clicked += OnClicked;
                _itemPlaceholder.AddLayoutElementAsChild(view);
                view.SetData(data);

                _panelViews.Add(view);

                // CellCreated fires only after the tile is in the layout and in _panelViews.
                CellCreated(view);
            }
        }

        private void OnDestroyed(TrophiesPanelView viewData)
        {
            Destroyed(viewData);
        }

        private void OnClicked(int trophiesId)
        {
            Clicked(trophiesId);
        }

        public override void Dispose()
        {
            Clear();
            
            base.Dispose();
        }

        public void RefreshView(int[] indexes)
        {
            // ToList takes a snapshot so _panelViews can be changed inside the loop. For example,
            // tiles 1, 2 and 3 with indexes {1, 3} remove tile 2 only. Removed tiles are detached
            // from events and layout here, but this method does not dispose them.
            foreach (var panelView in _panelViews.Where(v => !indexes.Contains(v.TrophyId)).ToList())
            {
                panelView.OnDestroy -= OnDestroyed;
                panelView.Clicked -= OnClicked;
                _itemPlaceholder.RemoveChild(panelView);
                _panelViews.Remove(panelView);
            }
        }

        private void Clear()
        {
            foreach (var panelView in _panelViews)
            {
                panelView.OnDestroy -= OnDestroyed;
                panelView.Clicked -= OnClicked;
                _itemPlaceholder.RemoveChild(panelView);
            }
            // The list is emptied after the loop because removing items during foreach would
            // throw.
            _panelViews.Clear();
        }

        protected override void InitializeComponents()
        {
            _panel = _sceneObject.FindById<BoundsLayoutElementNode>("Panel");
            _itemPlaceholder = _panel.FindById<LinearLayoutGroupNode>("itemPlaceholder");

            base.InitializeComponents();
        }
    }

    /// <summary>
    /// The list starts empty rather than null, so SetData on a fresh instance adds no tiles instead
    /// of failing.
    /// </summary>
    public class TrophiesPanelWrapperViewData
    {
        public List<Model.TrophiesPanelViewData> Trophies = new List<Model.TrophiesPanelViewData>();
    }
}
