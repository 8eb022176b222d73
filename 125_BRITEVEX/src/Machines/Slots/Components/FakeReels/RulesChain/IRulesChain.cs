/*
 * Generic chain built from ChainHandlerUnit items added one by one and run by a parameterless
 * Process.
 */
namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain
{
    public interface IRulesChain<T>
    {
        void Add(ChainHandlerUnit<T> unit);

        void Process();
    }
}
