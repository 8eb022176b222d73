/*
 * On initialization, builds the expanding-wild action plan builder from the game environment's
 * engine, line model, renderer and activators plus the configured wild and scatter icons. It uses
 * an empty animation name and a base wild enumerator sized by WildSize, passes the component's
 * data through InitData, then installs the builder as the environment's action plan builder.
 */
using Monosyne.Common;

using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;


namespace BRITEVEX.Machines.Slots.Games.Common
{
    class OldExpandingWildActionPlanBuilderComponent : ActionPlanBuilderComponent
    {
        protected override void OnInitialize()
        {
            var builder = new OldExpandingWildActionPlanBuilder(
                GameEnvironment.ReelEngine,
                GameEnvironment.LineModel,
                GameEnvironment.LineRenderObject,
                "",
                GameEnvironment.AnticipatorActivator,
                GameEnvironment.WildActivator,
                GameEnvironment.FeatureActivator,
                Params.WildIcons,
                Params.ScatterIcons,
                new global::ReelsEngine.BaseWildEnumerator(Params.WildSize));

            // InitData must run before the builder is installed so that the regular-wild duration
            // is already set when plans are built.
            builder.InitData(data);
            GameEnvironment.ActionPlanBuilder = builder;
        }
    }
}
