/*
 * Loads the asset pack and turns its images into a container of web image nodes, plus a margin
 * that keeps the board's cells clear of the shifted parts. The With methods only store settings
 * and return the same builder, so they must be called before Build. Build checks the caller's
 * token and the timeout through one linked source, and logs every failure before returning Empty.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI.Controls;
using SF.Common.UI.Controls.V3;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.BoardGame.Builder
{
	/// <summary>
	/// Builds the board's background from its asset pack: each image of the pack (in the order of their names) is one
	/// part of the background, the size of the holder's part, laid one after another in the split direction. The first
	/// shifted rows of parts lie above the board's cells (its top margin). The pack must come within the timeout;
	/// otherwise, or with no image, the model is Empty.
	/// </summary>
	public class BoardBackgroundNodeBuilder
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoardBackgroundNodeBuilder));

		private readonly Game _game;
		private readonly IDynamicAssetsService _assetsService;
		private readonly IWebImageLoader _imageLoader;

		private string _assetId;
		private int _shiftedRows;
		/// <summary>
		/// Infinite by default, so without WithTimeout only the caller's token can stop the load.
		/// </summary>
		private TimeSpan _timeout = Timeout.InfiniteTimeSpan;
		private Size _partSize;
		private SplitDirection _direction = SplitDirection.Vertical;

		public BoardBackgroundNodeBuilder(Game game, IDynamicAssetsService assetsService, IWebImageLoader imageLoader)
		{
			_game = game;
			_assetsService = assetsService;
			_imageLoader = imageLoader;
		}

		public BoardBackgroundNodeBuilder WithAssetId(string assetId)
		{
			_assetId = assetId;
			return this;
		}

		public BoardBackgroundNodeBuilder WithShiftedRows(int shiftedRows)
		{
			_shiftedRows = shiftedRows;
			return this;
		}

		public BoardBackgroundNodeBuilder WithTimeout(TimeSpan timeout)
		{
			_timeout = timeout;
			return this;
		}

		public BoardBackgroundNodeBuilder WithPartSize(Size partSize)
		{
			_partSize = partSize;
			return this;
		}

		public BoardBackgroundNodeBuilder WithDirection(SplitDirection direction)
		{
			_direction = direction;
			return this;
		}

		public async Task<BoardBackgroundModel> Build(CancellationToken token)
		{
			// The linked source cancels when either the caller's token or the timeout fires;
			// disposing it at the end also releases its timer.
			using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(token))
			{
				timeout.CancelAfter(_timeout);
				try
				{
					await _assetsService.UpdateAssetsCacheIfNeeded(_assetId);
					// Shorter names sort first, then ordinal order, so numbered parts that share a
					// prefix keep their numeric order: part2 comes before part10, which a plain
					// ordinal sort would reverse.
					var names = _assetsService.GetAssetNames(new[] { _assetId })
						.OrderBy(name => name.Length).ThenBy(name => name, StringComparer.Ordinal).ToArray();
					if (names.Length == 0)
					{
						Log.Error($"Board background {_assetId} has no images");
						return BoardBackgroundModel.Empty;
					}

					var urls = await _assetsService.GetMediaUrlAssetsWithCache(_assetId, names, timeout.Token);
					// A cancellation that arrived after the call returned, or fewer URLs than
					// names, means some part would be missing, so nothing is shown.
					if (timeout.IsCancellationRequested || urls.Count < names.Length)
					{
						Log.Error($"Board background {_assetId} was not loaded");
						return BoardBackgroundModel.Empty;
					}

					return new BoardBackgroundModel(CreateBackground(names, urls), CreateMargins());
				}
				catch (OperationCanceledException)
				{
					// Both the timeout and the caller's own cancellation end up here and are
					// logged the same way.
					Log.Error($"Board background {_assetId} was not loaded in time");
					return BoardBackgroundModel.Empty;
				}
			}
		}

		private ContainerNode CreateBackground(string[] names, System.Collections.Generic.IReadOnlyDictionary<string, string> urls)
		{
			var background = new ContainerNode(_game) { Id = "BoardBackground" };
			for (var i = 0; i < names.Length; i++)
			{
				// Parts stack from the origin: with 512-pixel-high parts in vertical mode, the
				// part at index 2 starts at y = 1024.
				var offset = _direction == SplitDirection.Vertical
					? new Vector2D(0, i * _partSize.Height)
					: new Vector2D(i * _partSize.Width, 0);
				var part = new WebImageNode(_game, _imageLoader) { Id = names[i] };
				part.TransformModel.Position = offset;
				part.BoundingRect = new Rectangle((int)offset.X, (int)offset.Y, _partSize.Width, _partSize.Height);
				part.Url = urls[names[i]];
				background.AddChild(part);
			}

			// The container's bounds cover every part, so three 512-pixel-high parts give a
			// 1536-pixel-high rectangle.
			background.BoundingRect = _direction == SplitDirection.Vertical
				? new Rectangle(0, 0, _partSize.Width, _partSize.Height * names.Length)
				: new Rectangle(0, 0, _partSize.Width * names.Length, _partSize.Height);
			return background;
		}

		/// <summary>
		/// Shifted rows become a top margin in vertical mode or a left margin in horizontal mode; 2
		/// shifted rows of 512-pixel parts give a 1024-pixel margin.
		/// </summary>
		private BoardMargin CreateMargins() => _direction == SplitDirection.Vertical
			? new BoardMargin(0, _shiftedRows * _partSize.Height, 0, 0)
			: new BoardMargin(_shiftedRows * _partSize.Width, 0, 0, 0);
	}
}
