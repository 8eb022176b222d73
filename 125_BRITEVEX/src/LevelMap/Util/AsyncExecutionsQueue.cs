/*
 * Runs queued asynchronous jobs one at a time on the thread pool. ExecuteAndWait wraps each job in
 * a pooled ExecutionItem, enqueues it and, when no worker holds the semaphore, starts StartWorker.
 * StartWorker drains the queue in order and hands each result to the caller's task through the
 * item's TaskCompletionSource. The semaphore has a count of one and marks whether a worker is
 * running; every check of it sits under a lock on the semaphore object.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using System;

namespace BRITEVEX.LevelMap.Util
{
	public class AsyncExecutionsQueue<TResult>
	{
		private readonly ConcurrentQueue<ExecutionItem<TResult>> _tasksQueue;

		private readonly ThreadSafeObjectPool<ExecutionItem<TResult>> _itemsPool;

		private readonly SemaphoreSlim _semaphore;

		public AsyncExecutionsQueue()
		{
			_tasksQueue = new ConcurrentQueue<ExecutionItem<TResult>>();
			_itemsPool = new ThreadSafeObjectPool<ExecutionItem<TResult>>(() => new ExecutionItem<TResult>());
			_semaphore = new SemaphoreSlim(1);
		}

		/// <summary>
		/// Fire-and-forget: the returned task is dropped, so the job's result, cancellation or
		/// exception is not observed here.
		/// </summary>
		public void JustExecute(Func<CancellationToken, Task<TResult>> process, CancellationToken token)
		{
			ExecuteAndWait(process, token);
		}

		/// <summary>
		/// The caller owns the returned source and cancels through it; it is not disposed here.
		/// </summary>
		public CancellationTokenSource ExecuteAndSubscribe(Func<CancellationToken, Task<TResult>> process, Action<TResult> callback)
		{
			var tokenSource = new CancellationTokenSource();
			ExecuteAndSubscribe(process, callback, tokenSource.Token);
			return tokenSource;
		}
		
		public void ExecuteAndSubscribe(Func<CancellationToken, Task<TResult>> process, Action<TResult> callback, CancellationToken token)
		{
			// The callback receives the result only when the task succeeded, else the default; it is
			// skipped if the token is cancelled before the continuation runs.
			ExecuteAndWait(process, token).ContinueWith(t => callback(t.IsCompletedSuccessfully ? t.Result : default(TResult)), token);
		}

		public Task<TResult> ExecuteAndWait(Func<CancellationToken, Task<TResult>> process, CancellationToken token)
		{
			var item = _itemsPool.TakeOne().Initialize(process, token);
			// The task is read before enqueueing because, once the item has run, it is
			// deinitialized and returned to the pool, which clears its completion source.
			var task = item.Task;
			_tasksQueue.Enqueue(item);
			lock (_semaphore)
			{
				// A count of one means no worker is running; with the count above zero, WaitAsync
				// takes the slot at once, so it is not awaited.
				if (_semaphore.CurrentCount > 0)
				{
					_semaphore.WaitAsync();
				
					if (_tasksQueue.Count > 0)
						Task.Run(StartWorker);
					else
						_semaphore.Release();
				}
			}

			return task;
		}

		private async Task StartWorker()
		{
			// Loops until the queue is empty, then releases the semaphore so the next enqueue
			// starts a new worker; an item enqueued after the last check, whose caller found the
			// semaphore still taken, gets a new worker that keeps the semaphore.
			while (_tasksQueue.Count > 0)
			{
				if (_tasksQueue.TryDequeue(out var item))
				{
					await item.Execute().ConfigureAwait(false);
					// The item goes back to the pool only after its job has finished, so it is
					// never reused while running.
					_itemsPool.Return(item.Deinitialize());
				}

				item = null;
			}

			lock (_semaphore)
			{
				if (_tasksQueue.Count > 0)
					Task.Run(StartWorker);
				else
					_semaphore.Release();
			}
		}
	}

	public class AsyncExecutionsQueue : AsyncExecutionsQueue<Unit>
	{
		public void Execute(Func<CancellationToken, Task> process, CancellationToken token)
		{
			JustExecute(t => ExecuteWithUnit(process, t), token);
		}
		
		/// <summary>
		/// Adapts a result-less job to the Unit result the base queue works with.
		/// </summary>
		private static async Task<Unit> ExecuteWithUnit(Func<CancellationToken, Task> process, CancellationToken token)
		{
			await process(token);
			return Unit.Nothing;
		}
	}

	/// <summary>
	/// Pooled holder for one job: Initialize must be called before Task or Execute, and
	/// Deinitialize clears it for reuse.
	/// </summary>
	internal class ExecutionItem<TResult>
	{
		private Func<CancellationToken, Task<TResult>> _executionFunc;

		private CancellationToken _stopToken;

		private TaskCompletionSource<TResult> _completionSource;

		public ExecutionItem<TResult> Initialize(Func<CancellationToken, Task<TResult>> executionFunc, CancellationToken token)
		{
			_executionFunc = executionFunc;
			_stopToken = token;
			_completionSource = new TaskCompletionSource<TResult>();
			return this;
		}

		public Task<TResult> Task
		{
			get { return _completionSource.Task; }
		}

		public async Task Execute()
		{
			// A job whose token was cancelled while it was still queued is never started; its task
			// just becomes cancelled.
			if (_stopToken.IsCancellationRequested)
			{
				_completionSource.SetCanceled();
				return;
			}

			try
			{
				_completionSource.SetResult(await _executionFunc(_stopToken).ConfigureAwait(false));
			}
			catch (OperationCanceledException)
			{
				_completionSource.SetCanceled();
			}
			catch (Exception e)
			{
				_completionSource.SetException(e);
			}
		}

		public ExecutionItem<TResult> Deinitialize()
		{
			_executionFunc = null;
			_stopToken = default(CancellationToken);
			_completionSource = null;
			return this;
		}
	}
}
