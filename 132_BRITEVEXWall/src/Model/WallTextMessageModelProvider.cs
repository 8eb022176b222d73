/*
 * Builds a "UserText" model without any asynchronous work. It requires a text body and a known
 * sender, then picks the sent or received model type from the sender's IsOwn flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;
using XLog;

namespace BRITEVEX.Wall.Model {
  public class WallTextMessageModelProvider : IWallMessageModelProvider {
    private static readonly Logger Log =
      LogManager.Default.GetLogger(nameof(WallTextMessageModelProvider));

    public string MessageType => "UserText";

    /// <summary>
    /// Nothing is awaited here, so every path returns an already-completed task through
    /// Task.FromResult.
    /// </summary>
    public Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo,
      GettingWallMessageDto messageDto, long serverTimestampMs) {
      if (string.IsNullOrEmpty(messageDto.textBody)) {
        Log.Error("Failed to provide Model. textBody is empty. Skipping message");
        return Task.FromResult(WallMessageModel.Empty);
      }

      WallUserModel userModel = GetUserInfo(usersInfo, messageDto);
      if (userModel == WallUserModel.Empty) {
        Log.Error("Failed to provide Model. userInfo is empty. Skipping message");
        return Task.FromResult(WallMessageModel.Empty);
      }

      IWallMessageModel model;
      // The message type follows IsOwn: true gives SentTextWallMessageModel and false gives
      // ReceivedTextWallMessageModel.
      if (userModel.IsOwn)
      {
        model = new SentTextWallMessageModel(messageDto.channel, messageDto.timestampMs,
          messageDto.textBody, messageDto.messageId, userModel);
      }
      else
      {
        model = new ReceivedTextWallMessageModel(messageDto.channel, messageDto.timestampMs,
          messageDto.textBody, messageDto.messageId, userModel);
      }

      return Task.FromResult(model);
    }

    /// <summary>
    /// The sender id is looked up as its decimal string. A missing id or an id that is not in the
    /// dictionary gives WallUserModel.Empty.
    /// </summary>
    private WallUserModel GetUserInfo(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto) {
      if (!messageDto.senderUserId.HasValue) {
        return WallUserModel.Empty;
      }

      string userId = messageDto.senderUserId.Value.ToString();
      return usersInfo.TryGetValue(userId, out WallUserModel userInfo) ?
        userInfo :
        WallUserModel.Empty;
    }
  }
}
