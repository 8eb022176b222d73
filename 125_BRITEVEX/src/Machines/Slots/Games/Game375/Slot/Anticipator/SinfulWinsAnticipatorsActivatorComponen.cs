/*
 * Makes the reference-anticipator component build a PreAnticipatedReferenceAnticipatorsActivator,
 * passing the scene objects, name convention, render object and offset through unchanged.
 */
using System.Collections.Generic;
using Monosyne;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.Anticipator
{
    class SinfulWinsAnticipatorsActivatorComponen : ReferenceAnticipatorsActivatorComponent
    {
        protected override ReferenceAnticipatorsActivator CreateReferenceAnticipatorsActivator(Dictionary<int, Monosyne.Scene.V3.ControlNode> sceneObjects, AnimationNameConvention nameConvention, ReferenceAnticipatorsRenderObject renderObject, Vector2D offset)
        {
            return new PreAnticipatedReferenceAnticipatorsActivator(sceneObjects, nameConvention, renderObject, offset);
        }
    }
}
