/*
 * Attaches externally loaded scene resources under named holder nodes of the root scene. The With
 * methods queue resource paths and holder ids. OnInitialize then creates each queued resource
 * through the scene factory and adds it as a child of the holder found by BfSearch.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Utils;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.V3
{
    public class AddExternalV3ResourceToV2RootSceneComponent : SlotComponentBase
    {
        private readonly Monosyne.Game _game;
        private readonly List<KeyValuePair<string, string>> _externalResourcesParams;

        public AddExternalV3ResourceToV2RootSceneComponent(Monosyne.Game game)
        {
            _game = game;
            _externalResourcesParams = new List<KeyValuePair<string, string>>();
        }

        public void WithExternalResourceParams(string externalResourcePath, string holderId)
        {
            _externalResourcesParams.Add(new KeyValuePair<string, string>(externalResourcePath, holderId));
        }

        public void WithExternalJackpotResource(string jackpotResourcePath)
        {
            // Jackpot resources always go under the holder named jackpot_holder.
            _externalResourcesParams.Add(new KeyValuePair<string, string>(jackpotResourcePath, "jackpot_holder"));
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Only pairs queued before initialization are handled; a duplicate pair adds a second
            // copy of the resource.
            foreach (var externalResourcesParam in _externalResourcesParams)
            {
                var externalResource = ResourceUtils.CreateAndInitializeExt(SceneFactory, externalResourcesParam.Key);
                // The root scene must be an AbstractNode and the holder a ContainerNode, or the
                // casts throw InvalidCastException.
                var holder = ((AbstractNode)GameEnvironment.RootScene).BfSearch(externalResourcesParam.Value);

                ((ContainerNode)holder).AddChild(externalResource);
            }
        }
    }
}
