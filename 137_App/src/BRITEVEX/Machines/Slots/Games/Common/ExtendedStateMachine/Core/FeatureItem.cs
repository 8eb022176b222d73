// Stand-in written from its callers (the extended state machine's feature-manager contracts and SlotStateComponent):
// one feature in the feature manager's queue, which no file holds. Its callers read only its id.
namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Core
{
    public class FeatureItem
    {
        public FeatureItem(int id)
        {
            Id = id;
        }

        /// <summary>The feature's id, as the server's feature list names it.</summary>
        public int Id { get; }
    }
}
