// Stand-in for the JNI marshal delegate types that the Xamarin.Android build generates (in the global namespace) for the
// 022 binding's n_* callbacks: the signature code after "_PP" lists the Java parameters (L reference, Z boolean,
// I int, J long, F float) and after "_" the return. 120's Auction/api.cs declares the others.
using System;

internal delegate void _JniMarshal_PPZ_V(IntPtr jnienv, IntPtr klass, bool p0);
internal delegate void _JniMarshal_PPF_V(IntPtr jnienv, IntPtr klass, float p0);
internal delegate bool _JniMarshal_PPI_Z(IntPtr jnienv, IntPtr klass, int p0);
internal delegate void _JniMarshal_PPIF_V(IntPtr jnienv, IntPtr klass, int p0, float p1);
internal delegate void _JniMarshal_PPJ_V(IntPtr jnienv, IntPtr klass, long p0);
internal delegate IntPtr _JniMarshal_PPJ_L(IntPtr jnienv, IntPtr klass, long p0);
internal delegate IntPtr _JniMarshal_PPJIL_L(IntPtr jnienv, IntPtr klass, long p0, int p1, IntPtr p2);
internal delegate void _JniMarshal_PPLI_V(IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
internal delegate void _JniMarshal_PPLLII_V(IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, int p3);
internal delegate void _JniMarshal_PPLLZ_V(IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, bool p2);
internal delegate void _JniMarshal_PPLLLLLLLL_V(IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4, IntPtr p5, IntPtr p6, IntPtr p7);
internal delegate void _JniMarshal_PPZLI_V(IntPtr jnienv, IntPtr klass, bool p0, IntPtr p1, int p2);
internal delegate void _JniMarshal_PPZLLLL_V(IntPtr jnienv, IntPtr klass, bool p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4);
