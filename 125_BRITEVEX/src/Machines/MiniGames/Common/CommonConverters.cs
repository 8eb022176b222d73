/*
 * Derives display data from a bonus CommonResponse: pairs of icons whose values match, icon
 * positions for a closed bonus, and a sound event. GetSoundEvent treats a null list like an empty
 * one, so GetIdBlinkList's null result for missing data selects the fail event.
 */
using System.Collections.Generic;

using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.MiniGames.Common
{
  using GameNRE.Model;
  using Networking.Model;

  internal static class CommonConverters
  {
    /// <summary>
    /// For each i, only the first later j with an equal value is taken, and icons must be at least
    /// as long as values. Example: values [5,3,5,5] with icons [10,20,30,40] give [10,30,30,40].
    /// </summary>
    internal static List<long> GetIdBlinkList(this CommonResponse response)
    {
      List<long> idBlinkList = null;
      if (response != null && response.values != null && response.icons != null)
      {
        idBlinkList = new List<long>();
        var values = response.values;
        for (int i = 0; i < values.Length; i++)
        {
          for (int j = i + 1; j < values.Length; j++)
          {
            if (values[i] == values[j])
            {
              idBlinkList.Add(response.icons[i]);
              idBlinkList.Add(response.icons[j]);
              break;
            }
          }
        }
      }

      return idBlinkList;
    }

    /// <summary>
    /// A Closed state returns the positions whose icon equals response.amount, e.g. icons [4,7,4]
    /// with amount 4 give [0,2]; any other state returns the icons array itself.
    /// </summary>
    internal static long[] GetIconIndexes(this CommonResponse response, BonusState currentState)
    {
      if (currentState == BonusState.Closed)
      {
        // this code helps to show the final positions of the icons matched to a winning combination
        var iconIndexes = new List<long>();
        for (int i = 0; i < response.icons.Length; i++)
        {
          if (response.icons[i] == response.amount)
          {
            iconIndexes.Add(i);
          }
        }
        return iconIndexes.ToArray();
      }

      return response.icons;
    }

    internal static string GetSoundEvent(this List<long> source, string succesResult, string failResult)
    {
        return source != null && source.Count > 0 ? succesResult : failResult;
    }
  }
}
