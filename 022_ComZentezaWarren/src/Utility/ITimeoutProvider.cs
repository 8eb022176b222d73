using Android.Runtime;

namespace Com.Zenteza.Warren.Utility {
	/// <summary>
	/// <para>TimeoutProvider interface is used as an resource to get timeouts. It is usually used by different managers.</para>
	/// <para></para>
	/// </summary>
	/// <remarks>
	///   <para>TimeoutProvider interface is used as an resource to get timeouts. It is usually used by different managers.</para>
	/// </remarks>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='TimeoutProvider']"
	[Register ("com/zenteza/warren/utility/TimeoutProvider", DoNotGenerateAcw=true)]
	public partial interface ITimeoutProvider : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.utility']/interface[@name='TimeoutProvider']/method[@name='getTimeout' and count(parameter)=0]"
		long Timeout {
			// The timeout is a Java long ("()J"), so it maps to a 64-bit value; the interface does
			// not fix its unit, so callers must check what the implementation uses before
			// comparing it to milliseconds or seconds.
			[Register ("getTimeout", "()J", "GetGetTimeoutHandler:Com.Zenteza.Warren.Utility.ITimeoutProviderInvoker, lorlabex")]
			get;
		}
	}
}
