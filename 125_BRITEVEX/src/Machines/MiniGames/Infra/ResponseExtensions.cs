/*
 * Reads typed data out of a CommonResponse, which arrives in an old or a new format chosen by
 * IsOld. Additional values are looked up by key and converted element by element. Bonus state and
 * win type are read from fields specific to each format, and GetState decides whether
 * MiniGameNewEngineAdapter restores or starts a game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using Linq.Extras;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Providers;

namespace BRITEVEX.Machines.MiniGames.Infra
{
  using Core.Utils;

  public static class ResponseExtensions
  {
    [Obsolete("This method can return null. It is better to use OrEmpty version which returns empty array if value doesn't exist.")]
    public static T[] GetAdditionalValues<T>(this CommonResponse response, string key)
    {
      object value;
      if (response.additionalValues != null
        && response.additionalValues.TryGetValue(key, out value))
      {
        var valuesCollection = value as ICollection;
        if (valuesCollection != null)
        {
          var valuesArray = new T[valuesCollection.Count];
          var index = 0;
          // ReSharper disable once LoopCanBePartlyConvertedToQuery - we try to avoid linq here
          foreach (var val in valuesCollection)
          {
            // Convert.ChangeType converts each element, e.g. a boxed long 3 becomes int 3, and an
            // element that cannot convert throws. A missing map, a missing key, or a value that is
            // not an ICollection, such as a single number or a string, returns null.
            valuesArray[index] = (T)Convert.ChangeType(val, typeof(T));
            index++;
          }

          return valuesArray;
        }
      }

      return null;
    }

    public static T[] GetAdditionalValuesOrEmpty<T>(this CommonResponse response, string key)
    {
      return GetAdditionalValues<T>(response, key) ?? Array<T>.Empty;
    }

    public static T GetAdditionalValue<T>(this CommonResponse response, string key)
    {
      object value;
      if (response.additionalValues != null
        && response.additionalValues.TryGetValue(key, out value)
        && value != null)
      {
        // A direct cast without ChangeType, so the stored value must already be a T; a boxed long
        // read as int throws InvalidCastException.
        return (T)value;
      }

      return default(T);
    }

    public static T[][] GetAdditionalArrayOfValueArrays<T>(this CommonResponse response, string keyName)
    {
      // The map is indexed directly, so a null map or absent key is not turned into an empty
      // result; only object[] is read at either level. Example: [[1,2], null] gives [[1,2], []].
      var iconsInTilesList = response.additionalValues[keyName] as object[];
      if (iconsInTilesList == null)
      {
        return new T[0][];
      }

      var tilesContent = new T[iconsInTilesList.Length][];
      for (var i = 0; i < iconsInTilesList.Length; i++)
      {
        var iconsInTile = iconsInTilesList[i] as object[];

        if (iconsInTile == null)
        {
          tilesContent[i] = Array<T>.Empty;
        }
        else
        {
          tilesContent[i] = new T[iconsInTile.Length];
          for (var j = 0; j < iconsInTile.Length; j++)
          {
            tilesContent[i][j] = (T)Convert.ChangeType(iconsInTile[j], typeof(T));
          }
        }
      }

      return tilesContent;
    }

    public static BonusState GetState(this CommonResponse response)
    {
      return response.IsOld ? response.GetStateFromOld() : response.GetStateFromNew();
    }

    public static WinType GetWinType(this CommonResponse response)
    {
      return response.IsOld ? response.GetWinTypeFromOld() : response.GetWinTypeFromNew();
    }

    public static BonusState GetStateFromOld(this CommonResponse response)
    {
      var state = BonusState.Open;

      // A non-empty step history wins over bonusStateInt; otherwise only 1 means Closed, and any
      // other value means Open.
      if (response.bonus_step_history != null && response.bonus_step_history.Length > 0)
      {
        state = BonusState.Restored;
      }
      else if(response.bonusStateInt == 1)
      {
        state = BonusState.Closed;
      }

      return state;
    }

    public static BonusState GetStateFromNew(this CommonResponse response)
    {
      object value;
      // The cast needs a bool value. Otherwise bonusState "OPEN" gives Open, any other non-empty
      // text, including "open", gives Closed, and null or empty gives Open.
      if (response.additionalValues != null
        && response.additionalValues.TryGetValue("IS_BONUS_GAME_RESTORED", out value)
        && (bool)value)
      {
        return BonusState.Restored;
      }

      if (!string.IsNullOrEmpty(response.bonusState))
      {
        return response.bonusState == "OPEN" ? BonusState.Open : BonusState.Closed;
      }
      else
      {
        return BonusState.Open;
      }
    }

    public static WinType GetWinTypeFromNew(this CommonResponse response)
    {
      return ProviderHelper.GetWinType(response.winType);
    }

    public static WinType GetWinTypeFromOld(this CommonResponse response)
    {
      return ProviderHelper.GetWinType(response.winTypes);
    }

    public static bool HasAdditionalValues(this CommonResponse response)
    {
      return !response.additionalValues.IsNullOrEmpty();
    }

    public static bool HasUserChoises(this CommonResponse response)
    {
      return !response.userChoices.IsNullOrEmpty();
    }

    public static bool HasValues(this CommonResponse response)
    {
      return !response.values.IsNullOrEmpty();
    }
  }
}
