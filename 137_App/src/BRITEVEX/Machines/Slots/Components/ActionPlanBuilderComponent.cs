using System.Collections.Generic;
using Monosyne.Actions.Interval;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    /// <summary>
    /// The slot's action plan builder (DefaultSlotComponents appends it; machines replace it with their own builder
    /// components): it makes the reel engine's plan builder over the slot's engine, lines and activators, with the
    /// machine's wild and scatter icons, and puts it in the game environment. The component's data (InitData) is kept
    /// for the builders that derived components make.
    /// </summary>
    public class ActionPlanBuilderComponent : SlotComponentBase
    {
        protected Dictionary<string, object> data = new Dictionary<string, object>();

        public override void InitData(Dictionary<string, object> data)
        {
            this.data = data;
            base.InitData(data);
        }

        protected override void OnInitialize()
        {
            GameEnvironment.ActionPlanBuilder = new BaseActionPlanBuilder(GameEnvironment.ReelEngine, GameEnvironment.LineModel,
                GameEnvironment.LineRenderObject, string.Empty, GameEnvironment.AnticipatorActivator, GameEnvironment.WildActivator,
                GameEnvironment.FeatureActivator, Params.WildIcons, Params.ScatterIcons, new BaseWildEnumerator(1));
        }
    }
}
