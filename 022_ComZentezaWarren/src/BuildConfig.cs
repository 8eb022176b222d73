/*
 * Exposes the Java library's build constants as C# const fields and wraps the Java class so an
 * instance can be created or wrapped. The constants are compiled into each assembly that reads
 * them, so they are not fetched from Java at run time, and a change here reaches existing callers
 * only after those callers are rebuilt.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/zenteza/warren/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = false;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='BuildConfig']/field[@name='LIBRARY_PACKAGE_NAME']"
		[Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = "com.zenteza.warren";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
		public const int VersionCode = 60901;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
		public const string VersionName = "6.9.1";

		/// <summary>
		/// Used only by the constructor and the runtime helpers; reading the constants above never
		/// touches it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/BuildConfig", typeof (BuildConfig));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java construction when a Java object is already attached to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
		try {
			// Makes the Java object for the runtime type and binds it to this wrapper before
			// FinishCreateInstance completes construction.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		} finally {
		}
		}
	}
}
