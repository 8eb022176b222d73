/*
 * Lets C# code call a Java class that packages an HTTP result, forwarding every property and
 * method through JNI to the Java object. The static `_members` table holds the Java class lookup
 * that all members share, and each member names its Java target with an `__id` string made of the
 * method name plus its JNI signature. Instance members invoke the Java method on this object's
 * peer and convert the result to a managed value. The static `Success` and `Error` factories pass
 * handles for their arguments to a static Java method, then wrap the returned local reference as a
 * managed `Response`.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Network
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']"
	[global::Android.Runtime.RegisterAttribute ("com/zenteza/warren/network/Response", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParametersAttribute (new string [] {"T"})]
	public sealed class Response : global::Java.Lang.Object
	{

		// Resolves and caches Java class and method IDs for `com/zenteza/warren/network/Response`;
		// for example, `"code.()I"` selects a method named `code` that takes no arguments and
		// returns an int.
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/zenteza/warren/network/Response", typeof (global::Com.Zenteza.Warren.Network.Response));

		// Raw JNI handle of the Java class, hiding the base class member of the same name.
		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Gives the base class this type's member table, so inherited calls resolve against this
		// Java class.
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Java class handle that the base class uses as the reference point when dispatching
		// calls.
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// Managed type paired with `ThresholdClass`, so the runtime can tell this type apart from
		// managed subclasses.
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps an existing Java reference; `transfer` says whether the wrapper takes over the
		// reference or copies it.
		internal Response (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='isSuccessful' and count(parameter)=0]"
		public unsafe bool IsSuccessful {
			[global::Android.Runtime.Register ("isSuccessful", "()Z", "")]
			get {
				const string __id = "isSuccessful.()Z";
				// Passing null for the arguments calls the no-argument Java method, and the
				// boolean returns with no handle conversion.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='body' and count(parameter)=0]"
		[global::Android.Runtime.Register ("body", "()Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object Body ()
		{
			const string __id = "body.()Ljava/lang/Object;";
			// `TransferLocalRef` hands the returned local reference to the wrapper, so it is not
			// leaked; a null Java result comes back as null. The result is typed
			// `Java.Lang.Object` because the Java type parameter `T` is not carried over, so
			// callers must convert it themselves.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='code' and count(parameter)=0]"
		[global::Android.Runtime.Register ("code", "()I", "")]
		public unsafe int Code ()
		{
			const string __id = "code.()I";
			// The status number comes back as a plain int, so no handle is involved.
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='error' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='okhttp3.ResponseBody']]"
		[global::Android.Runtime.Register ("error", "(ILokhttp3/ResponseBody;)Lcom/zenteza/warren/network/Response;", "")]
		[global::Java.Interop.JavaTypeParametersAttribute (new string [] {"T"})]
		public unsafe static global::Com.Zenteza.Warren.Network.Response Error (int code, global::Square.OkHttp3.ResponseBody body)
		{
			const string __id = "error.(ILokhttp3/ResponseBody;)Lcom/zenteza/warren/network/Response;";
			try {
				// Stack buffer holding the two JNI arguments, in the order of the signature: the
				// int, then the body.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (code);
				// A null body is sent as a zero handle, which Java receives as null.
				__args [1] = new JniArgumentValue ((body == null) ? IntPtr.Zero : ((global::Java.Lang.Object) body).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the raw handle crosses into Java, so this keeps `body` reachable until the
				// call finishes; otherwise the wrapper could be collected and its reference freed
				// mid-call.
				GC.KeepAlive (body);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='error' and count(parameter)=2 and parameter[1][@type='okhttp3.ResponseBody'] and parameter[2][@type='okhttp3.Response']]"
		[global::Android.Runtime.Register ("error", "(Lokhttp3/ResponseBody;Lokhttp3/Response;)Lcom/zenteza/warren/network/Response;", "")]
		[global::Java.Interop.JavaTypeParametersAttribute (new string [] {"T"})]
		public unsafe static global::Com.Zenteza.Warren.Network.Response Error (global::Square.OkHttp3.ResponseBody body, global::Square.OkHttp3.Response rawResponse)
		{
			const string __id = "error.(Lokhttp3/ResponseBody;Lokhttp3/Response;)Lcom/zenteza/warren/network/Response;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Both arguments borrow the wrappers' existing handles, so no reference is created
				// here and none is deleted afterwards.
				__args [0] = new JniArgumentValue ((body == null) ? IntPtr.Zero : ((global::Java.Lang.Object) body).Handle);
				__args [1] = new JniArgumentValue ((rawResponse == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rawResponse).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both wrappers alive until Java has finished using their handles.
				GC.KeepAlive (body);
				GC.KeepAlive (rawResponse);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='errorBody' and count(parameter)=0]"
		[global::Android.Runtime.Register ("errorBody", "()Lokhttp3/ResponseBody;", "")]
		public unsafe global::Square.OkHttp3.ResponseBody ErrorBody ()
		{
			const string __id = "errorBody.()Lokhttp3/ResponseBody;";
			// Wraps the returned reference as an OkHttp `ResponseBody`, releasing the local
			// reference.
			return global::Java.Lang.Object.GetObject<global::Square.OkHttp3.ResponseBody> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='headers' and count(parameter)=0]"
		[global::Android.Runtime.Register ("headers", "()Lokhttp3/Headers;", "")]
		public unsafe global::Square.OkHttp3.Headers Headers ()
		{
			const string __id = "headers.()Lokhttp3/Headers;";
			// Wraps the returned reference as an OkHttp `Headers` object.
			return global::Java.Lang.Object.GetObject<global::Square.OkHttp3.Headers> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='message' and count(parameter)=0]"
		[global::Android.Runtime.Register ("message", "()Ljava/lang/String;", "")]
		public unsafe string Message ()
		{
			const string __id = "message.()Ljava/lang/String;";
			// Copies the Java string into a .NET string and releases the local reference; a null
			// Java string gives null.
			return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='raw' and count(parameter)=0]"
		[global::Android.Runtime.Register ("raw", "()Lokhttp3/Response;", "")]
		public unsafe global::Square.OkHttp3.Response Raw ()
		{
			const string __id = "raw.()Lokhttp3/Response;";
			// Wraps the returned reference as an OkHttp `Response`.
			return global::Java.Lang.Object.GetObject<global::Square.OkHttp3.Response> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='success' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("success", "(Ljava/lang/Object;)Lcom/zenteza/warren/network/Response;", "")]
		[global::Java.Interop.JavaTypeParametersAttribute (new string [] {"T"})]
		public unsafe static global::Com.Zenteza.Warren.Network.Response Success (global::Java.Lang.Object body)
		{
			const string __id = "success.(Ljava/lang/Object;)Lcom/zenteza/warren/network/Response;";
			// `body` can be any Java object, so a new local reference is made for it, unlike
			// `Error`, which borrows the handle of its typed argument.
			var native_body = JNIEnv.ToLocalJniHandle (body);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_body);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The local reference made above belongs to this method, so it is deleted even
				// when the call throws.
				JNIEnv.DeleteLocalRef (native_body);
				GC.KeepAlive (body);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenteza.warren.network']/class[@name='Response']/method[@name='success' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='okhttp3.Response']]"
		[global::Android.Runtime.Register ("success", "(Ljava/lang/Object;Lokhttp3/Response;)Lcom/zenteza/warren/network/Response;", "")]
		[global::Java.Interop.JavaTypeParametersAttribute (new string [] {"T"})]
		public unsafe static global::Com.Zenteza.Warren.Network.Response Success (global::Java.Lang.Object body, global::Square.OkHttp3.Response rawResponse)
		{
			const string __id = "success.(Ljava/lang/Object;Lokhttp3/Response;)Lcom/zenteza/warren/network/Response;";
			// A fresh local reference for the generic body, which is deleted in the `finally`
			// block below.
			var native_body = JNIEnv.ToLocalJniHandle (body);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_body);
				// `rawResponse` borrows its existing handle, and null becomes a zero handle.
				__args [1] = new JniArgumentValue ((rawResponse == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rawResponse).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return Java.Lang.Object.GetObject<global::Com.Zenteza.Warren.Network.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only `native_body` is deleted here, because the handle passed for `rawResponse`
				// still belongs to its wrapper.
				JNIEnv.DeleteLocalRef (native_body);
				GC.KeepAlive (body);
				GC.KeepAlive (rawResponse);
			}
		}

	}
}
