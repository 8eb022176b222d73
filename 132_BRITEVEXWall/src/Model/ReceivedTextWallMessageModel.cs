/*
 * Marks a text message as written by another user. It adds nothing to TextWallMessageModel, and
 * WallTextMessageModelProvider chooses it when the sender's IsOwn is false.
 */
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model {
  public class ReceivedTextWallMessageModel : TextWallMessageModel {
    public ReceivedTextWallMessageModel(string channelName, long timestampMs, string textBody, string messageId,
      WallUserModel userModel) : base(channelName, timestampMs, textBody, messageId, userModel) {
    }
  }
}
