/*
 * Exposes a Java enum to .NET through eight static properties, each reading one Java enum constant
 * by field name and wrapping it. The instance properties call the constant's parameterless Java
 * getters for a label, height, width, Instl, linearity and video type. Every JNI lookup shares the
 * _members cache, keyed by member name and signature. Values and ValueOf call the enum's static
 * values() and valueOf(String), so callers obtain a constant first and then query it.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Gen {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FacebookAdBidFormat']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/gen/FacebookAdBidFormat", DoNotGenerateAcw=true)]
	public sealed partial class FacebookAdBidFormat : global::Java.Lang.Enum {
		/// <summary>
		/// Built once for the type, this table looks up the Java class by its JNI name and caches
		/// each member ID on first use, so repeated reads skip the lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/gen/FacebookAdBidFormat", typeof (FacebookAdBidFormat));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java field names here mix digits and underscores, so BANNER_320_50 becomes Banner32050
		/// in .NET, but the key must keep the exact Java spelling.
		/// </summary>
		[global::Android.Runtime.Register ("BANNER_320_50")]
		public static global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat Banner32050 {
			get {
				// The field read yields a local reference that GetObject takes over because of
				// TransferLocalRef, so nothing is left to free here.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat> (_members.StaticFields.GetObjectValue ("BANNER_320_50.Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// BANNER_HEIGHT_250 maps to BannerHeight250, and only the key string ties each property to
		/// its Java field.
		/// </summary>
		[global::Android.Runtime.Register ("BANNER_HEIGHT_250")]
		public static global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat BannerHeight250 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat> (_members.StaticFields.GetObjectValue ("BANNER_HEIGHT_250.Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("BANNER_HEIGHT_50")]
		public static global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat BannerHeight50 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat> (_members.StaticFields.GetObjectValue ("BANNER_HEIGHT_50.Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("BANNER_HEIGHT_90")]
		public static global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat BannerHeight90 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat> (_members.StaticFields.GetObjectValue ("BANNER_HEIGHT_90.Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("INTERSTITIAL")]
		public static global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat Interstitial {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat> (_members.StaticFields.GetObjectValue ("INTERSTITIAL.Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("NATIVE")]
		public static global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat Native {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat> (_members.StaticFields.GetObjectValue ("NATIVE.Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("NATIVE_BANNER")]
		public static global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat NativeBanner {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat> (_members.StaticFields.GetObjectValue ("NATIVE_BANNER.Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("REWARDED_VIDEO")]
		public static global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat RewardedVideo {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat> (_members.StaticFields.GetObjectValue ("REWARDED_VIDEO.Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw handle of the resolved Java class, for other types in this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Reports the bound Java class to the base type, paired with ThresholdType below for the
		/// managed side.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime invokes this to wrap an existing Java constant. Being internal, it gives
		/// .NET code no way to create new constants.
		/// </summary>
		internal FacebookAdBidFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FacebookAdBidFormat']/method[@name='getFormatLabel' and count(parameter)=0]"
		public unsafe string FormatLabel {
			[Register ("getFormatLabel", "()Ljava/lang/String;", "")]
			get {
				// The key is the Java method name, a dot and its JNI signature: no arguments and a
				// java.lang.String result.
				const string __id = "getFormatLabel.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// GetString converts the result and frees its local reference, and a null from
					// Java stays null even with the ! operator.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FacebookAdBidFormat']/method[@name='getHeight' and count(parameter)=0]"
		public unsafe int Height {
			[Register ("getHeight", "()I", "")]
			get {
				// Height, Width, Instl and Linearity all use "()I" and return the Java int
				// unchanged, with no unit or range enforced here.
				const string __id = "getHeight.()I";
				try {
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FacebookAdBidFormat']/method[@name='getInstl' and count(parameter)=0]"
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

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FacebookAdBidFormat']/method[@name='getLinearity' and count(parameter)=0]"
		public unsafe int Linearity {
			[Register ("getLinearity", "()I", "")]
			get {
				const string __id = "getLinearity.()I";
				try {
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FacebookAdBidFormat']/method[@name='getVideoType' and count(parameter)=0]"
		public unsafe string VideoType {
			[Register ("getVideoType", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getVideoType.()Ljava/lang/String;";
				try {
					// Calls getVideoType virtually on the constant and gets back a Java string
					// local reference, or null.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FacebookAdBidFormat']/method[@name='getWidth' and count(parameter)=0]"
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

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FacebookAdBidFormat']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat[] Values ()
		{
			const string __id = "values.()[Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;";
			try {
				// values() is static, so neither an instance nor arguments go to Java, and it
				// returns the constants in declaration order.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray builds a managed array of this enum's wrappers from the Java array and
				// releases the array reference.
				return (global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.gen']/class[@name='FacebookAdBidFormat']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;", "")]
		public static unsafe global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat ValueOf (string p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/facebook/biddingkit/gen/FacebookAdBidFormat;";
			// A Java string is made from p0 as a local reference, and the finally frees it on both
			// success and failure.
			var p0_ = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// For example, "NATIVE_BANNER" returns the NativeBanner constant. A name the Java
				// enum does not declare makes Java throw IllegalArgumentException, which surfaces
				// as a managed exception.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Gen.FacebookAdBidFormat> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Without this delete, each call would leave a local reference alive until the
				// thread returns to Java.
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

	}
}
