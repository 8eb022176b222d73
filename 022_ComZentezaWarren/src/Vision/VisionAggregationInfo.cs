/*
 * Wraps a Java object that pairs a total count with a last creative string, and exposes the two
 * Java fields as properties that read and write them through JNI. The static _members table finds
 * both fields and the two-argument constructor from their JNI signatures. The constructors bind
 * this managed peer either to a newly created Java object or to one passed in from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Vision
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionAggregationInfo']"
    [global::Android.Runtime.Register("com/zenteza/warren/vision/VisionAggregationInfo", DoNotGenerateAcw=true)]
    public class VisionAggregationInfo : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionAggregationInfo']/field[@name='lastCreative']"
        [global::Android.Runtime.Register("lastCreative")]
        public string LastCreative {
            get {
                // The field id pairs the Java field name with its String signature, and a mismatch
                // makes the field lookup fail.
                const string __id = "lastCreative.Ljava/lang/String;";
            	// TransferLocalRef gives the local reference to GetString, which frees it after
            	// building the managed string.
            	return JNIEnv.GetString (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "lastCreative.Ljava/lang/String;";

                // This setter owns the local reference to the new Java string until the finally
                // block below releases it.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    // The reference is released on both the success and the failure path, and the
                    // Java field holds its own reference to the string.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionAggregationInfo']/field[@name='totalCount']"
        [global::Android.Runtime.Register("totalCount")]
        public int TotalCount {
            get {
                const string __id = "totalCount.I";
            	return _members.InstanceFields.GetInt32Value (__id, this);
            }
            set {
                const string __id = "totalCount.I";
            	_members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// This is the shared lookup table for the Java class, and every accessor and constructor
        /// here resolves its members through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/vision/VisionAggregationInfo", typeof (VisionAggregationInfo));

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
        /// Wraps an existing Java object instead of creating one, and transfer decides whether the
        /// handle is adopted.
        /// </summary>
        protected VisionAggregationInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.vision']/class[@name='VisionAggregationInfo']/constructor[@name='VisionAggregationInfo' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.Register (".ctor", "(ILjava/lang/String;)V", "")]
        public unsafe VisionAggregationInfo (int totalCount, string lastCreative) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when a Java object is already attached, so no second instance is
            // created.
            if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
                return;

            IntPtr native_lastCreative = JNIEnv.NewString (lastCreative);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // Unlike VisionAggregationData, the int comes first here, as the signature
                // (ILjava/lang/String;)V requires: totalCount, then the Java string.
                __args [0] = new JniArgumentValue (totalCount);
                __args [1] = new JniArgumentValue (native_lastCreative);
                var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/String;)V", this.GetType (), __args);
                // This peer takes over the new object's local reference between the start and
                // finish calls, and those calls must run in that order with the same signature and
                // arguments.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/String;)V", this, __args);
            } finally {
                // Frees the temporary Java string after construction, including when construction
                // throws.
                JNIEnv.DeleteLocalRef (native_lastCreative);
            }
        }
    }
}
