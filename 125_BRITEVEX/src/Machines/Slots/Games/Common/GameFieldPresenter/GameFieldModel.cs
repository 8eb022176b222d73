/*
 * Keeps a cached ReferenceSource for each icon location; it points at a scene node from the
 * resource provider and holds a holder-local position, scale and size. One ReferenceRenderObject
 * draws whichever sources are currently in its list. Sources are created on first request, and the
 * first snapshot taken for each scene node is kept so FullReset can put that node's transform and
 * bounds back. Init must run before anything is drawn, because it attaches the render object to
 * the holder; Dispose detaches and disposes it and clears both caches.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AnimationActions.Common.ReferenceSource;
    using Features.Dto.Icons;
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using ReferenceObject;
    using Resource;

    public class GameFieldModel : IDisposable
    {
        private readonly IByIconLocationPositionProvider _byIconLocationPositionProvider;
        private readonly ContainerNode _holder;
        private readonly IReferenceResourceProvider _resourceProvider;
        /// <summary>
        /// Sources by location, compared with IconLocationEqualityComparer so that separate
        /// location instances can hit the same entry.
        /// </summary>
        private readonly Dictionary<IIconLocation, ReferenceSource> _iconsReferenceSource;
        /// <summary>
        /// Keyed by scene node, not by location: when several locations share a node, only the
        /// snapshot of the first one created is kept.
        /// </summary>
        private readonly Dictionary<AbstractNode, ReferenceSource> _iconsReferenceSourceDefault;
        private readonly ReferenceRenderObject _referenceObj;

        public GameFieldModel(IByIconLocationPositionProvider byIconLocationPositionProvider,
            ContainerNode holder, IReferenceResourceProvider resourceProvider)
        {
            this._byIconLocationPositionProvider = byIconLocationPositionProvider;
            this._holder = holder;
            this._resourceProvider = resourceProvider;
            _iconsReferenceSource = new Dictionary<IIconLocation, ReferenceSource>(IconLocationEqualityComparer.Instance);
            _iconsReferenceSourceDefault = new Dictionary<AbstractNode, ReferenceSource>();
            _referenceObj = new ReferenceRenderObject(_holder.Game);
        }

        public void SetDrawOrder(int order)
        {
            _referenceObj.DrawOrder = order;
        }

        public void Show(string key, IIconLocation iconLocation)
        {
            var referenceSource = GetIconReferenceSource(key, iconLocation);
            // Shows each source at most once; a second Show for the same location leaves the list
            // unchanged.
            if (_referenceObj.ReferenceSources.Contains(referenceSource))
            {
                return;
            }
            _referenceObj.ReferenceSources.Add(referenceSource);
        }

        public void ShowReset(string key, IIconLocation iconLocation)
        {
            // Dropping the cached source forces a new one, with the resource fetched again and the
            // position recalculated. The node's default snapshot stays, since one is added only
            // when absent.
            if (_iconsReferenceSource.ContainsKey(iconLocation))
            {
                _referenceObj.ReferenceSources.Remove(_iconsReferenceSource[iconLocation]);
                _iconsReferenceSource.Remove(iconLocation);
            }
            Show(key, iconLocation);
        }

        public void FullReset()
        {
            // Distinct resets a node shared by several locations only once. The position comes
            // from the snapshot's Position, which is the reference position computed for the
            // location that first used the node, not the node's own earlier position. The caches
            // and the render list are left as they are.
            foreach (var sceneNode in _iconsReferenceSource.Values.Select(source=>source.SourceSceneObject).Distinct())
            {
                if(_iconsReferenceSourceDefault.ContainsKey(sceneNode))
                {
                    var value = _iconsReferenceSourceDefault[sceneNode];
                    sceneNode.TransformModel.Position = value.Position;
                    sceneNode.TransformModel.Scale = value.Scale;
                    sceneNode.BoundingRect.Height = value.Size.Height;
                    sceneNode.BoundingRect.Width = value.Size.Width;
                }
            }
        }

        public void PlayAll(string key, string stateName)
        {
            foreach (var sceneNode in GetAllResourceSources(key))
            {
                var controlNode = sceneNode.FindByControl();
                controlNode.StateMachine.SendEvent(new ParamEvent<string>(stateName));
            }
        }

        public void Hide(IIconLocation iconLocation)
        {
            // Only removes the source from the drawn list; the cached source stays, so a later
            // Show reuses it. Unknown locations are ignored.
            if (_iconsReferenceSource.ContainsKey(iconLocation))
            {
                var referenceSource = _iconsReferenceSource[iconLocation];
                _referenceObj.ReferenceSources.Remove(referenceSource);
            }
        }

        public void HideAll()
        {
            _referenceObj.ReferenceSources.Clear();
        }

        public void SetText(string key, IIconLocation iconLocation, string text)
        {
            // Creates and caches the source if it is missing, but does not show it.
            GetIconReferenceSource(key, iconLocation).Text = text;
        }

        public void Init()
        {
            _holder.AddChild(_referenceObj);
        }

        public ReferenceSource GetIconReferenceSource(string key, IIconLocation iconLocation)
        {
            ReferenceSource source;
            if (_iconsReferenceSource.ContainsKey(iconLocation))
            {
                source = _iconsReferenceSource[iconLocation];
            }
            else
            {
                source = CreateReferenceSource(key, iconLocation);
                _iconsReferenceSource.Add(iconLocation, source);
                if (!_iconsReferenceSourceDefault.ContainsKey(source.SourceSceneObject))
                {
                    // The clone is taken right after creation, so it records the values before any
                    // action changes the source.
                    _iconsReferenceSourceDefault.Add(source.SourceSceneObject, source.Clone());
                }
            }

            return source;
        }

        public AbstractNode[] GetAllResourceSources(string name, IIconLocation[] iconLocations = null)
        {
            // An empty or null name requests all resources for the given locations; with a name,
            // the locations are ignored and null is passed instead. For example, ("", locs)
            // filters by locs, while ("wild", locs) does not.
            return string.IsNullOrEmpty(name) ? _resourceProvider.GetAllResources(string.Empty, iconLocations) : _resourceProvider.GetAllResources(name, null);
        }

        public void Dispose()
        {
            ((ContainerNode) _referenceObj.Parent)?.RemoveChild(_referenceObj);
            _referenceObj.Dispose();
            _iconsReferenceSource.Clear();
            _iconsReferenceSourceDefault.Clear();
        }

        private ReferenceSource CreateReferenceSource(string key, IIconLocation iconLocation)
        {
            var sceneObject = _resourceProvider.GetResource(key, iconLocation);
            // Bounds are recalculated first so that the size read below matches the node's current
            // content.
            sceneObject.CalculateBounds();

            return new ReferenceSource()
            {
                SourceSceneObject = sceneObject,
                Position = CalculateReferencePosition(iconLocation),
                Scale = sceneObject.TransformModel.Scale,
                Size = sceneObject.BoundingRect.Size()
            };
        }

        private Vector2D CalculateReferencePosition(IIconLocation iconLocation)
        {
            var worldPosition =  _byIconLocationPositionProvider.GetPosition(iconLocation);
            // The provider gives world coordinates; the holder's inverse transform converts them
            // into the holder's local space, where the render object is attached.
            return _holder.TransformModel.InvertTransformVector(ref worldPosition);
        }
    }
}
