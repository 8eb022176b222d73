/*
 * Declares the Java PresentationFactory, which builds full-screen and native-view ad
 * presentations. Both builder methods return void and deliver their result to a callback passed as
 * the last argument. Results therefore arrive later through IPresentationFactoryFullScreenCallback
 * or IPresentationFactoryViewCallback, not as return values. SaveState writes into an Android
 * Bundle, and the full-screen builder also accepts a Bundle.
 */
using Android.Runtime;
using System;
using Com.Zenteza.Warren;
using Com.Zenteza.Warren.Error;
using Android.Util;
using Android.OS;
using Com.Zenteza.Warren.Persistence;
using Com.Zenteza.Warren.Tasks;
using Com.Zenteza.Warren.Utility;
using Com.Zenteza.Warren.UI.View;
using Com.Zenteza.Warren.UI;
using Com.Zenteza.Warren.Analytics;
using Com.Zenteza.Warren.Network;
using GoogleGson;
using Android.Content;
using Android.Support.V4.App;
using Com.Zenteza.Warren.UI.State;
using Com.Zenteza.Warren.AdAssets;
using Android.Views;
using Com.Zenteza.Warren.Network.Converters;
using Java.Lang;
using Square.OkHttp3;
namespace Com.Zenteza.Warren {
	[Register ("com/zenteza/warren/PresentationFactory", "", "Com.Zenteza.Warren.IPresentationFactoryInvoker")]
	public interface IPresentationFactory : IJavaObject {
		
		/// <summary>
		/// Takes no arguments and returns nothing. The contract does not say whether the builders
		/// may still be called afterwards.
		/// </summary>
		[Register ("destroy", "()V", "GetDestroyHandler:Com.Zenteza.Warren.IPresentationFactoryInvoker, lorlabex")]
		void Destroy ();
		
		/// <summary>
		/// The JNI signature lists eight parameters in this order: Context, String, FullAdWidget,
		/// OptionsState, CloseDelegate, OrientationDelegate, Bundle and FullScreenCallback. The
		/// nested Java type PresentationFactory$FullScreenCallback maps to the flat .NET name
		/// IPresentationFactoryFullScreenCallback.
		/// </summary>
		[Register ("getFullScreenPresentation", "(Landroid/content/Context;Ljava/lang/String;Lcom/zenteza/warren/ui/view/FullAdWidget;Lcom/zenteza/warren/ui/state/OptionsState;Lcom/zenteza/warren/ui/CloseDelegate;Lcom/zenteza/warren/ui/OrientationDelegate;Landroid/os/Bundle;Lcom/zenteza/warren/PresentationFactory$FullScreenCallback;)V", "GetGetFullScreenPresentation_Landroid_content_Context_Ljava_lang_String_Lcom_zenteza_warren_ui_view_FullAdWidget_Lcom_zenteza_warren_ui_state_OptionsState_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_ui_OrientationDelegate_Landroid_os_Bundle_Lcom_zenteza_warren_PresentationFactory_FullScreenCallback_Handler:Com.Zenteza.Warren.IPresentationFactoryInvoker, lorlabex")]
		void GetFullScreenPresentation (Context p0, string p1, FullAdWidget p2, IOptionsState p3, ICloseDelegate p4, IOrientationDelegate p5, Bundle p6, IPresentationFactoryFullScreenCallback p7);
		
		/// <summary>
		/// Takes a string, an AdConfig, a close delegate and a ViewCallback. Unlike the full-screen
		/// builder, it takes no Context and no Bundle.
		/// </summary>
		[Register ("getNativeViewPresentation", "(Ljava/lang/String;Lcom/zenteza/warren/AdConfig;Lcom/zenteza/warren/ui/CloseDelegate;Lcom/zenteza/warren/PresentationFactory$ViewCallback;)V", "GetGetNativeViewPresentation_Ljava_lang_String_Lcom_zenteza_warren_AdConfig_Lcom_zenteza_warren_ui_CloseDelegate_Lcom_zenteza_warren_PresentationFactory_ViewCallback_Handler:Com.Zenteza.Warren.IPresentationFactoryInvoker, lorlabex")]
		void GetNativeViewPresentation (string p0, AdConfig p1, ICloseDelegate p2, IPresentationFactoryViewCallback p3);
		
		/// <summary>
		/// The (Landroid/os/Bundle;)V signature writes into a caller-supplied Bundle and returns
		/// nothing.
		/// </summary>
		[Register ("saveState", "(Landroid/os/Bundle;)V", "GetSaveState_Landroid_os_Bundle_Handler:Com.Zenteza.Warren.IPresentationFactoryInvoker, lorlabex")]
		void SaveState (Bundle p0);
		
	}
}
