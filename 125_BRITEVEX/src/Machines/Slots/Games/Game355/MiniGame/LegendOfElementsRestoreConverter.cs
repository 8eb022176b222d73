/*
 * Turns the server's restore response into a LegendOfElementsRestoreDto. The values are read only
 * when additionalValues exists and holds both USER_CHOISE_IN_NEW_LEWEL and STATE_ITEMS. Otherwise
 * the converter returns a new DTO without setting either field.
 */
using System;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game355.MiniGame
{
    public class LegendOfElementsRestoreConverter : ServerConverter<LegendOfElementsRestoreDto>
    {
        public override LegendOfElementsRestoreDto Convert(GameNRE.Model.CommonResponse response)
        {
            LegendOfElementsRestoreDto dto=new LegendOfElementsRestoreDto();

            if (AdditionalValuesValid(response))
            {
                const string userChoise = "USER_CHOISE_IN_NEW_LEWEL";
                const string stateItems = "STATE_ITEMS";

                // Both values arrive as object arrays, and only the first element of the choice
                // array is used. The casts or the Convert calls throw if a value is not an object
                // array or a number.
                dto.SelectedIndex = System.Convert.ToInt32(((object[])response.additionalValues[userChoise])[0]);
                
                var items = (object[])response.additionalValues[stateItems];
                dto.Icons = new long[items.Length];
                for (int i = 0; i < items.Length; i++)
                {
                    dto.Icons[i] = System.Convert.ToInt64(items[i]);
                }
            }
            return dto;
        }

        private bool AdditionalValuesValid(GameNRE.Model.CommonResponse response)
        {
            return response.additionalValues != null &&
                   response.additionalValues.ContainsKey("USER_CHOISE_IN_NEW_LEWEL") &&
                   response.additionalValues.ContainsKey("STATE_ITEMS");
        }
    }
}
