/*
 * Mirrors an 8-byte native object for managed code, which handles it through pointers; Assign and
 * Destroy pass copying and teardown to native helpers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	/// <summary>
	/// Managed view of a native object.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size=8)]
	internal struct NativeHolder
	{
        /// <summary>
        /// Opaque storage that fills the declared 8-byte size; the shown code never reads it
        /// directly.
        /// </summary>
        long nativeData;

        [SpecialName]
        public static unsafe void Assign(NativeHolder* destination, NativeHolder* source)
        {
            Module1.AssignHolder(destination, source);
        }

        [SpecialName]
        public static unsafe void Destroy(NativeHolder* target)
        {
            Module1.DestroyHolder(target);
        }
	}
}
