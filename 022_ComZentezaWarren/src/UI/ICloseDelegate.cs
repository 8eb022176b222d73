namespace Com.Zenteza.Warren.UI {
	/// <summary>
	///  Utility interface used to force the close of an ad
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui']/interface[@name='CloseDelegate']"
	[global::Android.Runtime.Register ("com/zenteza/warren/ui/CloseDelegate", DoNotGenerateAcw=true)]
	public partial interface ICloseDelegate : global::Android.Runtime.IJavaObject {

		/// <summary>
		///  Forces the ad to be dismissed
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui']/interface[@name='CloseDelegate']/method[@name='close' and count(parameter)=0]"
		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler:Com.Zenteza.Warren.UI.ICloseDelegateInvoker, lorlabex")]
		void Close ();
	}
}
