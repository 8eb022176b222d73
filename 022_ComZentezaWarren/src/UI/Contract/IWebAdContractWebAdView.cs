using Android.Runtime;

namespace Com.Zenteza.Warren.UI.Contract {
	/// <summary>
	/// <para>The view implementation for the web ad type (html ad)</para>
	/// <para></para>
	/// </summary>
	/// <remarks>
	///   <para>The view implementation for the web ad type (html ad)</para>
	/// </remarks>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='WebAdContract.WebAdView']"
	[Register ("com/zenteza/warren/ui/contract/WebAdContract$WebAdView", DoNotGenerateAcw=true)]
	public partial interface IWebAdContractWebAdView : global::Com.Zenteza.Warren.UI.Contract.IAdContractAdView {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='WebAdContract.WebAdView']/method[@name='setVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setVisibility", "(Z)V", "GetSetVisibility_ZHandler:Com.Zenteza.Warren.UI.Contract.IWebAdContractWebAdViewInvoker, lorlabex")]
		void SetVisibility (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='WebAdContract.WebAdView']/method[@name='updateWindow' and count(parameter)=0]"
		[Register ("updateWindow", "()V", "GetUpdateWindowHandler:Com.Zenteza.Warren.UI.Contract.IWebAdContractWebAdViewInvoker, lorlabex")]
		void UpdateWindow ();
	}
}
