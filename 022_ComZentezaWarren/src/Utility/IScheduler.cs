using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Zenteza.Warren.Utility {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Scheduler']"
	[Register ("com/zenteza/warren/utility/Scheduler", DoNotGenerateAcw=true)]
	public partial interface IScheduler : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Scheduler']/method[@name='cancel' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("cancel", "(Ljava/lang/String;)V", "GetCancel_Ljava_lang_String_Handler:Com.Zenteza.Warren.Utility.ISchedulerInvoker, lorlabex")]
		void Cancel (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Scheduler']/method[@name='cancelAll' and count(parameter)=0]"
		[Register ("cancelAll", "()V", "GetCancelAllHandler:Com.Zenteza.Warren.Utility.ISchedulerInvoker, lorlabex")]
		void CancelAll ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Scheduler']/method[@name='schedule' and count(parameter)=3 and parameter[1][@type='java.lang.Runnable'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='long']]"
		[Register ("schedule", "(Ljava/lang/Runnable;Ljava/lang/String;J)V", "GetSchedule_Ljava_lang_Runnable_Ljava_lang_String_JHandler:Com.Zenteza.Warren.Utility.ISchedulerInvoker, lorlabex")]
		void Schedule (global::Java.Lang.IRunnable p0, string p1, long p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='Scheduler']/method[@name='schedule' and count(parameter)=2 and parameter[1][@type='java.lang.Runnable'] and parameter[2][@type='long']]"
		[Register ("schedule", "(Ljava/lang/Runnable;J)V", "GetSchedule_Ljava_lang_Runnable_JHandler:Com.Zenteza.Warren.Utility.ISchedulerInvoker, lorlabex")]
		void Schedule (global::Java.Lang.IRunnable p0, long p1);
	}
}
