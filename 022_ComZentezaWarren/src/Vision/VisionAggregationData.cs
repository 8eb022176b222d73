/*
 * Wraps a Java object that carries an id string, a view count and a last timestamp, and reads and
 * writes each of those Java fields directly through JNI rather than through Java getters. Every
 * accessor and both constructors go through the shared static _members table, which finds fields
 * and constructors by name plus JNI type signature, so each signature string has to match the Java
 * class exactly. The public constructor creates a new Java object and binds this managed peer to
 * it, while the protected one wraps a Java object that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Vision
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionAggregationData']"
    [global::Android.Runtime.Register("com/zenteza/warren/vision/VisionAggregationData", DoNotGenerateAcw=true)]
    public class VisionAggregationData : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionAggregationData']/field[@name='id']"
        [global::Android.Runtime.Register("id")]
        public string Id {
            get {
                // Field ids take the form name.signature, and the Ljava/lang/String; part tells
                // JNI that the field holds a String.
                const string __id = "id.Ljava/lang/String;";
            	// GetObjectValue returns a local reference, and TransferLocalRef hands ownership
            	// of it to GetString, which releases it after copying the text into a managed
            	// string.
            	return JNIEnv.GetString (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "id.Ljava/lang/String;";

                // The managed string becomes a new Java string held by a local reference, and this
                // setter owns that reference.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    // Deleting in finally releases the local reference even when SetValue throws,
                    // and the Java field keeps its own reference, so the stored value survives.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionAggregationData']/field[@name='lastTimeStamp']"
        [global::Android.Runtime.Register("lastTimeStamp")]
        public long LastTimeStamp {
            get {
                // J is the JNI signature for a 64-bit long, so the field maps onto a C# long with
                // no conversion.
                const string __id = "lastTimeStamp.J";
            	return _members.InstanceFields.GetInt64Value (__id, this);
            }
            set {
                const string __id = "lastTimeStamp.J";
            	_members.InstanceFields.SetValue (__id, this, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionAggregationData']/field[@name='viewCount']"
        [global::Android.Runtime.Register("viewCount")]
        public int ViewCount {
            get {
                const string __id = "viewCount.I";
            	return _members.InstanceFields.GetInt32Value (__id, this);
            }
            set {
                const string __id = "viewCount.I";
            	_members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// One table per class, keyed by the Java class name, caches the field and method lookups
        /// that every accessor here reuses.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/vision/VisionAggregationData", typeof (VisionAggregationData));

        internal static new IntPtr class_ref {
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

        /// <summary>
        /// Used when a Java object already exists, for example when the runtime needs a managed
        /// peer for a reference that came from Java; transfer says whether the handle is taken over
        /// or only borrowed.
        /// </summary>
        protected VisionAggregationData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionAggregationData']/constructor[@name='VisionAggregationData' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='long']]"
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;IJ)V", "")]
        public unsafe VisionAggregationData (string id, int viewCount, long lastTimeStamp) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means this peer is bound to a Java object, so the
            // constructor returns instead of creating a second one.
            if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
                return;

            IntPtr native_id = JNIEnv.NewString (id);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                // Argument order follows the signature (Ljava/lang/String;IJ)V: the string id,
                // then the int count, then the long timestamp. Swapping them would pass values of
                // the wrong JNI type.
                __args [0] = new JniArgumentValue (native_id);
                __args [1] = new JniArgumentValue (viewCount);
                __args [2] = new JniArgumentValue (lastTimeStamp);
                // Passing the runtime type rather than this class lets a managed subclass have its
                // own Java type created.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;IJ)V", this.GetType (), __args);
                // The new Java object's local reference is handed to this peer, which owns it from
                // here on.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // This call takes the same signature and argument array as the start call and has
                // to follow SetHandle, so the three steps must stay in this order.
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;IJ)V", this, __args);
            } finally {
                // The Java string was needed only for the constructor call, so its local reference
                // is freed once construction ends or fails.
                JNIEnv.DeleteLocalRef (native_id);
            }
        }
    }
}
