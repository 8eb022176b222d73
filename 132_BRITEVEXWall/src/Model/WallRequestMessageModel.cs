/*
 * A clan join request message with two loaded descriptions and a join result. The result is
 * settable, so it can change after the provider creates the model as Pending.
 */
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model {
  public class WallRequestMessageModel : WallMessageModel {
    /// <summary>
    /// Empty has empty strings, a zero timestamp and a Pending result.
    /// </summary>
    public static readonly WallRequestMessageModel Empty = new WallRequestMessageModel(string.Empty, 0, string.Empty, WallUserModel.Empty, string.Empty, string.Empty, PrivateClanJoinResult.Pending);
    public readonly string JoinAcceptedDescription;
    public readonly string FailedDescription;
    public PrivateClanJoinResult PrivateClanJoinResult { get; set; }

    public WallRequestMessageModel(string channelName, long timestampMs,
      string messageId, WallUserModel userModel, string joinAcceptedDescription, string failedDescription, PrivateClanJoinResult privateClanJoinResult) : base(channelName, timestampMs, messageId, userModel) {
      JoinAcceptedDescription = joinAcceptedDescription;
      FailedDescription = failedDescription;
      PrivateClanJoinResult = privateClanJoinResult;
    }
  }
}
