using System;
using Android.Runtime;

namespace Com.Zenteza.Warren.UI.Contract {
	/// <summary>
	/// <para>Marker interface for all AdView implementations</para>
	/// <para></para>
	/// </summary>
	/// <remarks>
	///   <para>Marker interface for all AdView implementations</para>
	/// </remarks>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']"
	[Register ("com/zenteza/warren/ui/contract/AdContract$AdView", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.zenteza.warren.ui.contract.AdContract.AdvertisementPresenter"})]
	public partial interface IAdContractAdView : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void Close ();

		/// <summary>
		/// <para>destroy adView </para>
		/// </summary>
		/// <param name="delay">delay</param>
		/// <remarks>
		///   <para>destroy adView </para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='destroyAdView' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("destroyAdView", "(J)V", "GetDestroyAdView_JHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void DestroyAdView (long p0);

		/// <summary>
		/// <para>Open the url and handles the 3 the leftApplicationCallback</para>
		/// </summary>
		/// <param name="url">the url for the 3rd party</param>
		/// <param name="leftApplicationCallback">the left application alback</param>
		/// <remarks>
		///   <para>Open the url and handles the 3 the leftApplicationCallback</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='open' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.zenteza.warren.utility.ActivityManager.LeftApplicationCallback']]"
		[Register ("open", "(Ljava/lang/String;Lcom/zenteza/warren/utility/ActivityManager$LeftApplicationCallback;)V", "GetOpen_Ljava_lang_String_Lcom_zenteza_warren_utility_ActivityManager_LeftApplicationCallback_Handler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void Open (string p0, global::Com.Zenteza.Warren.Utility.ActivityManager.ILeftApplicationCallback p1);

		/// <summary>
		/// <para>pause webview</para>
		/// </summary>
		/// <remarks>
		///   <para>pause webview</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='pauseWeb' and count(parameter)=0]"
		[Register ("pauseWeb", "()V", "GetPauseWebHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void PauseWeb ();

		/// <summary>
		/// <para>refresh the dialog if it is visible</para>
		/// </summary>
		/// <remarks>
		///   <para>refresh the dialog if it is visible</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='refreshDialogIfVisible' and count(parameter)=0]"
		[Register ("refreshDialogIfVisible", "()V", "GetRefreshDialogIfVisibleHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void RefreshDialogIfVisible ();

		/// <summary>
		/// <para>remov the webview</para>
		/// </summary>
		/// <remarks>
		///   <para>remov the webview</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='removeWebView' and count(parameter)=0]"
		[Register ("removeWebView", "()V", "GetRemoveWebViewHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void RemoveWebView ();

		/// <summary>
		/// <para>resume webview</para>
		/// </summary>
		/// <remarks>
		///   <para>resume webview</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='resumeWeb' and count(parameter)=0]"
		[Register ("resumeWeb", "()V", "GetResumeWebHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void ResumeWeb ();

		/// <summary>
		/// <para>Dissapears the status and the navigation from an activity if the ad is in portrait 
		/// orientation. Works only on kitkat and higher android versions</para>
		/// </summary>
		/// <remarks>
		///   <para>Dissapears the status and the navigation from an activity if the ad is in portrait 
		///  orientation. Works only on kitkat and higher android versions</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='setImmersiveMode' and count(parameter)=0]"
		[Register ("setImmersiveMode", "()V", "GetSetImmersiveModeHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void SetImmersiveMode ();

		/// <summary>
		///  Sets the desired orientation
		/// </summary>
		/// <param name="android.content.pm.ActivityInfo#SCREEN_ORIENTATION_LANDSCAPE">and {@link android.content.pm.ActivityInfo#SCREEN_ORIENTATION_PORTRAIT}</param>
		/// <remarks>
		///   <para>Sets the desired orientation</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='setOrientation' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setOrientation", "(I)V", "GetSetOrientation_IHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void SetOrientation (int p0);

		/// <summary>
		/// <para>Adds the presenter</para>
		/// </summary>
		/// <param name="p0">the new presenter</param>
		/// <remarks>
		///   <para>Adds the presenter</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='setPresenter' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("setPresenter", "(Lcom/zenteza/warren/ui/contract/AdContract$AdvertisementPresenter;)V", "GetSetPresenter_Lcom_zenteza_warren_ui_contract_AdContract_AdvertisementPresenter_Handler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void SetPresenter (global::Java.Lang.Object p0);

		/// <summary>
		/// <para>Sets the close button visible</para>
		/// </summary>
		/// <remarks>
		///   <para>Sets the close button visible</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='showCloseButton' and count(parameter)=0]"
		[Register ("showCloseButton", "()V", "GetShowCloseButtonHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void ShowCloseButton ();

		/// <summary>
		/// <para>Shows an alert dialog with a title, body, continue and close button</para>
		/// </summary>
		/// <param name="title">Alert Dialog title</param>
		/// <param name="body">Alert Dialog body</param>
		/// <param name="continueBtn">button that will resume the ad presentation</param>
		/// <param name="closeBtn">button that will close the ad presentation</param>
		/// <param name="onClickListener">x button onclick listener</param>
		/// <remarks>
		///   <para>Shows an alert dialog with a title, body, continue and close button</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='showDialog' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='android.content.DialogInterface.OnClickListener']]"
		[Register ("showDialog", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Landroid/content/DialogInterface$OnClickListener;)V", "GetShowDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_DialogInterface_OnClickListener_Handler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void ShowDialog (string p0, string p1, string p2, string p3, global::Android.Content.IDialogInterfaceOnClickListener p4);

		/// <summary>
		/// <para>Show a website</para>
		/// </summary>
		/// <remarks>
		///   <para>Show a website</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='showWebsite' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("showWebsite", "(Ljava/lang/String;)V", "GetShowWebsite_Ljava_lang_String_Handler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
		void ShowWebsite (string p0);

		/// <summary>
		/// <para>checks if the webview is available</para>
		/// </summary>
		/// <remarks>
		///   <para>checks if the webview is available</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='hasWebView' and count(parameter)=0]"
		bool HasWebView {
			// The Java method is hasWebView with signature "()Z", so it maps to a bool getter;
			// renaming the property is harmless but the registered name and signature must stay as
			// they are or the call will not resolve.
			[Register ("hasWebView", "()Z", "GetHasWebViewHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
			get;
		}

		/// <summary>
		/// <para>when the testmode is on, returns the website</para>
		/// </summary>
		/// <value> returns the webiste</value>
		/// <remarks>
		///   <para>when the testmode is on, returns the website</para>
		/// </remarks>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='getWebsiteUrl' and count(parameter)=0]"
		string WebsiteUrl {
			// Bound as a getter over getWebsiteUrl returning a Java string, which arrives as a
			// managed string and can be null when the Java side returns null.
			[Register ("getWebsiteUrl", "()Ljava/lang/String;", "GetGetWebsiteUrlHandler:Com.Zenteza.Warren.UI.Contract.IAdContractAdViewInvoker, lorlabex")]
			get;
		}
	}
}
