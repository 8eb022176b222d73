/*
 * Declares the C# view of a Java interface whose six read-only properties each return an
 * ExecutorService. IExecutorsInvoker implements this view for Java objects handed to C#.
 */
using Android.Runtime;

namespace Com.Zenteza.Warren.Utility {
	[Register ("com/zenteza/warren/utility/Executors", DoNotGenerateAcw=true)]
	public partial interface IExecutors : IJavaObject
	{
		
		/// <summary>
		/// Each getter is registered to its Java getter and signature. The third argument names the
		/// handler method in IExecutorsInvoker that Java uses to call a C# implementation.
		/// </summary>
		Java.Util.Concurrent.IExecutorService? ApiExecutor {
			[Register ("getApiExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetApiExecutorHandler")] get;
		}

		Java.Util.Concurrent.IExecutorService? BackgroundExecutor {
			[Register ("getBackgroundExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetBackgroundExecutorHandler")] get;
		}

		Java.Util.Concurrent.IExecutorService? IOExecutor {
			[Register ("getIOExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetIOExecutorHandler")] get;
		}

		Java.Util.Concurrent.IExecutorService? JobExecutor {
			[Register ("getJobExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetJobExecutorHandler")] get;
		}

		Java.Util.Concurrent.IExecutorService? LoggerExecutor {
			[Register ("getLoggerExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetLoggerExecutorHandler")] get;
		}

		Java.Util.Concurrent.IExecutorService? UIExecutor {
			[Register ("getUIExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetUIExecutorHandler")] get;
		}

	}
}
