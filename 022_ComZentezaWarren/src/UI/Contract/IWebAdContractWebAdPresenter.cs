using Android.Runtime;

namespace Com.Zenteza.Warren.UI.Contract {
	/// <summary>
	/// <para>Presenter implementation for the web ad type (html ads)</para>
	/// <para></para>
	/// </summary>
	/// <remarks>
	///   <para>Presenter implementation for the web ad type (html ads)</para>
	/// </remarks>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='WebAdContract.WebAdPresenter']"
	[Register ("com/zenteza/warren/ui/contract/WebAdContract$WebAdPresenter", DoNotGenerateAcw=true)]
	public partial interface IWebAdContractWebAdPresenter : global::Com.Zenteza.Warren.UI.Contract.IAdContractAdvertisementPresenter {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='WebAdContract.WebAdPresenter']/method[@name='setAdVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAdVisibility", "(Z)V", "GetSetAdVisibility_ZHandler:Com.Zenteza.Warren.UI.Contract.IWebAdContractWebAdPresenterInvoker, lorlabex")]
		void SetAdVisibility (bool p0);
	}
}
