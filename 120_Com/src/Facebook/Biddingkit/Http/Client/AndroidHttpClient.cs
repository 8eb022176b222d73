/*
 * This class is auto-generated. Do not modify.
 */

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Facebook.Biddingkit.Http.Client {
	/// <java-name>com/facebook/biddingkit/http/client/AndroidHttpClient</java-name>
	[Register ("com/facebook/biddingkit/http/client/AndroidHttpClient", DoNotGenerateAcw=true)]
	public class AndroidHttpClient : global::Java.Lang.Object {
		/// <summary>Default constructor that simply forwards the constructor in the base class.</summary>
		[Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Constructors aren't virtual")]
		public unsafe AndroidHttpClient () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given IntPtr.Zero. A non-zero Handle at this point means a
			// Java instance is already bound to this peer, and creating a second one would leave
			// two Java objects for one managed object.
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference o;
			// StartCreateInstance is given the runtime type, not typeof(AndroidHttpClient), so a
			// managed subclass gets an instance of its own Java type. It returns a JNI local
			// reference to an object whose constructor has not yet run.
			o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is stored before the Java constructor runs. Any callback the constructor
			// makes into overridden managed methods can then find this peer. TransferLocalRef
			// hands the local reference to the peer, so it must not be deleted here.
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			// This runs the no-argument Java constructor "()V" on the object allocated above,
			// which completes the two-step creation.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// This constructor wraps an existing Java reference without creating a Java object. The
		/// transfer value tells the base class whether it now owns javaReference or must leave it
		/// to the caller.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Constructors aren't virtual")]
		protected AndroidHttpClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// UTF8 is a Java instance field of type String, read and written directly through JNI on
		/// every access, with nothing cached on the managed side.
		/// </summary>
		[Register ("UTF8")]
		protected string? Utf8 {
			get {
				// The id has the form "fieldName.JNItype". _members uses it to look up the field
				// id and cache it.
				const string __id = "UTF8.Ljava/lang/String;";

				// The field value comes back as a JNI local reference, or a null reference if the
				// Java field holds null.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// GetString builds a .NET string from the Java string. Because of TransferLocalRef
				// it also releases the local reference from the previous line, so nothing is left
				// to delete.
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "UTF8.Ljava/lang/String;";

				// A Java string is created as a local reference so it can be stored in the field.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// The field keeps its own reference to the Java string, so the local reference
					// is no longer needed after the store.
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// The delete sits in finally so the local reference is freed even if SetValue
					// throws. JNI local reference tables are bounded, and a setter called
					// repeatedly on one thread would otherwise exhaust them.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// This property reads and writes the Java int field connectionTimeout directly. Assigning
		/// it does not call the Java setConnectionTimeout method bound further down.
		/// </summary>
		[Register ("connectionTimeout")]
		protected int ConnectionTimeout {
			get {
				const string __id = "connectionTimeout.I";

				// An int field needs no reference handling; the value is copied straight out of
				// the Java object.
				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "connectionTimeout.I";

				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// This property reads and writes the Java int field readTimeout directly, separate from
		/// the Java setReadTimeout method that SetReadTimeout invokes.
		/// </summary>
		[Register ("readTimeout")]
		protected int ReadTimeout {
			get {
				const string __id = "readTimeout.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "readTimeout.I";

				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// This field caches the delegate that lets Java code call into a managed override of
		/// DoHttpMethod. It starts null and is filled on first use.
		/// </summary>
		static Delegate cb_doHttpMethod_Ljava_lang_String_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// The name of this method is the third argument of the Register attribute on DoHttpMethod.
		/// When a managed subclass is registered with Java, the runtime finds this method by that
		/// name and binds the returned delegate as the native implementation of doHttpMethod.
		/// </summary>
		static Delegate GetDoHttpMethod_Ljava_lang_String_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_arrayBHandler ()
		{
			// The delegate is created only once per type. JNINativeWrapper wraps n_DoHttpMethod so
			// that managed exceptions are dealt with before control returns to Java.
			if (cb_doHttpMethod_Ljava_lang_String_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_arrayB == null)
				cb_doHttpMethod_Ljava_lang_String_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_L) n_DoHttpMethod_Ljava_lang_String_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_arrayB);
			return cb_doHttpMethod_Ljava_lang_String_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_arrayB;
		}

		/// <summary>
		/// Java calls this entry point when doHttpMethod runs on an object whose managed type
		/// overrides DoHttpMethod. It turns each raw JNI argument into a managed value, calls the
		/// virtual method, and turns the result back into a JNI handle.
		/// </summary>
		static IntPtr n_DoHttpMethod_Ljava_lang_String_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			// The peer for the Java object is looked up with DoNotTransfer because the local
			// references passed in belong to the Java caller's frame. The null-forgiving operator
			// assumes a registered peer always exists for this callback.
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// p1 may be null when Java passes null. Otherwise it is the managed wrapper for the
			// Java HttpMethod object.
			global::Com.Facebook.Biddingkit.Http.Client.HttpMethod? p1 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpMethod> (native_p1, JniHandleOwnership.DoNotTransfer);
			string? p2 = Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// GetArray produces a managed byte array from the Java byte[]. The override works on
			// that managed array rather than on Java memory.
			byte[]? p3 = (byte[]?) Android.Runtime.JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// ToLocalJniHandle gives Java a new local reference to the managed result, which the
			// JNI caller owns once this method returns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.DoHttpMethod (p0, p1, p2, p3));
			// The managed array is written back into the Java array after the call. Any bytes the
			// override changed then become visible to the Java caller. The write-back only happens
			// when Java passed a non-null array.
			if (p3 != null)
				JNIEnv.CopyArray (p3, native_p3);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The Register attribute ties this method to the Java name doHttpMethod, its JNI signature
		/// (String, HttpMethod, String, byte[]) returning HttpResponse, and the connector method
		/// above that routes Java calls to managed overrides.
		/// </summary>
		[Register ("doHttpMethod", "(Ljava/lang/String;Lcom/facebook/biddingkit/http/client/HttpMethod;Ljava/lang/String;[B)Lcom/facebook/biddingkit/http/client/HttpResponse;", "GetDoHttpMethod_Ljava_lang_String_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_arrayBHandler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Interface and base virtual methods share signature")]
		protected virtual unsafe global::Com.Facebook.Biddingkit.Http.Client.HttpResponse? DoHttpMethod (string? p0, global::Com.Facebook.Biddingkit.Http.Client.HttpMethod? p1, string? p2, byte[]? p3)
		{
			// Strings and arrays have no Java peer of their own, so each is converted into a new
			// local reference before the call and released in finally. p1 already wraps a Java
			// object and is passed by its handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// The managed byte array becomes a new Java byte array. p3 is synchronised with it
			// again in finally.
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			try {
				// The argument block lives on the stack and holds exactly the four JNI arguments,
				// in signature order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// InvokeVirtualObjectMethod looks up the method id from the "name.signature"
				// string and caches it. When this object is a managed subclass, the call is made
				// non-virtually to the Java implementation of this class. A managed override that
				// calls base.DoHttpMethod therefore reaches Java instead of recursing into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("doHttpMethod.(Ljava/lang/String;Lcom/facebook/biddingkit/http/client/HttpMethod;Ljava/lang/String;[B)Lcom/facebook/biddingkit/http/client/HttpResponse;", this, __args);
				// The returned local reference is handed to GetObject with TransferLocalRef. The
				// wrapper takes ownership of the reference, or releases it if a peer for that Java
				// object already exists.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the local references in finally frees them even when the Java method
				// throws. Without this, repeated calls on one thread could fill the bounded JNI
				// local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				if (p3 != null) {
					// The Java array may have been changed by doHttpMethod, so its contents are
					// copied back into p3 before the local reference is dropped. The native array
					// must not be deleted before this copy.
					JNIEnv.CopyArray (native_p3, p3);
					JNIEnv.DeleteLocalRef (native_p3);
				}
				// p1 and p3 reached Java only as raw handles. KeepAlive stops the garbage
				// collector from collecting or finalizing them while the JNI call is still using
				// them.
				GC.KeepAlive (p1);
				GC.KeepAlive (p3);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to execute on objects whose managed type
		/// overrides Execute.
		/// </summary>
		static Delegate cb_execute_Lcom_facebook_biddingkit_http_client_HttpRequest_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime reaches this method through the name given in the Register attribute on
		/// Execute.
		/// </summary>
		static Delegate GetExecute_Lcom_facebook_biddingkit_http_client_HttpRequest_Handler ()
		{
			if (cb_execute_Lcom_facebook_biddingkit_http_client_HttpRequest_ == null)
				cb_execute_Lcom_facebook_biddingkit_http_client_HttpRequest_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Execute_Lcom_facebook_biddingkit_http_client_HttpRequest_);
			return cb_execute_Lcom_facebook_biddingkit_http_client_HttpRequest_;
		}

		/// <summary>
		/// This entry point wraps the Java HttpRequest argument as its managed peer, calls the
		/// managed Execute, and returns a new local reference to the response.
		/// </summary>
		static IntPtr n_Execute_Lcom_facebook_biddingkit_http_client_HttpRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Facebook.Biddingkit.Http.Client.HttpRequest? p0 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpRequest> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Execute (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// execute takes an HttpRequest and returns an HttpResponse. The single argument is a Java
		/// object already, so no local references are created and only KeepAlive is needed in
		/// finally.
		/// </summary>
		[Register ("execute", "(Lcom/facebook/biddingkit/http/client/HttpRequest;)Lcom/facebook/biddingkit/http/client/HttpResponse;", "GetExecute_Lcom_facebook_biddingkit_http_client_HttpRequest_Handler")]
		public virtual unsafe global::Com.Facebook.Biddingkit.Http.Client.HttpResponse? Execute (global::Com.Facebook.Biddingkit.Http.Client.HttpRequest? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// This call dispatches the same way as in DoHttpMethod. A managed override that
				// calls base.Execute reaches the Java implementation and does not loop back into
				// itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("execute.(Lcom/facebook/biddingkit/http/client/HttpRequest;)Lcom/facebook/biddingkit/http/client/HttpResponse;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// p0 is passed only by handle, so it is kept reachable until the Java call has
				// returned.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to get(String, Map) on managed subclasses.
		/// </summary>
		static Delegate cb_get_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given in the Register attribute on Get.
		/// </summary>
		static Delegate GetGet_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_get_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_get_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Get_Ljava_lang_String_Ljava_util_Map_);
			return cb_get_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// This entry point turns the Java String and Map arguments into a .NET string and an
		/// IDictionary, then calls the managed Get.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle wraps the Java Map as an IDictionary<string, string>. DoNotTransfer
			// leaves the caller's local reference in the caller's ownership.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Get (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// get takes a String and a java.util.Map and returns an HttpResponse. On the managed side
		/// the map appears as IDictionary&lt;string, string&gt;.
		/// </summary>
		[Register ("get", "(Ljava/lang/String;Ljava/util/Map;)Lcom/facebook/biddingkit/http/client/HttpResponse;", "GetGet_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::Com.Facebook.Biddingkit.Http.Client.HttpResponse? Get (string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// JavaDictionary.ToLocalJniHandle produces a local reference to a Java Map for p1. The
			// reference is released in finally like the string.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/String;Ljava/util/Map;)Lcom/facebook/biddingkit/http/client/HttpResponse;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Both local references are freed whether or not the Java call throws.
				JNIEnv.DeleteLocalRef (native_p1);
				// p1 is kept reachable until the call ends, because a Java-backed dictionary must
				// not be finalized while its handle is in use.
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to getNextTimeout(int) on managed
		/// subclasses.
		/// </summary>
		static Delegate cb_getNextTimeout_I;
#pragma warning disable 0169
		/// <summary>
		/// The runtime looks up this method through the handler name in the Register attribute on
		/// GetNextTimeout.
		/// </summary>
		static Delegate GetGetNextTimeout_IHandler ()
		{
			if (cb_getNextTimeout_I == null)
				cb_getNextTimeout_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetNextTimeout_I);
			return cb_getNextTimeout_I;
		}

		/// <summary>
		/// The int argument and result cross JNI as plain values, so only the peer for the Java
		/// object needs resolving here.
		/// </summary>
		static int n_GetNextTimeout_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.GetNextTimeout (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// getNextTimeout maps one int to another. What the result means is decided by the Java
		/// implementation.
		/// </summary>
		[Register ("getNextTimeout", "(I)I", "GetGetNextTimeout_IHandler")]
		protected virtual unsafe int GetNextTimeout (int p0)
		{
			// Primitive arguments hold no references, so there is nothing to delete and no
			// try/finally around the call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getNextTimeout.(I)I", this, __args);
		}

		/// <summary>
		/// This field caches the delegate for Java calls to isRecoverable on managed subclasses.
		/// </summary>
		static Delegate cb_isRecoverable_Lcom_facebook_biddingkit_http_client_HttpRequestException_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime reaches this method through the handler name in the Register attribute on
		/// IsRecoverable.
		/// </summary>
		static Delegate GetIsRecoverable_Lcom_facebook_biddingkit_http_client_HttpRequestException_Handler ()
		{
			if (cb_isRecoverable_Lcom_facebook_biddingkit_http_client_HttpRequestException_ == null)
				cb_isRecoverable_Lcom_facebook_biddingkit_http_client_HttpRequestException_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsRecoverable_Lcom_facebook_biddingkit_http_client_HttpRequestException_);
			return cb_isRecoverable_Lcom_facebook_biddingkit_http_client_HttpRequestException_;
		}

		/// <summary>
		/// The Java exception argument is wrapped as a managed HttpRequestException peer before the
		/// override is called. The boolean result is passed back to Java unchanged.
		/// </summary>
		static bool n_IsRecoverable_Lcom_facebook_biddingkit_http_client_HttpRequestException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Facebook.Biddingkit.Http.Client.HttpRequestException? p0 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpRequestException> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsRecoverable (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// isRecoverable receives an HttpRequestException and returns a JNI boolean. Which
		/// exceptions count as recoverable is decided by the Java implementation or by a managed
		/// override.
		/// </summary>
		[Register ("isRecoverable", "(Lcom/facebook/biddingkit/http/client/HttpRequestException;)Z", "GetIsRecoverable_Lcom_facebook_biddingkit_http_client_HttpRequestException_Handler")]
		public virtual unsafe bool IsRecoverable (global::Com.Facebook.Biddingkit.Http.Client.HttpRequestException? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isRecoverable.(Lcom/facebook/biddingkit/http/client/HttpRequestException;)Z", this, __args);
			} finally {
				// The exception wrapper is kept reachable for the whole Java call because only its
				// handle is passed.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to isTimeoutException(Throwable, long) on
		/// managed subclasses.
		/// </summary>
		static Delegate cb_isTimeoutException_Ljava_lang_Throwable_J;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on
		/// IsTimeoutException.
		/// </summary>
		static Delegate GetIsTimeoutException_Ljava_lang_Throwable_JHandler ()
		{
			if (cb_isTimeoutException_Ljava_lang_Throwable_J == null)
				cb_isTimeoutException_Ljava_lang_Throwable_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_Z) n_IsTimeoutException_Ljava_lang_Throwable_J);
			return cb_isTimeoutException_Ljava_lang_Throwable_J;
		}

		/// <summary>
		/// The Throwable is wrapped as a Java.Lang.Throwable peer. The long argument arrives as a
		/// plain 64-bit value.
		/// </summary>
		static bool n_IsTimeoutException_Ljava_lang_Throwable_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Throwable? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsTimeoutException (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// isTimeoutException takes a Throwable and a long ("J" in the signature) and returns a
		/// boolean.
		/// </summary>
		[Register ("isTimeoutException", "(Ljava/lang/Throwable;J)Z", "GetIsTimeoutException_Ljava_lang_Throwable_JHandler")]
		protected virtual unsafe bool IsTimeoutException (global::Java.Lang.Throwable? p0, long p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// The long is stored in the argument block by value, so only p0 needs KeepAlive
				// below.
				__args [1] = new JniArgumentValue (p1);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isTimeoutException.(Ljava/lang/Throwable;J)Z", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to openConnection(String) on managed
		/// subclasses.
		/// </summary>
		static Delegate cb_openConnection_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on
		/// OpenConnection.
		/// </summary>
		static Delegate GetOpenConnection_Ljava_lang_String_Handler ()
		{
			if (cb_openConnection_Ljava_lang_String_ == null)
				cb_openConnection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_OpenConnection_Ljava_lang_String_);
			return cb_openConnection_Ljava_lang_String_;
		}

		/// <summary>
		/// This entry point converts the Java string argument and returns a new local reference to
		/// whatever HttpURLConnection the managed override gives back.
		/// </summary>
		static IntPtr n_OpenConnection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OpenConnection (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// openConnection turns a String into a java.net.HttpURLConnection. The result comes back
		/// wrapped as Java.Net.HttpURLConnection, or null if Java returns null.
		/// </summary>
		[Register ("openConnection", "(Ljava/lang/String;)Ljava/net/HttpURLConnection;", "GetOpenConnection_Ljava_lang_String_Handler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Interface and base virtual methods share signature")]
		protected virtual unsafe global::Java.Net.HttpURLConnection? OpenConnection (string? p0)
		{
			// The string argument becomes a local reference that finally releases after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("openConnection.(Ljava/lang/String;)Ljava/net/HttpURLConnection;", this, __args);
				// The connection wrapper takes ownership of the returned local reference through
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to post(String, String, byte[]) on managed
		/// subclasses.
		/// </summary>
		static Delegate cb_post_Ljava_lang_String_Ljava_lang_String_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on Post.
		/// </summary>
		static Delegate GetPost_Ljava_lang_String_Ljava_lang_String_arrayBHandler ()
		{
			if (cb_post_Ljava_lang_String_Ljava_lang_String_arrayB == null)
				cb_post_Ljava_lang_String_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_Post_Ljava_lang_String_Ljava_lang_String_arrayB);
			return cb_post_Ljava_lang_String_Ljava_lang_String_arrayB;
		}

		/// <summary>
		/// This entry point copies the Java byte array into a managed array for the override and
		/// copies it back afterwards, the same way as n_DoHttpMethod.
		/// </summary>
		static IntPtr n_Post_Ljava_lang_String_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			byte[]? p2 = (byte[]?) Android.Runtime.JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Post (p0, p1, p2));
			// The copy back only runs when Java passed a non-null array. Changes the override
			// makes to p2 then reach the Java caller.
			if (p2 != null)
				JNIEnv.CopyArray (p2, native_p2);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// post takes two Strings and a byte array and returns an HttpResponse. Each argument needs
		/// a new local reference, and all are released in finally.
		/// </summary>
		[Register ("post", "(Ljava/lang/String;Ljava/lang/String;[B)Lcom/facebook/biddingkit/http/client/HttpResponse;", "GetPost_Ljava_lang_String_Ljava_lang_String_arrayBHandler")]
		public virtual unsafe global::Com.Facebook.Biddingkit.Http.Client.HttpResponse? Post (string? p0, string? p1, byte[]? p2)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The managed byte array becomes a Java array for the call and is copied back into p2
			// afterwards.
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("post.(Ljava/lang/String;Ljava/lang/String;[B)Lcom/facebook/biddingkit/http/client/HttpResponse;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				if (p2 != null) {
					// Java may have written to the array, so its contents are copied into p2
					// before the local reference is deleted. The two steps must stay in this
					// order.
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
				// The managed array stays reachable until the copy back has finished.
				GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to prepareConnection on managed
		/// subclasses.
		/// </summary>
		static Delegate cb_prepareConnection_Ljava_net_HttpURLConnection_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on
		/// PrepareConnection.
		/// </summary>
		static Delegate GetPrepareConnection_Ljava_net_HttpURLConnection_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_Handler ()
		{
			if (cb_prepareConnection_Ljava_net_HttpURLConnection_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_ == null)
				cb_prepareConnection_Ljava_net_HttpURLConnection_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_PrepareConnection_Ljava_net_HttpURLConnection_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_);
			return cb_prepareConnection_Ljava_net_HttpURLConnection_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_;
		}

		/// <summary>
		/// This entry point wraps the connection and method objects, converts the string, and calls
		/// the managed override. It returns nothing, so no handle goes back to Java.
		/// </summary>
		static void n_PrepareConnection_Ljava_net_HttpURLConnection_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Net.HttpURLConnection? p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Facebook.Biddingkit.Http.Client.HttpMethod? p1 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpMethod> (native_p1, JniHandleOwnership.DoNotTransfer);
			string? p2 = Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.PrepareConnection (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// prepareConnection takes an HttpURLConnection, an HttpMethod and a String and returns
		/// void. Any effect shows up only in Java state.
		/// </summary>
		[Register ("prepareConnection", "(Ljava/net/HttpURLConnection;Lcom/facebook/biddingkit/http/client/HttpMethod;Ljava/lang/String;)V", "GetPrepareConnection_Ljava_net_HttpURLConnection_Lcom_facebook_biddingkit_http_client_HttpMethod_Ljava_lang_String_Handler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Interface and base virtual methods share signature")]
		protected virtual unsafe void PrepareConnection (global::Java.Net.HttpURLConnection? p0, global::Com.Facebook.Biddingkit.Http.Client.HttpMethod? p1, string? p2)
		{
			// Only the string needs a new local reference. p0 and p1 are Java objects already and
			// are passed by their handles.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("prepareConnection.(Ljava/net/HttpURLConnection;Lcom/facebook/biddingkit/http/client/HttpMethod;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
				// Both object arguments are kept reachable until the Java call returns, because
				// only their raw handles went into the argument block.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to readErrorStream on managed subclasses.
		/// </summary>
		static Delegate cb_readErrorStream_Ljava_net_HttpURLConnection_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on
		/// ReadErrorStream.
		/// </summary>
		static Delegate GetReadErrorStream_Ljava_net_HttpURLConnection_Handler ()
		{
			if (cb_readErrorStream_Ljava_net_HttpURLConnection_ == null)
				cb_readErrorStream_Ljava_net_HttpURLConnection_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ReadErrorStream_Ljava_net_HttpURLConnection_);
			return cb_readErrorStream_Ljava_net_HttpURLConnection_;
		}

		/// <summary>
		/// This entry point wraps the Java connection, calls the managed ReadErrorStream, and
		/// returns a new local reference to the response.
		/// </summary>
		static IntPtr n_ReadErrorStream_Ljava_net_HttpURLConnection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Net.HttpURLConnection? p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ReadErrorStream (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// readErrorStream builds an HttpResponse from an HttpURLConnection. It has the same shape
		/// as readInputStream but is bound to a different Java method.
		/// </summary>
		[Register ("readErrorStream", "(Ljava/net/HttpURLConnection;)Lcom/facebook/biddingkit/http/client/HttpResponse;", "GetReadErrorStream_Ljava_net_HttpURLConnection_Handler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Interface and base virtual methods share signature")]
		protected virtual unsafe global::Com.Facebook.Biddingkit.Http.Client.HttpResponse? ReadErrorStream (global::Java.Net.HttpURLConnection? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("readErrorStream.(Ljava/net/HttpURLConnection;)Lcom/facebook/biddingkit/http/client/HttpResponse;", this, __args);
				// The response wrapper takes ownership of the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to readInputStream on managed subclasses.
		/// </summary>
		static Delegate cb_readInputStream_Ljava_net_HttpURLConnection_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on
		/// ReadInputStream.
		/// </summary>
		static Delegate GetReadInputStream_Ljava_net_HttpURLConnection_Handler ()
		{
			if (cb_readInputStream_Ljava_net_HttpURLConnection_ == null)
				cb_readInputStream_Ljava_net_HttpURLConnection_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ReadInputStream_Ljava_net_HttpURLConnection_);
			return cb_readInputStream_Ljava_net_HttpURLConnection_;
		}

		/// <summary>
		/// This entry point wraps the Java connection, calls the managed ReadInputStream, and
		/// returns a new local reference to the response.
		/// </summary>
		static IntPtr n_ReadInputStream_Ljava_net_HttpURLConnection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Net.HttpURLConnection? p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ReadInputStream (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// readInputStream builds an HttpResponse from an HttpURLConnection. The connection is
		/// passed by handle and kept alive for the call.
		/// </summary>
		[Register ("readInputStream", "(Ljava/net/HttpURLConnection;)Lcom/facebook/biddingkit/http/client/HttpResponse;", "GetReadInputStream_Ljava_net_HttpURLConnection_Handler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Interface and base virtual methods share signature")]
		protected virtual unsafe global::Com.Facebook.Biddingkit.Http.Client.HttpResponse? ReadInputStream (global::Java.Net.HttpURLConnection? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("readInputStream.(Ljava/net/HttpURLConnection;)Lcom/facebook/biddingkit/http/client/HttpResponse;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to setConnectionTimeout on managed
		/// subclasses.
		/// </summary>
		static Delegate cb_setConnectionTimeout_I;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on
		/// SetConnectionTimeout.
		/// </summary>
		static Delegate GetSetConnectionTimeout_IHandler ()
		{
			if (cb_setConnectionTimeout_I == null)
				cb_setConnectionTimeout_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetConnectionTimeout_I);
			return cb_setConnectionTimeout_I;
		}

		/// <summary>
		/// The int argument is passed to the managed override unchanged.
		/// </summary>
		static void n_SetConnectionTimeout_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetConnectionTimeout (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// This invokes the Java method setConnectionTimeout. The ConnectionTimeout property, by
		/// contrast, writes the field without going through this method.
		/// </summary>
		[Register ("setConnectionTimeout", "(I)V", "GetSetConnectionTimeout_IHandler")]
		public virtual unsafe void SetConnectionTimeout (int p0)
		{
			// A single int argument needs no reference cleanup, so there is no try/finally.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setConnectionTimeout.(I)V", this, __args);
		}

		/// <summary>
		/// This field caches the delegate for Java calls to setPinnedCertificates on managed
		/// subclasses.
		/// </summary>
		static Delegate cb_setPinnedCertificates_Ljava_util_Set_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on
		/// SetPinnedCertificates.
		/// </summary>
		static Delegate GetSetPinnedCertificates_Ljava_util_Set_Handler ()
		{
			if (cb_setPinnedCertificates_Ljava_util_Set_ == null)
				cb_setPinnedCertificates_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPinnedCertificates_Ljava_util_Set_);
			return cb_setPinnedCertificates_Ljava_util_Set_;
		}

		/// <summary>
		/// This entry point wraps the Java Set of strings as an ICollection&lt;string&gt; before
		/// calling the managed override.
		/// </summary>
		static void n_SetPinnedCertificates_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// FromJniHandle uses DoNotTransfer, so the Java caller keeps ownership of its local
			// reference.
			global::System.Collections.Generic.ICollection<string>? p0 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPinnedCertificates (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// setPinnedCertificates receives a java.util.Set of strings. On the managed side it is
		/// typed as ICollection&lt;string&gt;.
		/// </summary>
		[Register ("setPinnedCertificates", "(Ljava/util/Set;)V", "GetSetPinnedCertificates_Ljava_util_Set_Handler")]
		public virtual unsafe void SetPinnedCertificates (global::System.Collections.Generic.ICollection<string>? p0)
		{
			// JavaSet<string>.ToLocalJniHandle produces a local reference to a Java Set for p0.
			// The reference is deleted in finally.
			IntPtr native_p0 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setPinnedCertificates.(Ljava/util/Set;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// p0 is kept reachable so a Java-backed collection is not finalized while its
				// handle is in use.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to setPinnedPublicKeys on managed
		/// subclasses.
		/// </summary>
		static Delegate cb_setPinnedPublicKeys_Ljava_util_Set_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on
		/// SetPinnedPublicKeys.
		/// </summary>
		static Delegate GetSetPinnedPublicKeys_Ljava_util_Set_Handler ()
		{
			if (cb_setPinnedPublicKeys_Ljava_util_Set_ == null)
				cb_setPinnedPublicKeys_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPinnedPublicKeys_Ljava_util_Set_);
			return cb_setPinnedPublicKeys_Ljava_util_Set_;
		}

		/// <summary>
		/// This entry point wraps the Java Set argument as an ICollection&lt;string&gt; and calls
		/// the managed override, like n_SetPinnedCertificates.
		/// </summary>
		static void n_SetPinnedPublicKeys_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.ICollection<string>? p0 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPinnedPublicKeys (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// setPinnedPublicKeys has the same signature and marshalling as setPinnedCertificates but
		/// is bound to a different Java method.
		/// </summary>
		[Register ("setPinnedPublicKeys", "(Ljava/util/Set;)V", "GetSetPinnedPublicKeys_Ljava_util_Set_Handler")]
		public virtual unsafe void SetPinnedPublicKeys (global::System.Collections.Generic.ICollection<string>? p0)
		{
			// The collection becomes a Java Set local reference, which is deleted once the call is
			// done.
			IntPtr native_p0 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setPinnedPublicKeys.(Ljava/util/Set;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to setReadTimeout on managed subclasses.
		/// </summary>
		static Delegate cb_setReadTimeout_I;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on
		/// SetReadTimeout.
		/// </summary>
		static Delegate GetSetReadTimeout_IHandler ()
		{
			if (cb_setReadTimeout_I == null)
				cb_setReadTimeout_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetReadTimeout_I);
			return cb_setReadTimeout_I;
		}

		/// <summary>
		/// The int argument is passed to the managed override unchanged.
		/// </summary>
		static void n_SetReadTimeout_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetReadTimeout (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// This invokes the Java method setReadTimeout. Assigning ReadTimeout writes the field
		/// directly instead.
		/// </summary>
		[Register ("setReadTimeout", "(I)V", "GetSetReadTimeout_IHandler")]
		public virtual unsafe void SetReadTimeout (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setReadTimeout.(I)V", this, __args);
		}

		/// <summary>
		/// This field caches the delegate for Java calls to tryMany on managed subclasses.
		/// </summary>
		static Delegate cb_tryMany_Lcom_facebook_biddingkit_http_client_HttpRequest_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on TryMany.
		/// </summary>
		static Delegate GetTryMany_Lcom_facebook_biddingkit_http_client_HttpRequest_Handler ()
		{
			if (cb_tryMany_Lcom_facebook_biddingkit_http_client_HttpRequest_ == null)
				cb_tryMany_Lcom_facebook_biddingkit_http_client_HttpRequest_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_TryMany_Lcom_facebook_biddingkit_http_client_HttpRequest_);
			return cb_tryMany_Lcom_facebook_biddingkit_http_client_HttpRequest_;
		}

		/// <summary>
		/// This entry point wraps the Java HttpRequest, calls the managed TryMany, and returns a
		/// new local reference to the response.
		/// </summary>
		static IntPtr n_TryMany_Lcom_facebook_biddingkit_http_client_HttpRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Facebook.Biddingkit.Http.Client.HttpRequest? p0 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpRequest> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.TryMany (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// tryMany takes the same HttpRequest-to-HttpResponse shape as execute but is bound to a
		/// separate Java method. A subclass can override either one independently.
		/// </summary>
		[Register ("tryMany", "(Lcom/facebook/biddingkit/http/client/HttpRequest;)Lcom/facebook/biddingkit/http/client/HttpResponse;", "GetTryMany_Lcom_facebook_biddingkit_http_client_HttpRequest_Handler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Interface and base virtual methods share signature")]
		public virtual unsafe global::Com.Facebook.Biddingkit.Http.Client.HttpResponse? TryMany (global::Com.Facebook.Biddingkit.Http.Client.HttpRequest? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Dispatch follows the same non-virtual rule for managed subclasses as in Execute.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("tryMany.(Lcom/facebook/biddingkit/http/client/HttpRequest;)Lcom/facebook/biddingkit/http/client/HttpResponse;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.HttpResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This field caches the delegate for Java calls to writeOutputStream on managed
		/// subclasses.
		/// </summary>
		static Delegate cb_writeOutputStream_Ljava_net_HttpURLConnection_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the handler name in the Register attribute on
		/// WriteOutputStream.
		/// </summary>
		static Delegate GetWriteOutputStream_Ljava_net_HttpURLConnection_arrayBHandler ()
		{
			if (cb_writeOutputStream_Ljava_net_HttpURLConnection_arrayB == null)
				cb_writeOutputStream_Ljava_net_HttpURLConnection_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_WriteOutputStream_Ljava_net_HttpURLConnection_arrayB);
			return cb_writeOutputStream_Ljava_net_HttpURLConnection_arrayB;
		}

		/// <summary>
		/// This entry point copies the Java byte array into a managed one for the override and
		/// writes it back before returning the int result.
		/// </summary>
		static int n_WriteOutputStream_Ljava_net_HttpURLConnection_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Http.Client.AndroidHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Net.HttpURLConnection? p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			byte[]? p1 = (byte[]?) Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.WriteOutputStream (p0, p1);
			// The write-back happens after the override returns and only for a non-null array. The
			// Java caller then sees any bytes the override changed.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// writeOutputStream takes an HttpURLConnection and a byte array and returns an int, whose
		/// meaning the Java implementation defines.
		/// </summary>
		[Register ("writeOutputStream", "(Ljava/net/HttpURLConnection;[B)I", "GetWriteOutputStream_Ljava_net_HttpURLConnection_arrayBHandler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Interface and base virtual methods share signature")]
		protected virtual unsafe int WriteOutputStream (global::Java.Net.HttpURLConnection? p0, byte[]? p1)
		{
			// Only the byte array needs a new local reference; the connection is passed by its
			// handle.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				return _members.InstanceMethods.InvokeVirtualInt32Method ("writeOutputStream.(Ljava/net/HttpURLConnection;[B)I", this, __args);
			} finally {
				// When p1 was non-null, the Java array's contents are copied back before its local
				// reference is released, so writes made on the Java side appear in p1.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// Both arguments stay reachable until the JNI call and the copy back have
				// finished.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Every field and method lookup above goes through this object, keyed by the Java class
		/// name. It resolves member ids from the "name.signature" strings and caches them for the
		/// lifetime of the type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/http/client/AndroidHttpClient", typeof (AndroidHttpClient));
		/// <summary>
		/// The new modifier hides the base class_ref so JNI code that uses AndroidHttpClient gets
		/// this class's handle rather than java.lang.Object's.
		/// </summary>
		internal static new IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Interface and base virtual methods share signature")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get => _members;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Interface and base virtual methods share signature")]
		protected override IntPtr ThresholdClass {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "Interface and base virtual methods share signature")]
		protected override global::System.Type ThresholdType {
			get => _members.ManagedPeerType;
		}
	}
}
