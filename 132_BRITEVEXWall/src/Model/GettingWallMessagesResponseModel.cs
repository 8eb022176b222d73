/*
 * Immutable result of a wall-messages fetch, pairing a wall id with its built message models.
 * Empty and WithError hold identical blank values, so callers can tell them apart only by
 * reference comparison.
 */
using Core.Utils;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model
{
    public class GettingWallMessagesResponseModel
    {
        public static readonly GettingWallMessagesResponseModel Empty = new GettingWallMessagesResponseModel(string.Empty, Array<IWallMessageModel>.Empty);
        public static readonly GettingWallMessagesResponseModel WithError = new GettingWallMessagesResponseModel(string.Empty, Array<IWallMessageModel>.Empty);

        public IWallMessageModel[] Messages { get; }
        public string WallId { get; }

        public GettingWallMessagesResponseModel(string wallId, IWallMessageModel[] messages)
        {
            WallId = wallId;
            Messages = messages;
        }
    }
}
