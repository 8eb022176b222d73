/*
 * Binds the Java Auction class and its nested Builder so C# code can assemble an auction, start it
 * and report a winning entry. A Builder, created through its Java constructor, takes bidders
 * through AddBidder, which returns a builder for chaining, and Build returns the Auction.
 * StartRemoteAuction passes a string, a waterfall and a listener whose OnAuctionCompleted receives
 * a waterfall. Each method pairs a static n_ callback and a cached delegate getter, used when Java
 * reaches a managed override, with the marshalling delegate types declared at the end.
 */
using System;
using System.Text;
using Java.Interop;
using Android.Runtime;

namespace Com.Facebook.Biddingkit.Auction {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.auction']/class[@name='Auction']"
	[global::Android.Runtime.Register ("com/facebook/biddingkit/auction/Auction", DoNotGenerateAcw=true)]
	public class Auction : global::Java.Lang.Object {
		/// <summary>
		/// Caches the JNI class and method lookups for the Java Auction class; the Invoke calls
		/// below find methods by their combined name-and-signature strings through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/auction/Auction", typeof (Auction));

		/// <summary>
		/// Exposes the Java class handle kept by _members to other code in this assembly; nothing
		/// is stored in this property itself.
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
		/// ThresholdClass and ThresholdType mark where this binding's Java class ends; when the
		/// instance is a managed subclass, the invocation helpers can make a non-virtual Java call
		/// so a managed override calling the base does not loop back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes over the given reference or leaves it to the caller.
		/// </summary>
		protected Auction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_notifyDisplayWinner_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_;
#pragma warning disable 0169
		static Delegate GetNotifyDisplayWinner_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Handler ()
		{
			// Builds the marshalling delegate on first request and caches it; the Register
			// attribute on NotifyDisplayWinner names this getter so the runtime can register the
			// native callback.
			if (cb_notifyDisplayWinner_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_ == null)
				cb_notifyDisplayWinner_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_NotifyDisplayWinner_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_);
			return cb_notifyDisplayWinner_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_;
		}

		/// <summary>
		/// Entry point used when Java calls notifyDisplayWinner on a managed subclass: both raw
		/// handles are mapped to managed objects without taking ownership of the references, then
		/// the virtual call runs the override.
		/// </summary>
		static void n_NotifyDisplayWinner_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Facebook.Biddingkit.Auction.Auction __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Auction.Auction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry? p0 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.NotifyDisplayWinner (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.auction']/class[@name='Auction']/method[@name='notifyDisplayWinner' and count(parameter)=1 and parameter[1][@type='com.facebook.biddingkit.waterfall.WaterfallEntry']]"
		[Register ("notifyDisplayWinner", "(Lcom/facebook/biddingkit/waterfall/WaterfallEntry;)V", "GetNotifyDisplayWinner_Lcom_facebook_biddingkit_waterfall_WaterfallEntry_Handler")]
		public virtual unsafe void NotifyDisplayWinner (global::Com.Facebook.Biddingkit.Waterfall.IWaterfallEntry? p0)
		{
			// KeepAlive holds p0 until the Java call returns; without it the wrapper could be
			// collected and its handle released while Java is still using it.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null entry is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("notifyDisplayWinner.(Lcom/facebook/biddingkit/waterfall/WaterfallEntry;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_startRemoteAuction_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_Waterfall_Lcom_facebook_biddingkit_auction_AuctionListener_;
#pragma warning disable 0169
		static Delegate GetStartRemoteAuction_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_Waterfall_Lcom_facebook_biddingkit_auction_AuctionListener_Handler ()
		{
			// Same lazy caching as the other handler getters, here with a delegate taking three
			// object handles and returning nothing.
			if (cb_startRemoteAuction_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_Waterfall_Lcom_facebook_biddingkit_auction_AuctionListener_ == null)
				cb_startRemoteAuction_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_Waterfall_Lcom_facebook_biddingkit_auction_AuctionListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_StartRemoteAuction_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_Waterfall_Lcom_facebook_biddingkit_auction_AuctionListener_);
			return cb_startRemoteAuction_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_Waterfall_Lcom_facebook_biddingkit_auction_AuctionListener_;
		}

		/// <summary>
		/// The first handle is a Java string and is copied into a managed string; the waterfall and
		/// listener handles are wrapped without taking ownership before the managed override is
		/// called.
		/// </summary>
		static void n_StartRemoteAuction_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_Waterfall_Lcom_facebook_biddingkit_auction_AuctionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Facebook.Biddingkit.Auction.Auction __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Auction.Auction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Facebook.Biddingkit.Waterfall.IWaterfall? p1 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Waterfall.IWaterfall> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Facebook.Biddingkit.Auction.IAuctionListener? p2 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Auction.IAuctionListener> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			__this.StartRemoteAuction (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.auction']/class[@name='Auction']/method[@name='startRemoteAuction' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.facebook.biddingkit.waterfall.Waterfall'] and parameter[3][@type='com.facebook.biddingkit.auction.AuctionListener']]"
		[Register ("startRemoteAuction", "(Ljava/lang/String;Lcom/facebook/biddingkit/waterfall/Waterfall;Lcom/facebook/biddingkit/auction/AuctionListener;)V", "GetStartRemoteAuction_Ljava_lang_String_Lcom_facebook_biddingkit_waterfall_Waterfall_Lcom_facebook_biddingkit_auction_AuctionListener_Handler")]
		public virtual unsafe void StartRemoteAuction (string? p0, global::Com.Facebook.Biddingkit.Waterfall.IWaterfall p1, global::Com.Facebook.Biddingkit.Auction.IAuctionListener? p2)
		{
			// NewString makes a Java copy of p0 and returns a local reference to it; the finally
			// block deletes that reference whether or not the call throws, so repeated calls do
			// not pile up local references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				// Null waterfall or listener is sent as a zero handle; a non-null argument that
				// does not derive from Java.Lang.Object throws InvalidCastException at this cast.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("startRemoteAuction.(Ljava/lang/String;Lcom/facebook/biddingkit/waterfall/Waterfall;Lcom/facebook/biddingkit/auction/AuctionListener;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.facebook.biddingkit.auction']/class[@name='Auction.Builder']"
		[global::Android.Runtime.Register ("com/facebook/biddingkit/auction/Auction$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {
			/// <summary>
			/// A separate lookup for the nested Java class, whose JNI name uses the dollar-sign
			/// form for inner classes.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/facebook/biddingkit/auction/Auction$Builder", typeof (Builder));

			static Delegate cb_addBidder_Lcom_facebook_biddingkit_bidders_Bidder_;
#pragma warning disable 0169
			static Delegate GetAddBidder_Lcom_facebook_biddingkit_bidders_Bidder_Handler ()
			{
				if (cb_addBidder_Lcom_facebook_biddingkit_bidders_Bidder_ == null)
					cb_addBidder_Lcom_facebook_biddingkit_bidders_Bidder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddBidder_Lcom_facebook_biddingkit_bidders_Bidder_);
				return cb_addBidder_Lcom_facebook_biddingkit_bidders_Bidder_;
			}

			/// <summary>
			/// The managed result is turned into a fresh local reference, which is what Java
			/// receives as the return value of addBidder.
			/// </summary>
			static IntPtr n_AddBidder_Lcom_facebook_biddingkit_bidders_Bidder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Facebook.Biddingkit.Auction.Auction.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Auction.Auction.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Facebook.Biddingkit.Bidders.IBidder? p0 = global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Bidders.IBidder> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.AddBidder (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.auction']/class[@name='Auction.Builder']/method[@name='addBidder' and count(parameter)=1 and parameter[1][@type='com.facebook.biddingkit.bidders.Bidder']]"
			[Register ("addBidder", "(Lcom/facebook/biddingkit/bidders/Bidder;)Lcom/facebook/biddingkit/auction/Auction$Builder;", "GetAddBidder_Lcom_facebook_biddingkit_bidders_Bidder_Handler")]
			public virtual unsafe global::Com.Facebook.Biddingkit.Auction.Auction.Builder AddBidder (global::Com.Facebook.Biddingkit.Bidders.IBidder? p0)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addBidder.(Lcom/facebook/biddingkit/bidders/Bidder;)Lcom/facebook/biddingkit/auction/Auction$Builder;", this, __args);
					// The builder returned by Java is wrapped rather than returning this;
					// TransferLocalRef gives the returned local reference to GetObject, so it is
					// not deleted here.
					return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Auction.Auction.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// Wraps the Java builder without taking ownership, calls the managed Build, and
				// hands the resulting auction back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Auction.Auction.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Build ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.auction']/class[@name='Auction.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/facebook/biddingkit/auction/Auction;", "GetBuildHandler")]
			public virtual unsafe global::Com.Facebook.Biddingkit.Auction.Auction Build ()
			{
				// Build takes no arguments, so null is passed as the argument block; the returned
				// local reference is handed over to the Auction wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Facebook.Biddingkit.Auction.Auction> (_members.InstanceMethods.InvokeVirtualObjectMethod ("build.()Lcom/facebook/biddingkit/auction/Auction;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// Returns the Builder's Java class and, inside this nested class, shadows the outer
			/// Auction.class_ref, which names a different Java class.
			/// </summary>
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

			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.facebook.biddingkit.auction']/class[@name='Auction.Builder']/constructor[@name='Auction.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Handle is non-zero only when the Java object already exists, for instance when
				// Java itself is activating this managed peer; creating another would leave two
				// Java objects behind one wrapper.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference o;
				// GetType is passed so that a managed subclass gets its own generated Java class
				// instead of the plain Builder; the handle is set first, then FinishCreateInstance
				// runs the Java constructor on it.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

		}

	}
}

namespace Com.Facebook.Biddingkit.Auction {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.facebook.biddingkit.auction']/interface[@name='AuctionListener']"
	[Register ("com/facebook/biddingkit/auction/AuctionListener", "", "Com.Facebook.Biddingkit.Auction.IAuctionListenerInvoker")]
	public interface IAuctionListener : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.facebook.biddingkit.auction']/interface[@name='AuctionListener']/method[@name='onAuctionCompleted' and count(parameter)=1 and parameter[1][@type='com.facebook.biddingkit.waterfall.Waterfall']]"
		[Register ("onAuctionCompleted", "(Lcom/facebook/biddingkit/waterfall/Waterfall;)V", "GetOnAuctionCompleted_Lcom_facebook_biddingkit_waterfall_Waterfall_Handler:Com.Facebook.Biddingkit.Auction.IAuctionListenerInvoker, cylazo")]
		void OnAuctionCompleted (global::Com.Facebook.Biddingkit.Waterfall.IWaterfall? p0);

	}
}

internal delegate int _JniMarshal_PPI_I (IntPtr jnienv, IntPtr klass, int p0);
internal delegate IntPtr _JniMarshal_PPI_L (IntPtr jnienv, IntPtr klass, int p0);
internal delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
internal delegate void _JniMarshal_PPLD_V (IntPtr jnienv, IntPtr klass, IntPtr p0, double p1);
internal delegate void _JniMarshal_PPLJ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1);
internal delegate bool _JniMarshal_PPLJ_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1);
internal delegate void _JniMarshal_PPLLLLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4, IntPtr p5);
internal delegate void _JniMarshal_PPLLLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4);
internal delegate void _JniMarshal_PPLLLLZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, bool p4);
internal delegate IntPtr _JniMarshal_PPLLLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
internal delegate void _JniMarshal_PPLLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
internal delegate IntPtr _JniMarshal_PPLLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate void _JniMarshal_PPLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate int _JniMarshal_PPLL_I (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
internal delegate IntPtr _JniMarshal_PPLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
internal delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
internal delegate int _JniMarshal_PPL_I (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate long _JniMarshal_PPL_J (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate bool _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate IntPtr _JniMarshal_PPZ_L (IntPtr jnienv, IntPtr klass, bool p0);
internal delegate double _JniMarshal_PP_D (IntPtr jnienv, IntPtr klass);
internal delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
internal delegate long _JniMarshal_PP_J (IntPtr jnienv, IntPtr klass);
internal delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
internal delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
