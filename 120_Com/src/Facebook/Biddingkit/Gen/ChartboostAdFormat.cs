/*
 * Exposes a Java enum with three constants to .NET: Banner, Interstitial and RewardedVideo each
 * fetch their Java constant by field name and wrap it. The instance properties call parameterless
 * Java getters on that constant and return ints, a bool or a string. Every lookup goes through the
 * one _members cache, keyed by member name and JNI signature. Values and ValueOf reach the enum's
 * static values() and valueOf(String).
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Gen {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='ChartboostAdFormat']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/gen/ChartboostAdFormat", DoNotGenerateAcw=true)]
	public sealed partial class ChartboostAdFormat : global::Java.Lang.Enum {
		/// <summary>
		/// There is one cache per type, shared by all members. It resolves the Java class once and
		/// remembers each field and method ID after first use.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/gen/ChartboostAdFormat", typeof (ChartboostAdFormat));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::Android.Runtime.Register ("BANNER")]
		public static global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat Banner {
			get {
				// GetObjectValue reads the static field named before the dot, with its type
				// descriptor after it. TransferLocalRef lets GetObject take over the returned
				// local reference while wrapping it.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat> (_members.StaticFields.GetObjectValue ("BANNER.Lcom/facebook/biddingkit/gen/ChartboostAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("INTERSTITIAL")]
		public static global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat Interstitial {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat> (_members.StaticFields.GetObjectValue ("INTERSTITIAL.Lcom/facebook/biddingkit/gen/ChartboostAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("REWARDED_VIDEO")]
		public static global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat RewardedVideo {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat> (_members.StaticFields.GetObjectValue ("REWARDED_VIDEO.Lcom/facebook/biddingkit/gen/ChartboostAdFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Handle of the resolved Java class, readable from other types in this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only the runtime wraps existing Java constants through this internal constructor, so
		/// .NET code cannot add constants.
		/// </summary>
		internal ChartboostAdFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='ChartboostAdFormat']/method[@name='hasVideo' and count(parameter)=0]"
		public unsafe bool HasVideo {
			[Register ("hasVideo", "()Z", "")]
			get {
				// The key "hasVideo.()Z" means no arguments and a Java boolean result. The Java
				// name has no get prefix, so the property keeps it as HasVideo.
				const string __id = "hasVideo.()Z";
				try {
					return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='ChartboostAdFormat']/method[@name='getHeight' and count(parameter)=0]"
		public unsafe int Height {
			[Register ("getHeight", "()I", "")]
			get {
				// Like Width, Instl and Pos, this calls a parameterless "()I" getter on the
				// constant and returns whatever int Java gives, with no range check here.
				const string __id = "getHeight.()I";
				try {
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='ChartboostAdFormat']/method[@name='getInstl' and count(parameter)=0]"
		public unsafe int Instl {
			[Register ("getInstl", "()I", "")]
			get {
				const string __id = "getInstl.()I";
				try {
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='ChartboostAdFormat']/method[@name='getPlacementType' and count(parameter)=0]"
		public unsafe string PlacementType {
			[Register ("getPlacementType", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPlacementType.()Ljava/lang/String;";
				try {
					// Returns a local reference to a Java string, which GetString below converts
					// and releases.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The ! only affects compile-time nullability, so a null Java result still
					// reaches the caller as null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='ChartboostAdFormat']/method[@name='getPos' and count(parameter)=0]"
		public unsafe int Pos {
			[Register ("getPos", "()I", "")]
			get {
				const string __id = "getPos.()I";
				try {
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='ChartboostAdFormat']/method[@name='getWidth' and count(parameter)=0]"
		public unsafe int Width {
			[Register ("getWidth", "()I", "")]
			get {
				const string __id = "getWidth.()I";
				try {
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='ChartboostAdFormat']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/facebook/biddingkit/gen/ChartboostAdFormat;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat[] Values ()
		{
			const string __id = "values.()[Lcom/facebook/biddingkit/gen/ChartboostAdFormat;";
			try {
				// No instance or arguments are passed, because values() is static on the enum
				// class.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray is told the element type, so it builds a managed array of this enum's
				// wrappers that the cast accepts.
				return (global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='ChartboostAdFormat']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/ChartboostAdFormat;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat ValueOf (string p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/ChartboostAdFormat;";
			// The Java string made from p0 is freed by the finally after valueOf returns or
			// throws.
			var p0_ = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// A name such as "BANNER" yields the Banner constant. A name the Java enum does
				// not declare makes Java throw instead of returning null.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.ChartboostAdFormat> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

	}
}
