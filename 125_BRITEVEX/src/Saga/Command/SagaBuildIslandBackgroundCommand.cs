/*
 * Builds an island background. It resolves the asset key to an image URL through the dynamic
 * assets service and loads that URL as an image scaled to the holder height. It then turns the
 * image into a texture-backed sprite node and wraps it in a background model. A missing URL, a
 * missing image or a cancellation after either await yields SagaIslandBackgroundModel.Empty.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Images;
using Monosyne.Media;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using SF.Common.Network;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Saga.Model;

namespace BRITEVEX.Saga.Command {

  public class SagaBuildIslandBackgroundCommand {
    private readonly IDynamicAssetsService _dynamicAssetsService;
    private readonly Game _game;
    private readonly IWebImageLoader _webImageLoader;

    public SagaBuildIslandBackgroundCommand(IDynamicAssetsService dynamicAssetsService, Game game, IWebImageLoader webImageLoader) {
      _dynamicAssetsService = dynamicAssetsService;
      _game = game;
      _webImageLoader = webImageLoader;
    }

    public async Task<SagaIslandBackgroundModel> Execute(string assetKey, Size holderSize, CancellationToken stopToken) {
      var url = await _dynamicAssetsService.GetAssetWithCache<string>(new[] { assetKey }, "background", stopToken);

      if (stopToken.IsCancellationRequested || url == null) {
        return SagaIslandBackgroundModel.Empty;
      }

      var image = await _webImageLoader.LoadAsImage(url, GetImageOption(holderSize), stopToken);

      // The finally block disposes the loaded image on each path out, including the early Empty
      // return, after its width and height have been copied into BoundingRect.
      try {
        if (stopToken.IsCancellationRequested || image == null) {
          return SagaIslandBackgroundModel.Empty;
        }

        return new SagaIslandBackgroundModel(CreateSpriteReferenceNode(image));
      }
      finally {
        image?.Dispose();
      }
    }

    /// <summary>
    /// Width is set to int.MaxValue so that the holder height is the only real bound on the output
    /// size.
    /// </summary>
    private static ImageOption GetImageOption(Size holderSize) => new() {
      Scale = ScaleOption.FitMaximum,
      OutSize = {
        Height = holderSize.Height,
        Width = int.MaxValue
      }
    };

    private SpriteReferenceNode CreateSpriteReferenceNode(Image image) => new(_game) {
      SpriteFrameSheetReference = CreateFrame(_game, image),
      BoundingRect = {
        Width  = image.GetWidth(),
        Height = image.GetHeight()
      }
    };

    private static SpriteFrameSheet? CreateFrame(Game game, Image image) {
      var texture = TextureReader.ReadTexture(image, game.Platform);
      // When no texture can be read, the node gets a null frame sheet but still a bounding rect of
      // the image size.
      if (texture == null) {
        return null;
      }

      return SpriteFrameSheet.Create(texture);
    }
  }

}
