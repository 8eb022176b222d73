/*
 * Declares a Java native ad object. It can render itself as an Android View, toggle its visibility
 * and be told when display is done. The interface itself imposes no order on these calls.
 */
using Android.Runtime;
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
	[Register ("com/zenteza/warren/ZentezaNativeAd", "", "Com.Zenteza.Warren.IZentezaNativeAdInvoker")]
	public interface IZentezaNativeAd : IJavaObject {
		
		/// <summary>
		/// Takes no arguments and returns nothing, so a caller cannot learn from this contract
		/// whether the ad had already finished.
		/// </summary>
		[Register ("finishDisplayingAd", "()V", "GetFinishDisplayingAdHandler:Com.Zenteza.Warren.IZentezaNativeAdInvoker, lorlabex")]
		void FinishDisplayingAd ();
		
		/// <summary>
		/// The global:: prefix keeps View from colliding with the imported
		/// Com.Zenteza.Warren.UI.View namespace.
		/// </summary>
		[Register ("renderNativeView", "()Landroid/view/View;", "GetRenderNativeViewHandler:Com.Zenteza.Warren.IZentezaNativeAdInvoker, lorlabex")]
		global::Android.Views.View RenderNativeView ();
		
		/// <summary>
		/// The (Z)V signature takes one Java boolean and returns nothing.
		/// </summary>
		[Register ("setAdVisibility", "(Z)V", "GetSetAdVisibility_ZHandler:Com.Zenteza.Warren.IZentezaNativeAdInvoker, lorlabex")]
		void SetAdVisibility (bool p0);
		
	}
}
