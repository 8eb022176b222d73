/*
 * Exposes a Java enum to .NET through four static properties, Banner, Interstitial, Mrec and
 * RewardedVideo, each of which reads one Java enum constant over JNI and wraps it. Instance
 * members then call that constant's Java getters for labels and sizes. Every field read and method
 * call goes through the one _members table, which resolves the Java class and caches each field
 * and method ID under its name-plus-signature key. Values and ValueOf reach the enum's static
 * values() and valueOf(String). Callers first obtain a constant from a property, Values or
 * ValueOf, and then read its members.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Gen {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='AppLovinAdFormat']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/gen/AppLovinAdFormat", DoNotGenerateAcw=true)]
	public sealed partial class AppLovinAdFormat : global::Java.Lang.Enum {
		/// <summary>
		/// This table is built once for the type and shared by every member. It resolves the Java
		/// class by its JNI name and caches each field or method ID the first time its key is used,
		/// so later calls skip the lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/gen/AppLovinAdFormat", typeof (AppLovinAdFormat));

		/// <summary>
		/// Returning the shared table lets the Java.Lang.Object base do its own JNI work against
		/// the same class and ID cache.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Register name must match the Java field name, and the key below adds the JNI type
		/// descriptor after the dot. The key therefore names field BANNER, typed as this enum.
		/// </summary>
		[global::Android.Runtime.Register ("BANNER")]
		public static global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat Banner {
			get {
				// Each read crosses JNI again, because nothing here stores the result.
				// TransferLocalRef hands the local reference from the field read to GetObject,
				// which takes it over while binding the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat> (_members.StaticFields.GetObjectValue ("BANNER.Lcom/facebook/biddingkit/gen/AppLovinAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("INTERSTITIAL")]
		public static global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat Interstitial {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat> (_members.StaticFields.GetObjectValue ("INTERSTITIAL.Lcom/facebook/biddingkit/gen/AppLovinAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MREC")]
		public static global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat Mrec {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat> (_members.StaticFields.GetObjectValue ("MREC.Lcom/facebook/biddingkit/gen/AppLovinAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Java constant names use upper case and underscores, so REWARDED_VIDEO surfaces as
		/// RewardedVideo, but the key must keep the Java spelling.
		/// </summary>
		[global::Android.Runtime.Register ("REWARDED_VIDEO")]
		public static global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat RewardedVideo {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat> (_members.StaticFields.GetObjectValue ("REWARDED_VIDEO.Lcom/facebook/biddingkit/gen/AppLovinAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw handle of the resolved Java class. It is internal, so other types in this assembly
		/// can pass the class to JNI calls.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Together with ThresholdType, this tells the base class which Java class and which
		/// managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this to wrap an existing Java constant, and transfer says whether the
		/// wrapper takes over javaReference. Because it is internal, .NET code never creates
		/// constants and only receives the Java ones.
		/// </summary>
		internal AppLovinAdFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='AppLovinAdFormat']/method[@name='getFormatLabel' and count(parameter)=0]"
		public unsafe string FormatLabel {
			[Register ("getFormatLabel", "()Ljava/lang/String;", "")]
			get {
				// The cache key is the method name, a dot, then the JNI signature: no arguments
				// and a java.lang.String result.
				const string __id = "getFormatLabel.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// GetString turns the Java string into a .NET string and releases its local
					// reference. The ! only quiets the nullable warning, so a null from Java still
					// arrives as null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='AppLovinAdFormat']/method[@name='getInstl' and count(parameter)=0]"
		public unsafe int Instl {
			[Register ("getInstl", "()I", "")]
			get {
				const string __id = "getInstl.()I";
				try {
					// The "()I" signature returns a Java int, handed back unchanged as a C# int
					// with no reference to free.
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='AppLovinAdFormat']/method[@name='getRewarded' and count(parameter)=0]"
		public unsafe string Rewarded {
			[Register ("getRewarded", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getRewarded.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='AppLovinAdFormat']/method[@name='getSecondFormatLabelLabel' and count(parameter)=0]"
		public unsafe string SecondFormatLabelLabel {
			[Register ("getSecondFormatLabelLabel", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSecondFormatLabelLabel.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='AppLovinAdFormat']/method[@name='getHeight' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("getHeight", "(Z)I", "")]
		public unsafe int GetHeight (bool p0)
		{
			// The "(Z)I" signature takes one Java boolean and returns an int, and p0 fills that
			// single boolean slot.
			const string __id = "getHeight.(Z)I";
			try {
				// This is one argument slot on the stack. It lives only for this call, and JNI
				// reads it during the invoke, so nothing needs freeing afterwards.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// The call uses virtual dispatch on the Java constant, passing the one-slot
				// argument array.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='AppLovinAdFormat']/method[@name='getWidth' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("getWidth", "(Z)I", "")]
		public unsafe int GetWidth (bool p0)
		{
			// Mirrors GetHeight, with the same single-boolean argument layout but calling
			// getWidth.
			const string __id = "getWidth.(Z)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='AppLovinAdFormat']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/facebook/biddingkit/gen/AppLovinAdFormat;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat[] Values ()
		{
			const string __id = "values.()[Lcom/facebook/biddingkit/gen/AppLovinAdFormat;";
			try {
				// values() is static, so no instance is passed, and Java returns a new array of
				// the constants in declaration order.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray is given this enum as the element type, so it returns a managed array
				// of wrappers that the cast accepts, and it releases the Java array's local
				// reference.
				return (global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='AppLovinAdFormat']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/AppLovinAdFormat;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat ValueOf (string p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/AppLovinAdFormat;";
			// NewString makes a Java string local reference from p0, and the finally below frees
			// it whether or not valueOf throws.
			var p0_ = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				// Java's valueOf needs the exact constant name, so "MREC" returns the same
				// constant as Mrec. An undeclared name makes Java throw IllegalArgumentException,
				// which reaches the caller as a managed exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.AppLovinAdFormat> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Freeing the argument here stops repeated calls from piling up local references
				// in the current JNI frame.
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

	}
}
