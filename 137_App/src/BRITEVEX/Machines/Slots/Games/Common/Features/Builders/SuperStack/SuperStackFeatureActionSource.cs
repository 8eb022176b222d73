// Written from the program's callers (Game480's CashSquadSuperStackFeatureActionSource): the super-stack feature's action
// source, which no file holds. A machine sets the feature holder, reel engine, symbol size and icon model in OnInitialize and
// gives the action that plays one super stack. First cut: it fills no animation sets of its own.
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.SuperStack
{
    public class SuperStackFeatureActionSource : FeatureActionSourceBase
    {
        protected ContainerNode FeatureHolder;
        protected ReelEngine ReelEngine;
        protected Vector2D SymbolSize;
        protected IIconModel IconModel;

        protected override Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>();
        }

        protected override void OnInitialize(IFeatureInitializeContext initializeContext)
        {
        }

        protected virtual AbstractIntervalAction GetSuperStackAction(ControlNode superStack, SuperStackDescription description)
        {
            return new EmptyIntervalAction();
        }
    }
}
