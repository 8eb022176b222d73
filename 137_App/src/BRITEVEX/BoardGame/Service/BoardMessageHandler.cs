using System;
using BRITEVEX.BoardGame.API.Enum;

namespace BRITEVEX.BoardGame.Service
{
	/// <summary>
	/// One subscriber for one board type; disposing it hands it to the dispose action once.
	/// </summary>
	public class BoardMessageHandler<T> : IDisposable
	{
		private readonly Action<T> _handler;
		private Action<BoardMessageHandler<T>> _onDispose;

		public BoardType BoardType { get; }

		public BoardMessageHandler(BoardType boardType, Action<T> handler, Action<BoardMessageHandler<T>> onDispose)
		{
			BoardType = boardType;
			_handler = handler;
			_onDispose = onDispose;
		}

		public void Handle(T model)
		{
			_handler(model);
		}

		public void Dispose()
		{
			var onDispose = _onDispose;
			_onDispose = null;
			onDispose?.Invoke(this);
		}
	}
}
