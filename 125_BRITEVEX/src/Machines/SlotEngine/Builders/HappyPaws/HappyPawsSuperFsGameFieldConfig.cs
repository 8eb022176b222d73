/*
 * Maps integer keys to short lists of icon entries, each stored as an IJsonObject. Every entry is
 * a HappyPawsSuperFsIconsDto holding an id, a game field id and a state string. Keys 1 to 3 list
 * ids 0 and 1 on fields 1 and 2. Keys 4 to 7 list ids 2 to 5 on fields 1 to 4.
 */
using System.Collections.Generic;
using JsonParser.Contract;
using JsonParser.Implementation;

namespace BRITEVEX.Machines.SlotEngine.Builders.HappyPaws
{
  
  public static class HappyPawsSuperFsGameFieldConfig
  {
      private static IJsonObject CreateInfo(int id, int gameFieldId, string state)
      {
        return JsonObject.FromObject(new HappyPawsSuperFsIconsDto(id, gameFieldId, state));
      }

      /// <summary>
      /// From key 4 to key 7, one more entry turns "wild" each step: one at key 4, up to four at
      /// key 7.
      /// </summary>
      public static readonly Dictionary<int, IJsonObject[]> SuperFsConfig = new Dictionary<int, IJsonObject[]>
      {
        { 1,
          new[]
          {
            CreateInfo(0, 1, "wild"),
            CreateInfo(1, 2, "bunny")
          }
        },
        { 2,
          new[]
          {
            CreateInfo(0, 1, "wild"),
            CreateInfo(1, 2, "cat"),
          }
        },
        { 3,
          new[]
          {
            CreateInfo(0, 1, "wild"),
            CreateInfo(1, 2, "dog"),
          }
        },
        { 4,
          new[]
          {
            CreateInfo(2, 1, "wild"),
            CreateInfo(3, 2, "dog"),
            CreateInfo(4, 3, "cat"),
            CreateInfo(5, 4, "bunny"),
          }
        },
        { 5,
          new[]
          {
            CreateInfo(2, 1, "wild"),
            CreateInfo(3, 2, "dog"),
            CreateInfo(4, 3, "cat"),
            CreateInfo(5, 4, "wild"),
          }
        },
        { 6,
          new[]
          {
            CreateInfo(2, 1, "wild"),
            CreateInfo(3, 2, "dog"),
            CreateInfo(4, 3, "wild"),
            CreateInfo(5, 4, "wild"),
          }
        },
        { 7,
          new[]
          {
            CreateInfo(2, 1, "wild"),
            CreateInfo(3, 2, "wild"),
            CreateInfo(4, 3, "wild"),
            CreateInfo(5, 4, "wild"),
          }
        }
      };
    }

  /// <summary>
  /// This is a plain holder whose readonly fields are set once by the constructor.
  /// </summary>
  public class HappyPawsSuperFsIconsDto
  {
    public readonly int Id;
    public readonly int GameFieldId;
    public readonly string State;

    public HappyPawsSuperFsIconsDto(int id, int gameFieldId, string state)
    {
      Id = id;
      GameFieldId = gameFieldId;
      State = state;
    }
  }
}
