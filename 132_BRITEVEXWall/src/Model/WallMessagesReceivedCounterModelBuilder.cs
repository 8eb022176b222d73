/*
 * Validates a wall messages response DTO and turns its messages into counter models. Build first
 * checks the DTO as a whole, then converts each message, dropping any with a missing id, a missing
 * channel or a non-positive timestamp. It wraps whatever passes together with the wall id. When
 * the DTO is invalid or no message passes, it logs an error and returns
 * WallCounterResponseModel.Empty.
 */
using System.Collections.Generic;
using DynamicConfig.NetStandard;
using Monosyne.Ext;
using Monosyne.Tools;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Provider;
using XLog;

namespace BRITEVEX.Wall.Model {
  public class WallMessagesReceivedCounterModelBuilder : IWallMessagesReceivedCounterModelBuilder {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallMessagesReceivedCounterModelBuilder));

    public WallCounterResponseModel Build(GettingWallMessagesResponseDto messagesResponseDto) {
      if (!IsDtoValid(messagesResponseDto)) {
        return WallCounterResponseModel.Empty;
      }

      IWallCounterMessageModel[] messages = BuildWallMessageModels(messagesResponseDto);
      // This is reached when every message was skipped. Empty is returned even though the DTO
      // itself was valid.
      if (messages.IsNullOrEmpty()) {
        Log.Error("Can not build GettingWallMessagesResponseModel, messages models IsNullOrEmpty");
        return WallCounterResponseModel.Empty;
      }

      return new WallCounterResponseModel(messagesResponseDto.wallId, messages);
    }

    private IWallCounterMessageModel[] BuildWallMessageModels(
      GettingWallMessagesResponseDto messagesResponseDto) {
      // The list capacity is set to the full message count. Skipped messages simply leave the
      // result shorter, so three messages with one empty channel give two models.
      List<IWallCounterMessageModel> wallMessageModels = new List<IWallCounterMessageModel>(messagesResponseDto.messages.Length);
      foreach (GettingWallMessageDto messageDto in messagesResponseDto.messages) {
        if (string.IsNullOrEmpty(messageDto.messageId)) {
          Log.Error("Can not build WallCounterMessageModel, messageId IsNullOrEmpty. Skipping message");
          continue;
        }

        if (string.IsNullOrEmpty(messageDto.channel)) {
          Log.Error("Can not build WallCounterMessageModel, channel IsNullOrEmpty. Skipping message");
          continue;
        }

        // Zero and negative timestamps are both rejected.
        if (messageDto.timestampMs <= 0) {
          Log.Error("Can not build WallCounterMessageModel, timestampMs <= 0. Skipping message");
          continue;
        }

        WallCounterMessageModel model = new WallCounterMessageModel(messageDto.messageId, messageDto.channel,
          messageDto.timestampMs, messageDto.senderUserId);
        wallMessageModels.Add(model);
      }

      return wallMessageModels.ToArray();
    }

    /// <summary>
    /// The null check runs first because the later checks read fields of the DTO.
    /// </summary>
    private bool IsDtoValid(GettingWallMessagesResponseDto messagesResponseDto) {
      if (messagesResponseDto == null) {
        Log.Error("Can not build GettingWallMessagesResponseModel, dto is null");
        return false;
      }

      if (messagesResponseDto.messages.IsNullOrEmpty()) {
        Log.Error(
          "Can not build GettingWallMessagesResponseModel, dto.messages IsNullOrEmpty");
        return false;
      }

      if (string.IsNullOrEmpty(messagesResponseDto.wallId)) {
        Log.Error(
          "Can not build GettingWallMessagesResponseModel, wallId IsNullOrEmpty");
        return false;
      }

      return true;
    }
  }
}
