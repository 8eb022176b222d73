/*
 * A wall message with a text body. The constructor is protected, so only subclasses such as the
 * sent, received and status models create instances.
 */
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model {
  public class TextWallMessageModel : WallMessageModel {
    public readonly string TextBody;

    protected TextWallMessageModel (string channelName, long timestampMs, string textBody, 
      string messageId, WallUserModel userModel) : base(channelName, timestampMs, messageId, userModel) {
      TextBody = textBody;
    }
  }
}
