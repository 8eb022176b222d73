/*
 * When the next route is "freeSpin", rewrites the spin response's free spin data with the total
 * free spin count and the mapped free spin mode; any other route leaves the response untouched.
 */
using BRITEVEX.MAAS.Machines.Adapter.Converter;
using BRITEVEX.Machines.Networking.Model;
using JsonParser.Contract;
using BRITEVEX.MAAS.Machines.Games.Game526.Slot;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.LucyCruise
{
    public class LucyCruiseRouteResponseConverter : IMaasRouteResponseConverter
    {
        public void Convert(IJsonToken maasResponse, SpinResponseEx spinResponse)
        {
            string routeName = maasResponse.SelectToken("route.next").ToObject<string>();
            if (routeName != "freeSpin")
            {
                return;
            }

            int totalFreeSpinAmount = maasResponse.SelectToken("freespins.totalFreeSpinAmount").ToObject<int>();
            int currentFreeSpinMode = LucyCruiseUtils.GetFreeSpinModeByName(maasResponse.SelectToken("freeSpinMode.mode").ToObject<string>());
            // Only the count and the mode come from the token; the remaining arguments are passed
            // as zeros.
            ResponseModifier.Modify(spinResponse, new ModifyResponseDto
            {
                ModifyFreeSpinData = new ModifyFreeSpin(totalFreeSpinAmount, currentFreeSpinMode, 0d, 0d, 0d, 0)
            });
        }
    }
}
