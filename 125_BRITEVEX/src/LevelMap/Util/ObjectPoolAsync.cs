/*
 * Keeps a bag of reusable objects whose creation is asynchronous. Allocate fills the bag in
 * advance, TakeOne hands out a pooled item or creates a new one, and Return puts items back.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core;

namespace BRITEVEX.LevelMap.Util
{
	public abstract class ObjectPoolAsync
	{
		protected ObjectPoolAsync()
		{
		}
	}

	public class ObjectPoolAsync<T> : ObjectPoolAsync, IDisposable
	{
		private readonly Func<CancellationToken, Task<T>> _factory;
		private readonly ConcurrentBag<T> _bag;

		public ObjectPoolAsync(Func<CancellationToken, Task<T>> factory)
		{
			_factory = factory;
			_bag = new ConcurrentBag<T>();
		}

		public bool IsEmpty
		{
			get { return _bag.Count == 0; }
		}

		public async Task Allocate(int itemsCount, CancellationToken token)
		{
			for (var i = 0; i < itemsCount; i++)
			{
				// Items are created one after another, each creation awaiting the previous;
				// cancellation depends on how the factory uses the token.
				var item = await _factory(token);
				_bag.Add(item);
			}
		}

		public Task<T> TakeOne(CancellationToken token)
		{
			return _bag.TryTake(out var obj) ? Task.FromResult(obj) : _factory(token);
		}

		public void Return(T obj)
		{
			_bag.Add(obj);
		}

		/// <summary>
		/// Only items currently in the bag are disposed; items taken out and not returned are left
		/// alone.
		/// </summary>
		public void Dispose()
		{
			foreach (var disposable in _bag.OfType<IDisposable>())
				disposable.Dispose();
		}

		[Conditional("DEV_BUILD")]
		private void VerifyIfInPool(T objectToReturn)
		{
			foreach (var item in _bag)
				if (ReferenceEquals(item, objectToReturn))
					throw new AppException("Object is already returned to pool");
		}
	}
}
