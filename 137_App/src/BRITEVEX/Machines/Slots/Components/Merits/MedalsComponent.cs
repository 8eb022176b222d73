// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.MedalsComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class MedalsComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>
        /// Each builder sits in a protected field that only its setter fills. The field stays null
        /// until that setter runs, and a second call replaces the earlier builder.
        /// </summary>
        protected MedalsDataBulder DataBuilder;
        public void SetDataBuilder(MedalsDataBulder dataBuilder) => DataBuilder = dataBuilder;
        protected MedalsAnimationBuilder AnimationBuilder;
        /// <summary>
        /// The animation builder keeps the medal ids and the medaled-feature flag it was built
        /// with.
        /// </summary>
        public void SetAnimationBuilder(MedalsAnimationBuilder animationBuilder) => AnimationBuilder = animationBuilder;
        protected MedalsAdditionalAnimationBuilder AdditionalAnimationBuilder;
        public void SetAdditionalAnimationBuilder(MedalsAdditionalAnimationBuilder additionalAnimationBuilder) => AdditionalAnimationBuilder = additionalAnimationBuilder;
    }
}
