/*
 * Exposes a Java class's static TAG string and its static launch method, which takes a URL, an
 * Android Context and a left-application callback and returns a boolean. Launch turns the URL into
 * a Java string it owns and passes it along with the handles of the other two arguments. It
 * deletes that string and keeps the managed arguments alive only until the call completes. The
 * class also has a default constructor, although both of the members shown are static.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Utility
{

	/// <java-name>
	/// com/zenteza/warren/utility/ExternalRouter
	/// </java-name>
	[global::Android.Runtime.Register("com/zenteza/warren/utility/ExternalRouter", DoNotGenerateAcw = true)]
	public class ExternalRouter : global::Java.Lang.Object
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("com/zenteza/warren/utility/ExternalRouter", typeof(ExternalRouter));

		/// <java-name>
		/// TAG
		/// </java-name>
		[global::Android.Runtime.Register("TAG")]
		public static string Tag
		{
			get
			{
				// Each read fetches the static field from Java and converts it into a new managed
				// string, taking over the returned local reference; nothing is cached between
				// reads.
				JniObjectReference value = _members.StaticFields.GetObjectValue("TAG.Ljava/lang/String;");
				return JNIEnv.GetString(value.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		protected ExternalRouter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register(".ctor", "()V", "")]
		public unsafe ExternalRouter() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle means a Java object is already bound, so construction is skipped.
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
			SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("()V", this, null);
		}

		/// <java-name>
		/// launch
		/// </java-name>
		[global::Android.Runtime.Register("launch", "(Ljava/lang/String;Landroid/content/Context;Lcom/zenteza/warren/utility/ActivityMa" +
"nager$LeftApplicationCallback;)Z", "")]
		public static unsafe bool Launch(string url, global::Android.Content.Context context, global::Com.Zenteza.Warren.Utility.ActivityManager.ILeftApplicationCallback leftApplicationCallback)
		{
			// The URL local reference is created before the try, so the finally block can always
			// delete it.
			IntPtr nativeUrl = JNIEnv.NewString(url);
			try
			{
				// Three slots, in the order of the Java signature: URL, then context, then
				// callback; a null context or callback is sent as a Java null.
				JniArgumentValue* args = stackalloc JniArgumentValue[3];
				args[0] = new JniArgumentValue(nativeUrl);
				args[1] = new JniArgumentValue(context == null ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
				args[2] = new JniArgumentValue(leftApplicationCallback == null ? IntPtr.Zero : ((global::Java.Lang.Object)leftApplicationCallback).Handle);
				return _members.StaticMethods.InvokeBooleanMethod("launch.(Ljava/lang/String;Landroid/content/Context;Lcom/zenteza/warren/utility/ActivityManager$LeftApplicationCallback;)Z", args);
			}
			finally
			{
				// Deleting the string whether launch returns or throws keeps repeated calls from
				// piling up local references; the other two arguments are kept alive because args
				// held only their handles.
				JNIEnv.DeleteLocalRef(nativeUrl);
				GC.KeepAlive(context);
				GC.KeepAlive(leftApplicationCallback);
			}
		}
	}
}
