/*
 * Customizable view item for a step, with separate lists of optional and mandatory asset names.
 */
using System.Collections.Generic;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Saga.View.Interface.Step
{
    public interface ICustomizableStep : ICustomizableViewItem
    {
        List<string> OptionalAssetsNames { get; }

        List<string> MandatoryAssetsNames { get; }
    }
}
