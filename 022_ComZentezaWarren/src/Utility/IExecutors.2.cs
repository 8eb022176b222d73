/*
 * Exposes six Java ExecutorService instances from the Java Executors interface as read-only C#
 * properties. Each getter is bound by its Register attribute to a no-argument Java getter that
 * returns java.util.concurrent.ExecutorService. The connector string names the invoker handler
 * that dispatches the call. No property has a setter, so callers can obtain executors but not
 * replace them, and the implementing type decides what runs behind each one.
 */
using Android.Runtime;
using Java.Util.Concurrent;

namespace Com.Zenteza.Warren.Utility {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Executors']"
	[Register ("com/zenteza/warren/utility/Executors", DoNotGenerateAcw=true)]
	public partial interface IExecutors : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Executors']/method[@name='getApiExecutor' and count(parameter)=0]"
		global::Java.Util.Concurrent.IExecutorService ApiExecutor {
			// The attribute sits on the get accessor because Java exposes getApiExecutor as a
			// method; the property is only the C# view of it.
			[Register ("getApiExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetApiExecutorHandler:Com.Zenteza.Warren.Utility.IExecutorsInvoker, lorlabex")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Executors']/method[@name='getBackgroundExecutor' and count(parameter)=0]"
		global::Java.Util.Concurrent.IExecutorService BackgroundExecutor {
			// The signature ()Ljava/util/concurrent/ExecutorService; means no arguments and an
			// ExecutorService result, and changing either breaks the Java method lookup.
			[Register ("getBackgroundExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetBackgroundExecutorHandler:Com.Zenteza.Warren.Utility.IExecutorsInvoker, lorlabex")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Executors']/method[@name='getIOExecutor' and count(parameter)=0]"
		global::Java.Util.Concurrent.IExecutorService IOExecutor {
			// The Java name getIOExecutor keeps its capital IO, so the registered name must match
			// that casing exactly.
			[Register ("getIOExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetIOExecutorHandler:Com.Zenteza.Warren.Utility.IExecutorsInvoker, lorlabex")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Executors']/method[@name='getJobExecutor' and count(parameter)=0]"
		global::Java.Util.Concurrent.IExecutorService JobExecutor {
			// After the colon comes the IExecutorsInvoker handler and after the comma the assembly
			// name, and both must stay in step with that type.
			[Register ("getJobExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetJobExecutorHandler:Com.Zenteza.Warren.Utility.IExecutorsInvoker, lorlabex")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Executors']/method[@name='getLoggerExecutor' and count(parameter)=0]"
		global::Java.Util.Concurrent.IExecutorService LoggerExecutor {
			// Handler names are Get plus the Java method plus Handler, so getLoggerExecutor gives
			// GetGetLoggerExecutorHandler with Get twice.
			[Register ("getLoggerExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetLoggerExecutorHandler:Com.Zenteza.Warren.Utility.IExecutorsInvoker, lorlabex")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Executors']/method[@name='getUIExecutor' and count(parameter)=0]"
		global::Java.Util.Concurrent.IExecutorService UIExecutor {
			// Adding another getter needs a matching Java method, a Register attribute like this
			// one and a handler of that name on the invoker.
			[Register ("getUIExecutor", "()Ljava/util/concurrent/ExecutorService;", "GetGetUIExecutorHandler:Com.Zenteza.Warren.Utility.IExecutorsInvoker, lorlabex")]
			get;
		}
	}
}
