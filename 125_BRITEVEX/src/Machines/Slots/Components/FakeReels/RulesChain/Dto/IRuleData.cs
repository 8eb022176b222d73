/*
 * String-keyed object store for rule data with get, set, a presence check and clear.
 */
namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto
{
    public interface IRuleData
    {
        object GetDataValue(string key);
        
        void SetDataValue(string key, object value);
        
        bool Contains(string key);

        void Clear();
    }
}
