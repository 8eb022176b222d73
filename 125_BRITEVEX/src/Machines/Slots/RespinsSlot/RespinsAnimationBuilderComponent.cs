/*
 * Base component whose subclasses supply a respins animation builder; the builder is created once
 * in OnInitialize and exposed through RespinsAnimationBuilder.
 */
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.RespinsSlot
{
    internal abstract class RespinsAnimationBuilderComponent : SlotComponentBase
    {
        protected abstract IRespinsAnimationBuilder CreateBuilder();

        /// <summary>
        /// Null until OnInitialize runs.
        /// </summary>
        public IRespinsAnimationBuilder RespinsAnimationBuilder { get; private set; }

        protected override void OnInitialize()
        {
            RespinsAnimationBuilder = CreateBuilder();
        }
    }
}
