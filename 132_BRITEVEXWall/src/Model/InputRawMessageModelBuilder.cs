/*
 * Checks the inputs and builds the outgoing models for text, sticker and status messages. When a
 * check fails, each method logs an error and returns its model type's shared Empty instance
 * instead of throwing. Callers detect rejected input by comparing the result with that Empty
 * instance. Each method checks both of its arguments before it constructs anything, so a model is
 * only built when both pass.
 */
using Linq.Extras;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Stickers;
using BRITEVEX.Wall.Provider;
using XLog;

namespace BRITEVEX.Wall.Model {
  public class InputRawMessageModelBuilder {
    private static readonly Logger Log =
      LogManager.Default.GetLogger(nameof(InputRawMessageModelBuilder));

    public InputRawMessageModel BuildText(string textBody, string wallId) {
      if (textBody.IsNullOrEmpty() ||
          wallId.IsNullOrEmpty()) {
        Log.Error("Can not build InputRawMessageModel, input data incorrect");
        return InputRawMessageModel.Empty;
      }

      return new InputRawMessageModel(textBody, wallId);
    }

    /// <summary>
    /// The sticker id must pass AssetIdValidationModel.IsValid rather than only a non-empty check,
    /// so an id in the wrong format is rejected here even when it is not empty.
    /// </summary>
    public StickerRawMessageModel BuildSticker(string stickerAssetId, string wallId) {
      if (!AssetIdValidationModel.IsValid(stickerAssetId) ||
          wallId.IsNullOrEmpty()) {
        Log.Error("Can not build StickerRawMessageModel, input data incorrect");
        return StickerRawMessageModel.Empty;
      }

      return new StickerRawMessageModel(stickerAssetId, wallId);
    }

    public OutputRawStatusMessageModel BuildSendStatusModel(string assetId, string wallId) {
      if (wallId.IsNullOrEmpty() ||
          assetId.IsNullOrEmpty()) {
        Log.Error("Can not build OutputRawStatusMessageModel, input data incorrect");
        return OutputRawStatusMessageModel.Empty;
      }

      return new OutputRawStatusMessageModel(assetId, wallId);
    }

    /// <summary>
    /// This runs the same checks as BuildSendStatusModel. Only the result type differs, and that
    /// type sends on the "COMMON_WITHOUT_UNREAD_COUNTER" channel instead of "COMMON".
    /// </summary>
    public OutputRawStatusMessageWithoutUnreadCounterModel
      BuildSendStatusWithoutUnreadCounterModel(string assetId, string wallId) {
      if (wallId.IsNullOrEmpty() ||
          assetId.IsNullOrEmpty()) {
        Log.Error("Can not build OutputRawStatusMessageWithoutUnreadCounterModel, input data incorrect");
        return OutputRawStatusMessageWithoutUnreadCounterModel.Empty;
      }

      return new OutputRawStatusMessageWithoutUnreadCounterModel(assetId, wallId);
    }
  }
}
