/*
 * Holds the custom asset name icon_gift_box as a compile-time constant.
 */
namespace BRITEVEX.Dashes.MachineIcon
{
    public class DashesMachineIconCustomAssets
    {
        public const string GiftBox = "icon_gift_box";
    }
}
