// Stand-in for the framework's slot canvas presenter (SF.Common.View.CanvasPresenter.CanvasInSlotPresenter): the slot
// on screen is the machine view context's node; each layer is a node on it (named after the layer), and a view set on
// a token is a child of its layer's node until the token is disposed. A running slot hands it its canvas factory (the
// program's canvas-in-slot initializer), held while the slot runs (nothing here reads it back).
using System.Linq;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Segmentation.API;
using Monosyne.Scene.V3;
using SF.Common.View.CanvasPresenter.Token;

namespace SF.Common.View.CanvasPresenter
{
    public class CanvasInSlotPresenter : ICanvasInSlotPresenter, BRITEVEX.Contracts.Property.ICanvasInSlotInitializer
    {
        private readonly IObservableMachineViewContext _machineViewContext;

        public CanvasInSlotPresenter(IObservableMachineViewContext machineViewContext)
        {
            _machineViewContext = machineViewContext;
        }

        /// <summary>The running slot's canvas factory; none in the lobby.</summary>
        public CanvasFactory.ICanvasFactory SlotCanvasFactory { get; private set; }

        public void Initialize(CanvasFactory.ICanvasFactory canvasFactory) => SlotCanvasFactory = canvasFactory;

        public void Deinitialize() => SlotCanvasFactory = null;

        public IRequestToShowViewToken RequestToShowView(ViewLayer layer, GameFeature feature)
        {
            var canvas = _machineViewContext.ViewContext.View;
            var layerNode = canvas.Children.OfType<ContainerNode>().FirstOrDefault(n => n.Id == layer.ToString());
            if (layerNode == null)
            {
                layerNode = new ContainerNode(canvas.Game) { Id = layer.ToString() };
                canvas.AddChild(layerNode);
            }
            return new RequestToShowViewToken(layerNode);
        }

        /// <summary>Shown on the overlay layer (the priority orders nothing here).</summary>
        public IRequestToShowViewToken RequestToShowView(int priority, GameFeatureString feature) =>
            RequestToShowView(ViewLayer.Overlay, default(GameFeature));

        private sealed class RequestToShowViewToken : IRequestToShowViewToken
        {
            private readonly ContainerNode _layer;
            private AbstractNode _view;

            public RequestToShowViewToken(ContainerNode layer)
            {
                _layer = layer;
            }

            public void SetView(AbstractNode view)
            {
                Dispose();
                _view = view;
                _layer.AddChild(view);
            }

            public void Dispose()
            {
                if (_view != null && _view.Parent == _layer)
                    _layer.RemoveChild(_view);
                _view = null;
            }
        }
    }

    public class CanvasInSlotPresenterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CanvasInSlotPresenter>().As<ICanvasInSlotPresenter>().As<BRITEVEX.Contracts.Property.ICanvasInSlotInitializer>()
                .SingleInstance();
        }
    }
}
