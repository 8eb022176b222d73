/*
 * Maps feature keys to manageable features: SetManager registers one for a key and GetFeatureById
 * looks one up; ActivateFeature takes no key.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts
{
    public interface IManageableFeatureProvider
    {
        IManageableFeature GetFeatureById(FeatureKey featureId);
        void ActivateFeature();
        void SetManager(FeatureKey featureId, IManageableFeature manager);
    }
}
