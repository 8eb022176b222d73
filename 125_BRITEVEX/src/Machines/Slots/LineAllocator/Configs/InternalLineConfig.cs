/*
 * Turns the configured pay lines into start and end points in the coordinate space of the lines
 * holder node. Each read of Items runs DissectScene again. For each line it first shifts the
 * line's Cells by the per-reel cell offset, once per line index for the life of the instance. It
 * then either takes the world positions of two named scene nodes or computes the points from the
 * reel geometry. Subclasses change the offset step and the computed points through the virtual
 * methods.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.LineAllocator.Configs
{
	public class InternalLineConfig
	{
		protected readonly ContainerNode _scene;
		protected readonly ReelsConfig _reelsConfig;
		protected readonly InputConfig _config;
		/// <summary>
		/// Indexes of lines whose Cells were already shifted. The shift edits the InputConfig
		/// arrays in place, so repeated reads of Items must not add the offset again.
		/// </summary>
		private readonly HashSet<int> _offsetLines = new HashSet<int>();

		public InternalLineConfig(ContainerNode scene, ReelsConfig reelsConfig, InputConfig config)
		{
			_scene = scene;
			_reelsConfig = reelsConfig;
			_config = config;
		}

		public IEnumerable<InternalLineItemConfig> Items
		{
			get
			{
				// The list is rebuilt from the current scene and config on every read.
				return DissectScene();
			}
		}

		protected static void Swap<T>(ref T a, ref T b)
		{
			T c = a;
			a = b;
			b = c;
		}

		protected IEnumerable<InternalLineItemConfig> DissectScene()
		{
			// A null or empty Lines array gives an empty result, but the holder node must still
			// exist or an exception is thrown.
			var lineItemsCount = _config.Lines.IsNullOrEmpty() ? 0 : _config.Lines.Length;
			var liesConfig = new List<InternalLineItemConfig>(lineItemsCount);
			var placeForLines = _scene.FindById<AbstractNode>(_config.LinesHolderID);
			if (placeForLines == null)
				throw new ArgumentNullException("Could not find AbstractNode: " + _config.LinesHolderID);

			for (int i = 0; i < lineItemsCount; i++)
			{
				// HashSet.Add returns false for an index already seen, so each line index gets its
				// offset only once.
				if (_offsetLines.Add(i))
					PrepareCellsOffset(i);

				// The FastString cast turns a null ID into null, so a line without both IDs falls
				// through to the computed branch.
				var startName = (FastString) _config.Lines[i].StartID;
				var endName = (FastString) _config.Lines[i].EndID;
				if (startName != null && endName != null)
				{
					var startNode = _scene.FindById<AbstractNode>(startName.String);
					var endNode = _scene.FindById<AbstractNode>(endName.String);

                    if (startNode == null)
                        throw new ArgumentNullException(string.Format("Could not find start line point: {0}", startName));
                    if (endNode == null)
                        throw new ArgumentNullException(string.Format("Could not find end line point: {0}", endName));
					
                    var startPosition = startNode.TransformModel.WorldTransform.Position;
                    var endPosition = endNode.TransformModel.WorldTransform.Position;
                    // Orders the pair so the start is the leftmost point.
                    if (startPosition.X > endPosition.X)
                    {
                        Swap(ref startPosition, ref endPosition);
                    }
                    // The same half of the start node's bounding size is added to both points
                    // before they are mapped into holder space.
                    var offset = new Vector2D(startNode.BoundingRect.Size().Width / 2, startNode.BoundingRect.Size().Height / 2);
					liesConfig.Add(new InternalLineItemConfig
					{
						StartAt = placeForLines.TransformModel.InvertTransformVector(startPosition + offset),
						EndAt = placeForLines.TransformModel.InvertTransformVector(endPosition + offset),
                        Cells = _config.Lines[i].Cells,
                        Color = _config.Lines[i].Color,
                        CellsMD = _config.Lines[i].CellsMD
                    });
				}
				else
				{
					// Without anchor nodes the points come from reel geometry; these calls are
					// virtual so a subclass can choose which edges the line meets.
					var startAt = GetStartPoint(_config, _reelsConfig, i);
					var endAt = GetEndPoint(_config, _reelsConfig, i);

					var lineConfig = new InternalLineItemConfig()
					{
						StartAt = startAt,
						EndAt = endAt,
                        Cells = _config.Lines[i].Cells,
                        Color = _config.Lines[i].Color,
						CellsMD = _config.Lines[i].CellsMD
					};

					liesConfig.Add(lineConfig);
				}
			}
			return liesConfig;
		}

		protected virtual void PrepareCellsOffset(int line)
		{
			// Adds CellOffset[i] to each of the first ReelCount cells, so Cells needs at least
			// ReelCount entries.
			for (int i = 0; i < _reelsConfig.ReelCount; i++)
			{
				_config.Lines[line].Cells[i] += _reelsConfig.CellOffset[i];
			}
		}

		/// <summary>
		/// The start sits on the left edge at x 0, at the height of the line's row on the first
		/// reel.
		/// </summary>
		protected virtual Vector2D GetStartPoint(InputConfig config, ReelsConfig reelsConfig, int line)
		{
			return new Vector2D(0, GetLineY(reelsConfig, 0, config.Lines[line].Cells[0]));
		}

		protected virtual Vector2D GetEndPoint(InputConfig config, ReelsConfig reelsConfig, int line)
		{
			// The end sits on the right edge of the slot, at the height of the line's row on the
			// last reel column.
			var index = config.ReelsColumnsCount - 1;
			return new Vector2D(reelsConfig.SlotSize.Width,
				GetLineY(reelsConfig, index, config.Lines[line].Cells[index]));
		}

		/// <summary>
		/// Centre of a row in slot space. For example, SymbolOffset.Y 20, row 1, symbol height 100
		/// and ReelOffset 0.5 give 20 + 100 + 50 + 50 = 220.
		/// </summary>
		float GetLineY(ReelsConfig reelsConfig, int reel, int line)
		{
			return reelsConfig.SymbolOffset.Y + line * reelsConfig.SymbolSize.Y + reelsConfig.SymbolSize.Y / 2 +
   		       reelsConfig.ReelOffset[reel] * reelsConfig.SymbolSize.Y;
		}
	}
}
