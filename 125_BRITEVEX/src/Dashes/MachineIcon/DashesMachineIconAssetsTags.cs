/*
 * Holds the asset tag string dashes_machine_icon as a compile-time constant.
 */
namespace BRITEVEX.Dashes.MachineIcon
{
    public class DashesMachineIconAssetsTags
    {
        public const string MachineIcon = "dashes_machine_icon";
    }
}
