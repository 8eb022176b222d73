/*
 * Declares a Java converter with type parameters In and Out that turns one object into another.
 * .NET sees the interface as non-generic, so Convert takes and returns Java.Lang.Object.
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
namespace Com.Zenteza.Warren.Network.Converters {
	/// <summary>
	/// JavaTypeParameters records the Java type parameters In and Out, which the .NET interface
	/// itself does not carry.
	/// </summary>
	[Register ("com/zenteza/warren/network/converters/Converter", "", "Com.Zenteza.Warren.Network.Converters.IConverterInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"In",
		"Out"
	})]
	public interface IConverter : IJavaObject {
		
		// Java generics erase to Object, so callers must cast the result to the expected Out type.
		// A wrong cast fails only at runtime.
		[Register ("convert", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetConvert_Ljava_lang_Object_Handler:Com.Zenteza.Warren.Network.Converters.IConverterInvoker, lorlabex")]
		global::Java.Lang.Object Convert (global::Java.Lang.Object p0);
		
	}
}
