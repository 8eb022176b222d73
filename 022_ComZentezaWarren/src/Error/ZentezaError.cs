/*
 * Exposes the Java class com/zenteza/warren/error/ZentezaError to managed code as a subclass of
 * Java.Lang.Error, so callers can build one from an integer cause and read the code back through
 * ErrorCode. The integer constants are C# compile-time copies of the Java static fields named in
 * their Register attributes, so callers use them without any JNI lookup. The constructor, the
 * ErrorCode getter and the native callback all resolve their Java members through the shared
 * static _members table, using "name.signature" strings.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Error {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']"
	[global::Android.Runtime.Register ("com/zenteza/warren/error/ZentezaError", DoNotGenerateAcw=true)]
	public class ZentezaError : global::Java.Lang.Error {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']/field[@name='CONFIG_FAILED']"
		[Register ("CONFIG_FAILED")]
		public const int ConfigFailed = 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']/field[@name='ID_NOT_FOUND']"
		[Register ("ID_NOT_FOUND")]
		public const int IdNotFound = 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']/field[@name='INDEX_HTML_MISSING']"
		[Register ("INDEX_HTML_MISSING")]
		public const int IndexHtmlMissing = 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']/field[@name='INVALID_URL']"
		[Register ("INVALID_URL")]
		public const int InvalidUrl = 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']/field[@name='MALFORMED_AD_RESPONSE']"
		[Register ("MALFORMED_AD_RESPONSE")]
		public const int MalformedAdResponse = 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']/field[@name='MRAID_FILE_MISSING']"
		[Register ("MRAID_FILE_MISSING")]
		public const int MraidFileMissing = 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']/field[@name='NO_AD_AVAILABLE']"
		[Register ("NO_AD_AVAILABLE")]
		public const int NoAdAvailable = 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']/field[@name='WILL_PLAY_AD_DISABLED']"
		[Register ("WILL_PLAY_AD_DISABLED")]
		public const int WillPlayAdDisabled = 6;

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same peer table every member uses.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares an instance's type with ThresholdType and ThresholdClass to decide
		/// how to dispatch calls on managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the passed reference or leaves it with the caller.
		/// </summary>
		protected ZentezaError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the delegate that GetGetErrorCodeHandler builds on first request, so later
		/// requests reuse it.
		/// </summary>
		static Delegate cb_getErrorCode;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']/constructor[@name='ZentezaError' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe ZentezaError (int cause) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already attached, and creating a second Java
			// object here would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (cause);
			// Creation has two phases. SetHandle runs between StartCreateInstance and
			// FinishCreateInstance so the managed object is registered as the peer before the Java
			// constructor can call back into it. For example, new ZentezaError(7) places 7 in
			// __args[0] for the "(I)V" constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
		}

		/// <summary>
		/// The runtime finds this by the name given as the third Register argument when a managed
		/// subclass overrides ErrorCode.
		/// </summary>
		static Delegate GetGetErrorCodeHandler ()
		{
			if (cb_getErrorCode == null)
				cb_getErrorCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetErrorCode);
			return cb_getErrorCode;
		}

		/// <summary>
		/// Java enters here: it looks up the managed peer without taking ownership of native__this
		/// and returns its possibly overridden ErrorCode.
		/// </summary>
		static int n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zenteza.Warren.Error.ZentezaError __this = global::Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Error.ZentezaError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ErrorCode;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.error']/class[@name='ZentezaError']/method[@name='getErrorCode' and count(parameter)=0]"
		[Register ("getErrorCode", "()I", "GetGetErrorCodeHandler")]
		public virtual unsafe int ErrorCode {
			get {
				// Calls getErrorCode virtually; the null argument pointer matches the empty "()I"
				// parameter list.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getErrorCode.()I", this, null);
			}
		}

		/// <summary>
		/// Binds this wrapper to com/zenteza/warren/error/ZentezaError. The name must stay identical
		/// to the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/error/ZentezaError", typeof (ZentezaError));
	}
}
