/*
 * Exposes a list of ReferenceAnticipator items and a game component container node.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
    public interface IReferenceAnticipatorsRender
    {
        List<ReferenceAnticipator> Anticipators { get; }

        ContainerNode GetGameComponent();
    }
}
