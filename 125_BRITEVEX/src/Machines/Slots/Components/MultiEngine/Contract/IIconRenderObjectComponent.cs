/*
 * Assigns an IIconComparerFactory to one engine chosen by index, so different engines can compare
 * icons differently.
 */
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.Contract
{
    public interface IIconRenderObjectComponent
    {
        void SetIconComparerFactory(int engineIndex, IIconComparerFactory iconComparerFactory);
    }
}
