/*
 * Keeps chosen icon ids lit while the reels are dimmed. When dimming turns on, the highlighting
 * component starts with an empty node set. Then, as each reel of the first reel engine stops, the
 * icons from HighlightedIconIds that appear on that reel in the current response go to
 * HighlightNodes. Turning dimming off removes the highlight. The highlighting component is built
 * in OnInitialize, so the reel-stop handler and the dimming change rely on initialization having
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Features;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
// using BRITEVEX.Machines.Slots.Components.UI.Highlights.Lines; (a namespace the program does not hold; nothing of it is used here)
// using BRITEVEX.Machines.Slots.Components.UI.Highlights.ViewReels; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.MAAS.Machines.Components.Server;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.MAAS.Machines.Utils.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Utils;
using BRITEVEX.Machines.Slots.Components;
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot
{
    public class LucyCruiseIconDimmingHandlerComponent : IconDimmingHandlerComponent
    {
        private readonly DefaultMultiEngineReelEngineComponent _multiEngineReelEngineComponent;
        private readonly IHighlightingNodesComponentFactory _highlightingNodesComponentFactory;

        private IHighlightingNodesComponent _highlightingNodesComponent;

        /// <summary>
        /// Icon ids to keep highlighted, set from outside. With the default empty array, every reel
        /// stop passes an empty node array.
        /// </summary>
        public int[] HighlightedIconIds = new int[0];

        public LucyCruiseIconDimmingHandlerComponent(
            DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent,
            IHighlightingNodesComponentFactory highlightingNodesComponentFactory)
        {
            _multiEngineReelEngineComponent = multiEngineReelEngineComponent;
            _highlightingNodesComponentFactory = highlightingNodesComponentFactory;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // DimmingHolder is cast with as, so a holder that is not a ContainerNode reaches the
            // factory as null.
            _highlightingNodesComponent = _highlightingNodesComponentFactory.Create(DimmingHolder as ContainerNode);
        }

        protected override void OnStart()
        {
            // Only the first engine in ReelEngines is watched, so stops on other engines never
            // trigger highlighting.
            _multiEngineReelEngineComponent.ReelEngines[0].ReelStoped += OnReelStopped;
        }

        protected override void OnStop()
        {
            _multiEngineReelEngineComponent.ReelEngines[0].ReelStoped -= OnReelStopped;
        }

        /// <summary>
        /// Example: with HighlightedIconIds {5, 7} and reel 2 showing [3, 5, 5], one node results,
        /// Icon(2, 5). Each id is tested once with Contains, however often it appears on the reel.
        /// </summary>
        protected void OnReelStopped(int reelIndex)
        {
            if (_currentDimmingState)
            {
                List<AbstractNode> nodes = new List<AbstractNode>();
                foreach (var iconId in HighlightedIconIds)
                {
                    if (CurrentResponse.ViewReels[reelIndex].Contains(iconId))
                    {
                        nodes.Add(GameEnvironment.IconModel.Icon(reelIndex, iconId));
                    }
                }
                _highlightingNodesComponent.HighlightNodes(nodes.ToArray());
            }
        }

        protected override void ChangeDimmingStateInternal(bool state)
        {
            if (state)
            {
                // Dimming starts with no nodes highlighted; nodes are added only as reels stop.
                _highlightingNodesComponent.HighlightNodes(Array.Empty<AbstractNode>());
            }
            else
            {
                _highlightingNodesComponent.RemoveHighlight();
            }
        }
    }
}
