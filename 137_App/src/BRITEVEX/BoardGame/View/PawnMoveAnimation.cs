using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.BoardGame.View.Model;

namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// Walks the pawn over the board on the game's frames: one jump a cell from the roll's start position for the roll's
	/// value (backwards when it is negative), then along each connector to its end cell (up a ladder or down a snake),
	/// and lands it. The stop token ends a walk where it is.
	/// </summary>
	public class PawnMoveAnimation : IDisposable
	{
		private readonly Game _game;
		private readonly BoardPositionCalculator _positionCalculator;
		private readonly PawnAnimationViewModel _viewModel;
		private bool _disposed;

		protected IBoardPawn Pawn { get; }
		protected CancellationToken StopToken { get; }

		public PawnMoveAnimation(Game game, IBoardPawn pawn, BoardPositionCalculator positionCalculator,
			CancellationToken stopToken, PawnAnimationViewModel viewModel)
		{
			_game = game;
			Pawn = pawn;
			_positionCalculator = positionCalculator;
			StopToken = stopToken;
			_viewModel = viewModel;
		}

		/// <summary>
		/// Puts the pawn on the cell at once, standing.
		/// </summary>
		public void UpdatePawnPosition(int cellNumber)
		{
			Pawn.Position = _positionCalculator.GetPosition(cellNumber);
			Pawn.ShowStatic(MovementDirection.Right);
		}

		public virtual async Task RunPawn(BoardMovesModel movesModel, Action<int> onOneCellPassed)
		{
			var position = movesModel.StartPosition;
			var steps = Math.Abs(movesModel.WedgeValue);
			var step = Math.Sign(movesModel.WedgeValue);
			var connectors = movesModel.Checkpoints ?? new int[0];

			for (var i = 1; i <= steps; i++)
			{
				if (IsStopped) return;
				var next = position + step;
				var direction = GetDirection(position, next);
				var isLast = i == steps && connectors.Length == 0;
				if (isLast)
					Pawn.FinalJump(direction);
				else
					Pawn.OneJump(direction);

				await MovePawn(position, next, _viewModel.JumpDurationMs * (isLast ? _viewModel.FinalJumpDurationFactor : _viewModel.OneJumpDurationFactor));
				position = next;
				onOneCellPassed?.Invoke(position);
			}

			Pawn.StopJumpSound();

			foreach (var connectorEnd in connectors)
			{
				if (IsStopped) return;
				var isLadder = connectorEnd > position;
				if (isLadder)
					Pawn.ManyJumpsOnLadder();
				else
					Pawn.ManyJumpsOnSnake();

				var rows = Math.Abs(_positionCalculator.ConvertToCell(connectorEnd).Row - _positionCalculator.ConvertToCell(position).Row);
				var factor = isLadder ? _viewModel.LadderDurationFactor : _viewModel.SnakeDurationFactor;
				await MovePawn(position, connectorEnd, _viewModel.JumpDurationMs * factor * Math.Max(1, rows));
				position = connectorEnd;
			}

			if (IsStopped) return;
			await StopJumps();
		}

		/// <summary>
		/// Lands the pawn; the task ends when its landing has played.
		/// </summary>
		protected virtual Task StopJumps() => Pawn.StopJumps();

		private bool IsStopped => StopToken.IsCancellationRequested || _disposed;

		/// <summary>
		/// Along a row the pawn faces the way the row runs (rows run right from the bottom one, then left); from one row
		/// to the next it goes up, or down when walking back.
		/// </summary>
		private MovementDirection GetDirection(int from, int to)
		{
			var fromCell = _positionCalculator.ConvertToCell(from);
			var toCell = _positionCalculator.ConvertToCell(to);
			if (toCell.Row != fromCell.Row)
				return toCell.Row > fromCell.Row ? MovementDirection.Up : MovementDirection.Down;
			return toCell.Column > fromCell.Column ? MovementDirection.Right : MovementDirection.Left;
		}

		/// <summary>
		/// Moves the pawn in a straight line between the cells' centres over the duration, one step a frame.
		/// </summary>
		private Task MovePawn(int fromCell, int toCell, float durationMs)
		{
			var from = _positionCalculator.GetPosition(fromCell);
			var to = _positionCalculator.GetPosition(toCell);
			var framePulse = _game?.FramePulse;
			if (framePulse == null || durationMs <= 0)
			{
				Pawn.Position = to;
				return Task.CompletedTask;
			}

			var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			var elapsed = 0f;
			Action<float> onFrame = null;
			onFrame = frameTimeMs =>
			{
				if (IsStopped)
				{
					framePulse.FramePulsate -= onFrame;
					done.TrySetResult(false);
					return;
				}
				elapsed += frameTimeMs;
				var t = Math.Min(1f, elapsed / durationMs);
				Pawn.Position = from + (to - from) * t;
				if (t >= 1f)
				{
					framePulse.FramePulsate -= onFrame;
					done.TrySetResult(true);
				}
			};
			framePulse.FramePulsate += onFrame;
			return done.Task;
		}

		public void Dispose()
		{
			_disposed = true;
		}
	}
}
