/*
 * Holds a fixed lookup table from integer keys to lists of icon cell locations, each stored as an
 * IJsonObject. The free-spins builder reads it with FreeSpinModeId as the key. A missing key is
 * guarded there with ContainsKey and yields null. Each location is a game field index, a reel
 * index and a line index, wrapped in IconLocation and converted by JsonObject.FromObject. Across
 * all entries, reel indexes run 0 to 4 and line indexes run 0 to 2.
 */
using System.Collections.Generic;
using JsonParser.Contract;
using JsonParser.Implementation;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.SlotEngine.Builders.CubsAndJoyes
{
  /// <summary>
  /// The table is built once, when the static fields are initialized. The same array instances are
  /// returned on every lookup.
  /// </summary>
  public static class CubsAndJoeysSuperFsGameFieldConfig
  {

    /// <summary>
    /// The arguments are passed to the IconLocation constructor in the order field, reel, line.
    /// </summary>
    private static IJsonObject Inf(int gameFieldIndex, int reelIndex, int lineIndex)
    {
      return JsonObject.FromObject(new IconLocation(gameFieldIndex, reelIndex, lineIndex));
    }

    /// <summary>
    /// Keys 11 to 13 use only field 0, with five cells each, and the shape moves one reel left per
    /// key. Keys 21 to 23 repeat six cells on fields 1 and 2, for 12 in all, and also move one reel
    /// left per key. Keys 31, 32 and 33 repeat 5, 7 and 9 cells on fields 1 to 3, giving 15, 21 and
    /// 27. Keys 41, 42 and 43 repeat 8, 10 and 12 cells on fields 1 to 4, giving 32, 40 and 48.
    /// Within an entry, every listed field gets the same reel and line set.
    /// </summary>
    public static readonly Dictionary<int, IJsonObject[]> SuperFsConfig = new Dictionary<int, IJsonObject[]>
    {
      { 11,
       new []
       {
         Inf(0, 2, 0),
         Inf(0, 2, 1),
         Inf(0, 2, 2),
         Inf(0, 3, 1),
         Inf(0, 4, 1),
       }
      },
      { 12,
        new []
        {
          Inf(0, 1, 0),
          Inf(0, 1, 1),
          Inf(0, 1, 2),
          Inf(0, 2, 1),
          Inf(0, 3, 1),
        }
      },
      { 13,
        new []
        {
          Inf(0, 0, 0),
          Inf(0, 0, 1),
          Inf(0, 0, 2),
          Inf(0, 1, 1),
          Inf(0, 2, 1),
        }
      },
      { 21,
        new []
        {
          Inf(1, 2, 0),
          Inf(1, 2, 1),
          Inf(1, 2, 2),
          Inf(1, 4, 0),
          Inf(1, 4, 1),
          Inf(1, 4, 2),
          Inf(2, 2, 0),
          Inf(2, 2, 1),
          Inf(2, 2, 2),
          Inf(2, 4, 0),
          Inf(2, 4, 1),
          Inf(2, 4, 2),
        }
      },
      { 22,
        new []
        {
          Inf(1, 1, 0),
          Inf(1, 1, 1),
          Inf(1, 1, 2),
          Inf(1, 3, 0),
          Inf(1, 3, 1),
          Inf(1, 3, 2),
          Inf(2, 1, 0),
          Inf(2, 1, 1),
          Inf(2, 1, 2),
          Inf(2, 3, 0),
          Inf(2, 3, 1),
          Inf(2, 3, 2),
        }
      },
      { 23,
        new []
        {
          Inf(1, 0, 0),
          Inf(1, 0, 1),
          Inf(1, 0, 2),
          Inf(1, 2, 0),
          Inf(1, 2, 1),
          Inf(1, 2, 2),
          Inf(2, 0, 0),
          Inf(2, 0, 1),
          Inf(2, 0, 2),
          Inf(2, 2, 0),
          Inf(2, 2, 1),
          Inf(2, 2, 2),
        }
      },
      { 31,
        new []
        {
          Inf(1, 0, 1),
          Inf(1, 2, 0),
          Inf(1, 2, 2),
          Inf(1, 4, 0),
          Inf(1, 4, 2),
          Inf(2, 0, 1),
          Inf(2, 2, 0),
          Inf(2, 2, 2),
          Inf(2, 4, 0),
          Inf(2, 4, 2),
          Inf(3, 0, 1),
          Inf(3, 2, 0),
          Inf(3, 2, 2),
          Inf(3, 4, 0),
          Inf(3, 4, 2),
          }
      },
      { 32,
        new []
        {
          Inf(1, 0, 1),
          Inf(1, 2, 0),
          Inf(1, 2, 1),
          Inf(1, 2, 2),
          Inf(1, 4, 0),
          Inf(1, 4, 1),
          Inf(1, 4, 2),
          Inf(2, 0, 1),
          Inf(2, 2, 0),
          Inf(2, 2, 1),
          Inf(2, 2, 2),
          Inf(2, 4, 0),
          Inf(2, 4, 1),
          Inf(2, 4, 2),
          Inf(3, 0, 1),
          Inf(3, 2, 0),
          Inf(3, 2, 1),
          Inf(3, 2, 2),
          Inf(3, 4, 0),
          Inf(3, 4, 1),
          Inf(3, 4, 2),
        }
      },
      { 33,
        new []
        {
          Inf(1, 0, 0),
          Inf(1, 0, 1),
          Inf(1, 0, 2),
          Inf(1, 2, 0),
          Inf(1, 2, 1),
          Inf(1, 2, 2),
          Inf(1, 4, 0),
          Inf(1, 4, 1),
          Inf(1, 4, 2),
          Inf(2, 0, 0),
          Inf(2, 0, 1),
          Inf(2, 0, 2),
          Inf(2, 2, 0),
          Inf(2, 2, 1),
          Inf(2, 2, 2),
          Inf(2, 4, 0),
          Inf(2, 4, 1),
          Inf(2, 4, 2),
          Inf(3, 0, 0),
          Inf(3, 0, 1),
          Inf(3, 0, 2),
          Inf(3, 2, 0),
          Inf(3, 2, 1),
          Inf(3, 2, 2),
          Inf(3, 4, 0),
          Inf(3, 4, 1),
          Inf(3, 4, 2),
        }
      },
      { 41,
        new[]
        {
          Inf(1, 1, 1),
          Inf(1, 2, 1),
          Inf(1, 3, 0),
          Inf(1, 3, 1),
          Inf(1, 3, 2),
          Inf(1, 4, 0),
          Inf(1, 4, 1),
          Inf(1, 4, 2),
          Inf(2, 1, 1),
          Inf(2, 2, 1),
          Inf(2, 3, 0),
          Inf(2, 3, 1),
          Inf(2, 3, 2),
          Inf(2, 4, 0),
          Inf(2, 4, 1),
          Inf(2, 4, 2),
          Inf(3, 1, 1),
          Inf(3, 2, 1),
          Inf(3, 3, 0),
          Inf(3, 3, 1),
          Inf(3, 3, 2),
          Inf(3, 4, 0),
          Inf(3, 4, 1),
          Inf(3, 4, 2),
          Inf(4, 1, 1),
          Inf(4, 2, 1),
          Inf(4, 3, 0),
          Inf(4, 3, 1),
          Inf(4, 3, 2),
          Inf(4, 4, 0),
          Inf(4, 4, 1),
          Inf(4, 4, 2),
        }
      },
      { 42,
        new[]
        {
          Inf(1, 1, 1),
          Inf(1, 2, 0),
          Inf(1, 2, 1),
          Inf(1, 2, 2),
          Inf(1, 3, 0),
          Inf(1, 3, 1),
          Inf(1, 3, 2),
          Inf(1, 4, 0),
          Inf(1, 4, 1),
          Inf(1, 4, 2),
          Inf(2, 1, 1),
          Inf(2, 2, 0),
          Inf(2, 2, 1),
          Inf(2, 2, 2),
          Inf(2, 3, 0),
          Inf(2, 3, 1),
          Inf(2, 3, 2),
          Inf(2, 4, 0),
          Inf(2, 4, 1),
          Inf(2, 4, 2),
          Inf(3, 1, 1),
          Inf(3, 2, 0),
          Inf(3, 2, 1),
          Inf(3, 2, 2),
          Inf(3, 3, 0),
          Inf(3, 3, 1),
          Inf(3, 3, 2),
          Inf(3, 4, 0),
          Inf(3, 4, 1),
          Inf(3, 4, 2),
          Inf(4, 1, 1),
          Inf(4, 2, 0),
          Inf(4, 2, 1),
          Inf(4, 2, 2),
          Inf(4, 3, 0),
          Inf(4, 3, 1),
          Inf(4, 3, 2),
          Inf(4, 4, 0),
          Inf(4, 4, 1),
          Inf(4, 4, 2),
        }
      },
      { 43,
        new[]
        {
          Inf(1, 1, 0),
          Inf(1, 1, 1),
          Inf(1, 1, 2),
          Inf(1, 2, 0),
          Inf(1, 2, 1),
          Inf(1, 2, 2),
          Inf(1, 3, 0),
          Inf(1, 3, 1),
          Inf(1, 3, 2),
          Inf(1, 4, 0),
          Inf(1, 4, 1),
          Inf(1, 4, 2),
          Inf(2, 1, 0),
          Inf(2, 1, 1),
          Inf(2, 1, 2),
          Inf(2, 2, 0),
          Inf(2, 2, 1),
          Inf(2, 2, 2),
          Inf(2, 3, 0),
          Inf(2, 3, 1),
          Inf(2, 3, 2),
          Inf(2, 4, 0),
          Inf(2, 4, 1),
          Inf(2, 4, 2),
          Inf(3, 1, 0),
          Inf(3, 1, 1),
          Inf(3, 1, 2),
          Inf(3, 2, 0),
          Inf(3, 2, 1),
          Inf(3, 2, 2),
          Inf(3, 3, 0),
          Inf(3, 3, 1),
          Inf(3, 3, 2),
          Inf(3, 4, 0),
          Inf(3, 4, 1),
          Inf(3, 4, 2),
          Inf(4, 1, 0),
          Inf(4, 1, 1),
          Inf(4, 1, 2),
          Inf(4, 2, 0),
          Inf(4, 2, 1),
          Inf(4, 2, 2),
          Inf(4, 3, 0),
          Inf(4, 3, 1),
          Inf(4, 3, 2),
          Inf(4, 4, 0),
          Inf(4, 4, 1),
          Inf(4, 4, 2),
          }
      },
    };
  }
}
