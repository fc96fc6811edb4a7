// Stand-in for the C++ runtime's operator new and delete, and the one helper that reads a native
// object's slot. A native object here is a block of unmanaged memory whose first 8 bytes hold a
// GCHandle (stored as a long) to the managed object that does its work.
using System;
using System.Runtime.InteropServices;

internal static unsafe class NativeObject
{
	/// <summary>Allocates a zeroed block of size bytes (at least 8) whose slot points at target.</summary>
	internal static void* Create(ulong size, object target)
	{
		void* p = Module1.@new(size);
		*(long*)p = GCHandle.ToIntPtr(GCHandle.Alloc(target)).ToInt64();
		return p;
	}

	/// <summary>The managed object behind a native object, or null for a null pointer or an empty slot.</summary>
	internal static T Get<T>(void* p) where T : class
	{
		if (p == null || *(long*)p == 0L)
			return null;
		return (T)GCHandle.FromIntPtr(new IntPtr(*(long*)p)).Target;
	}
}

internal unsafe partial class Module1
{
	internal static void* @new(ulong size)
	{
		ulong n = size < 8 ? 8 : size;
		IntPtr p = Marshal.AllocHGlobal(new IntPtr((long)n));
		byte* b = (byte*)p;
		for (ulong i = 0; i < n; i++)
			b[i] = 0;
		return (void*)p;
	}

	/// <summary>Frees the slot's handle, if any, then the block.</summary>
	internal static void delete(void* p)
	{
		if (p == null)
			return;
		long slot = *(long*)p;
		if (slot != 0L)
			GCHandle.FromIntPtr(new IntPtr(slot)).Free();
		*(long*)p = 0L;
		Marshal.FreeHGlobal(new IntPtr(p));
	}
}
