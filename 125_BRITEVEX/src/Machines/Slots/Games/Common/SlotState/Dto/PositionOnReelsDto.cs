/*
 * Holds icon positions captured from one or more reel engines and converts a reel/line cell into
 * local or world coordinates. PositionOnReelsDto keeps one PositionOnReelsEngineDto per engine,
 * chosen by index. Each engine DTO pairs its list of PositionOnReelsInfo cells with an
 * icons-holder container node. That container's transform is applied when a position is asked for,
 * so results follow the container's transform at query time rather than at capture.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto
{
	public class PositionOnReelsDto
	{
		private readonly PositionOnReelsEngineDto[] _positionOnReelsEngineDto;

		/// <summary>
		/// params lets a single engine DTO be passed directly; the array is kept as passed in.
		/// </summary>
		public PositionOnReelsDto(params PositionOnReelsEngineDto[] positionOnReelsEngineDto)
		{
			_positionOnReelsEngineDto = positionOnReelsEngineDto;
		}

		public PositionOnReelsEngineDto[] PositionOnReelsEngineDto
		{
			get
			{
				return _positionOnReelsEngineDto;
			}
		}

		/// <summary>
		/// Defaults to engine 0 for single-engine games; an index outside the array throws
		/// IndexOutOfRangeException.
		/// </summary>
		public PositionOnReelsEngineDto GetPositionOnReelsEngineDto(int engineIndex = 0)
		{
			return _positionOnReelsEngineDto[engineIndex];
		}
	}

	public class PositionOnReelsEngineDto
	{
		private readonly List<PositionOnReelsInfo> _positionOnReelsInfos;
		private readonly Monosyne.Scene.V3.ContainerNode _parent;

		public PositionOnReelsEngineDto(List<PositionOnReelsInfo> positionOnReelsInfos, Monosyne.Scene.V3.ContainerNode parent)
		{
			_positionOnReelsInfos = positionOnReelsInfos;
			_parent = parent;
		}

		/// <summary>
		/// First recomputes the container's world parameters from its parent's transform, so the
		/// container needs a parent. The result is the transformed local position plus the
		/// container's world translation.
		/// </summary>
		public Monosyne.Vector2D GetWorldPositionOnReels(int reelNumber, int lineNumber)
		{
			_parent.TransformModel.CalculateWorldParams(_parent.Parent.TransformModel);
			var positionOnReels = GetLocalPositionOnReels(reelNumber, lineNumber);
			return positionOnReels + _parent.TransformModel.WorldTransform.Position;
		}

		/// <summary>
		/// Linear search for the first entry matching both reel and line; no match throws
		/// InvalidOperationException. The stored position is then multiplied by the container's
		/// world transform matrix.
		/// </summary>
		public Monosyne.Vector2D GetLocalPositionOnReels(int reelNumber, int lineNumber)
		{
			PositionOnReelsInfo positionInfo = null;
			for (int i = 0; i < _positionOnReelsInfos.Count; i++)
			{
				if (_positionOnReelsInfos[i].ReelNumber == reelNumber && _positionOnReelsInfos[i].LineNumber == lineNumber)
				{
					positionInfo = _positionOnReelsInfos[i];
					break;
				}
			}

			if (positionInfo == null)
				throw new System.InvalidOperationException(string.Format("There's no PositionOnReelsInfo for reel:{0} and line:{1}", reelNumber, lineNumber));

			return Monosyne.Matrix2D.Multiply(_parent.TransformModel.WorldTransform.Transform, positionInfo.Position);
		}
	}

	/// <summary>
	/// Immutable record of one stopped icon's reel, line and Position component value.
	/// </summary>
	public class PositionOnReelsInfo
	{
		public readonly int ReelNumber;
		public readonly int LineNumber;
		public readonly Monosyne.Vector2D Position;

		public PositionOnReelsInfo(int reelNumber, int lineNumber, Monosyne.Vector2D position)
		{
			ReelNumber = reelNumber;
			LineNumber = lineNumber;
			Position = position;
		}
	}
}
