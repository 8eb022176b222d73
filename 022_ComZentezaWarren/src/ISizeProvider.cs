/*
 * Exposes the Java SizeProvider, whose single getter, getTargetSize, appears in .NET as the
 * read-only TargetSize property.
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
	[Register ("com/zenteza/warren/SizeProvider", "", "Com.Zenteza.Warren.ISizeProviderInvoker")]
	public interface ISizeProvider : IJavaObject {
		long TargetSize {
			// The J in ()J is a 64-bit Java long, which matches C# long. The contract states no
			// unit for the value.
			[Register ("getTargetSize", "()J", "GetGetTargetSizeHandler:Com.Zenteza.Warren.ISizeProviderInvoker, lorlabex")]
			get;
		}
		
	}
}
