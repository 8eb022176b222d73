/*
 * Exposes a Java class to managed code as a thin JNI wrapper. The static ApplyDefault forwards a
 * WebView's handle to the Java static method applyDefault and returns nothing. Every member finds
 * the Java class and its methods through the shared _members table. Instances either wrap an
 * existing Java object handle or create a new Java object with the no-argument constructor.
 */
using System;

using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.Interop;

namespace Com.Zenteza.Warren.UI.View
{
	[global::Android.Runtime.Register ("com/zenteza/warren/ui/view/WebSettingsUtils", DoNotGenerateAcw=true)]
	public class WebSettingsUtils : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='WebSettingsUtils']"
		internal static new IntPtr class_ref {
			// The class handle comes from the static _members table, so it is looked up once and
			// reused for the life of the process.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected WebSettingsUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='WebSettingsUtils']/constructor[@name='WebSettingsUtils' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe WebSettingsUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created this object first, for example
			// through a subclass; creating a second Java object here would leave one of them
			// without a managed owner.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// StartCreateInstance creates the Java object, SetHandle takes ownership of its local
			// reference, and FinishCreateInstance must run last so the managed peer is registered
			// with a valid handle.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// The peer table is keyed by the JNI class name and is shared by every member of this
		/// wrapper.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/ui/view/WebSettingsUtils", typeof (WebSettingsUtils));


		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.ui.view']/class[@name='WebSettingsUtils']/method[@name='applyDefault' and count(parameter)=1 and parameter[1][@type='android.webkit.WebView']]"
		[global::Android.Runtime.Register ("applyDefault", "(Landroid/webkit/WebView;)V", "")]
		public static unsafe void ApplyDefault (global::Android.Webkit.WebView webView)
		{
			const string __id = "applyDefault.(Landroid/webkit/WebView;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null WebView becomes a zero JNI reference, so Java receives null instead of
				// the wrapper throwing.
				__args [0] = new JniArgumentValue (webView == null ? IntPtr.Zero : ((global::Java.Lang.Object) webView).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// KeepAlive stops the WebView from being collected, and its handle released, while
				// the Java call is still using that handle.
				GC.KeepAlive (webView);
			}
		}

	}
}
