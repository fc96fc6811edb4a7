using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Managed view of the native CGXRange.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CGXRange
{
	/// <summary>
	/// Placeholder field; the real 24-byte layout is defined natively.
	/// </summary>
	int m_data;

	[SpecialName]
	public static unsafe void Assign(CGXRange* destination, CGXRange* source)
	{
		// Assignment must use the native routine so the full 24 bytes are copied.
		Module1.AssignRange(destination, source);
	}
}
