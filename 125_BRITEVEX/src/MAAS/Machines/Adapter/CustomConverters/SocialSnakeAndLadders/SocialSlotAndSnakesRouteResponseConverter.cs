/*
 * Turns a MAAS route into free spins into a free-spin modification of the spin response. When
 * route.next is freeSpin, it reads the total free-spin amount and the free-spin mode name, maps
 * the name to a mode and passes both to ResponseModifier. Any other route leaves the response
 * untouched.
 */
using System;
using JsonParser.Contract;
// using BRITEVEX.Machines.Model; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;
using BRITEVEX.MAAS.Machines.Games.Game526.Slot;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SocialSnakeAndLadders
{
    public class SocialSlotAndSnakesRouteResponseConverter : IMaasRouteResponseConverter
    {
        public void Convert(IJsonToken maasResponse, SpinResponseEx spinResponse)
        {
            var route = maasResponse.SelectToken("route.next").ToObject<string>();
            if (route != "freeSpin")
            {
                return;
            }

            // Both tokens are read only on the freeSpin path, so responses with other routes do
            // not need to contain them.
            var totalFreeSpins = maasResponse.SelectToken("freespins.totalFreeSpinAmount").ToObject<int>();
            var totalFreeSpinMode = LucyCruiseUtils.GetFreeSpinModeByName(maasResponse.SelectToken("freeSpinMode.mode").ToObject<string>());
            
            var modifyResponseDto = new ModifyResponseDto
            {
                ModifyFreeSpinData = new ModifyFreeSpin(
                    totalFreeSpins, 
                    totalFreeSpinMode, 
                    0, 
                    0, 
                    0, 
                    0)
            };
            
            ResponseModifier.Modify(spinResponse, modifyResponseDto);
        }
    }
}
