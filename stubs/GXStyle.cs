// Stand-in for the native grid engine's style (CGXStyle), brush (CGXBrush), pen (CGXPen), font
// (CGXFont) and user attributes (CGXAbstractUserAttribute, CGXEllipseUserAttribute). Each native
// struct is a GCHandle slot to the managed object that holds the values.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Cyrodor.Grid;

[StructLayout(LayoutKind.Sequential, Size = 8)]
public unsafe struct CGXStyle
{
	private long nativeData;

	internal static CGXStyle* New(GXStyle style)
	{
		return (CGXStyle*)NativeObject.Create(8, style);
	}

	internal static GXStyle Of(CGXStyle* p)
	{
		return NativeObject.Get<GXStyle>(p);
	}
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CGXBrush
{
	private long nativeData;

	internal static GXBrush Of(CGXBrush* p)
	{
		return NativeObject.Get<GXBrush>(p);
	}
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CGXPen
{
	private long nativeData;

	internal static GXPen Of(CGXPen* p)
	{
		return NativeObject.Get<GXPen>(p);
	}

	/// <summary>Resets the pen in p (embedded storage too): a new pen in an empty slot.</summary>
	internal static void Reset(CGXPen* p)
	{
		GXPen pen = Of(p);
		if (pen == null)
			NativeSlot.Set(p, new GXPen());
		else
			pen.Reset();
	}

	/// <summary>Destroys the pen in embedded storage: the slot is emptied, the block stays.</summary>
	internal static void Destroy(CGXPen* p)
	{
		NativeSlot.Clear(p);
	}
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CGXFont
{
	private long nativeData;

	internal static GXFont Of(CGXFont* p)
	{
		return NativeObject.Get<GXFont>(p);
	}

	/// <summary>Destroys the font in embedded storage: the slot is emptied, the block stays.</summary>
	internal static void Destroy(CGXFont* p)
	{
		GXFont font = Of(p);
		if (font != null)
			font.Dispose();
		NativeSlot.Clear(p);
	}
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CGXAbstractUserAttribute
{
	private long nativeData;

	/// <summary>The managed attribute (e.g. a GXEllipseUserAttribute) behind p.</summary>
	internal static object Of(CGXAbstractUserAttribute* p)
	{
		return NativeObject.Get<object>(p);
	}
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal unsafe struct CGXEllipseUserAttribute
{
	private long nativeData;

	/// <summary>Constructs the attribute in place: its slot holds a GXEllipseUserAttribute.</summary>
	internal CGXEllipseUserAttribute* _Construct(EllipseType type)
	{
		fixed (CGXEllipseUserAttribute* p = &this)
		{
			NativeSlot.Set(p, new GXEllipseUserAttribute(type));
			return p;
		}
	}
}

internal enum GXDraw3dFrameType
{
	Normal = 0,
	Raised = 1,
	Inset = 2
}

internal enum GXBorderType
{
	Left,
	Right,
	Top,
	Bottom
}

/// <summary>The style's attributes; each has its own include flag.</summary>
internal enum GXStyleAttribute
{
	Value, TypeOf, Control, ChoiceList, Enabled, ReadOnly, MergeCell, HorzAlign, VertAlign, WrapText,
	AllowEnter, VerticalScroll, MaxLength, TriState, FloatCell, FloodCell, AutoSize, ItemData,
	Draw3dFrame, TextColor, Font, BorderLeft, BorderRight, BorderTop, BorderBottom, Interior, Format,
	Places
}

/// <summary>
/// A cell style: attribute values and include flags. An attribute that is not included reads as
/// its type's default; excluding one keeps its value, and including it again shows it.
/// </summary>
internal sealed unsafe class GXStyle : IDisposable
{
	/// <summary>User attributes are keyed as UserAttribute + id, above the named attributes.</summary>
	const int UserAttribute = 0x10000;

	readonly Dictionary<int, object> values = new Dictionary<int, object>();
	readonly HashSet<int> included = new HashSet<int>();
	/// <summary>The attributes set or (un)included since the style was copied or its changes taken.</summary>
	readonly HashSet<int> changed = new HashSet<int>();
	NativeRefs refs;

	#region Attributes

	internal bool Includes(GXStyleAttribute a)
	{
		return included.Contains((int)a);
	}

	internal void SetInclude(GXStyleAttribute a, bool include)
	{
		SetInclude((int)a, include);
	}

	internal T Get<T>(GXStyleAttribute a)
	{
		return Get<T>((int)a);
	}

	/// <summary>Stores the value (of the attribute's own type) and includes the attribute.</summary>
	internal void Set(GXStyleAttribute a, object value)
	{
		Set((int)a, value);
	}

	internal string Value { get { return Get<string>(GXStyleAttribute.Value); } set { Set(GXStyleAttribute.Value, value ?? ""); } }
	internal bool IncludeValue { get { return Includes(GXStyleAttribute.Value); } set { SetInclude(GXStyleAttribute.Value, value); } }
	internal uint TypeOf { get { return Get<uint>(GXStyleAttribute.TypeOf); } set { Set(GXStyleAttribute.TypeOf, value); } }
	internal ushort Control { get { return Get<ushort>(GXStyleAttribute.Control); } set { Set(GXStyleAttribute.Control, value); } }
	internal string ChoiceList { get { return Get<string>(GXStyleAttribute.ChoiceList); } set { Set(GXStyleAttribute.ChoiceList, value ?? ""); } }
	internal bool Enabled { get { return Get<bool>(GXStyleAttribute.Enabled); } set { Set(GXStyleAttribute.Enabled, value); } }
	internal bool ReadOnly { get { return Get<bool>(GXStyleAttribute.ReadOnly); } set { Set(GXStyleAttribute.ReadOnly, value); } }
	/// <summary>0 left, 1 center, 2 right.</summary>
	internal uint HorzAlign { get { return Get<uint>(GXStyleAttribute.HorzAlign); } set { Set(GXStyleAttribute.HorzAlign, value); } }
	/// <summary>0 top, 4 center, 8 bottom.</summary>
	internal uint VertAlign { get { return Get<uint>(GXStyleAttribute.VertAlign); } set { Set(GXStyleAttribute.VertAlign, value); } }
	/// <summary>A COLORREF, 0x00BBGGRR.</summary>
	internal uint TextColor { get { return Get<uint>(GXStyleAttribute.TextColor); } set { Set(GXStyleAttribute.TextColor, value); } }
	internal bool WrapText { get { return Get<bool>(GXStyleAttribute.WrapText); } set { Set(GXStyleAttribute.WrapText, value); } }
	internal GXFont Font { get { return Get<GXFont>(GXStyleAttribute.Font); } set { Set(GXStyleAttribute.Font, value); } }
	internal GXBrush Interior { get { return Get<GXBrush>(GXStyleAttribute.Interior); } set { Set(GXStyleAttribute.Interior, value); } }

	internal GXPen GetBorder(GXBorderType side)
	{
		return Get<GXPen>(GXStyleAttribute.BorderLeft + (int)side);
	}

	internal void SetBorder(GXBorderType side, GXPen pen)
	{
		Set(GXStyleAttribute.BorderLeft + (int)side, pen);
	}

	/// <summary>The interior as 002's OGBrush, or null when it is not included.</summary>
	internal OGBrush GetInterior()
	{
		if (!Includes(GXStyleAttribute.Interior))
			return null;
		return new Cyrodor.Grid._reversemarshal.OGBrush(InteriorRef());
	}

	/// <summary>An int value, or a managed attribute such as GXEllipseUserAttribute.</summary>
	internal object GetUserAttribute(ushort id)
	{
		return Get<object>(UserAttribute + id);
	}

	internal void SetUserAttribute(ushort id, object value)
	{
		Set(UserAttribute + id, value);
	}

	internal bool IncludesUserAttribute(ushort id)
	{
		return included.Contains(UserAttribute + id);
	}

	internal void SetIncludeUserAttribute(ushort id, bool include)
	{
		SetInclude(UserAttribute + id, include);
	}

	T Get<T>(int key)
	{
		object value;
		if (included.Contains(key) && values.TryGetValue(key, out value))
			return (T)value;
		object d = Default(key);
		return d != null ? (T)d : default(T);
	}

	void Set(int key, object value)
	{
		values[key] = value;
		included.Add(key);
		changed.Add(key);
	}

	void SetInclude(int key, bool include)
	{
		if (include)
			included.Add(key);
		else
			included.Remove(key);
		changed.Add(key);
	}

	/// <summary>A style of the included attributes set here since the last copy or call; they are then forgotten.</summary>
	internal GXStyle TakeChanges()
	{
		GXStyle s = new GXStyle();
		foreach (int key in changed)
			if (included.Contains(key))
				s.Take(this, key);
		changed.Clear();
		return s;
	}

	/// <summary>The default of the attribute's type where default(T) is not it.</summary>
	static object Default(int key)
	{
		switch ((GXStyleAttribute)key)
		{
			case GXStyleAttribute.Value:
			case GXStyleAttribute.ChoiceList:
				return "";
			case GXStyleAttribute.Font:
				return new GXFont();
			case GXStyleAttribute.BorderLeft:
			case GXStyleAttribute.BorderRight:
			case GXStyleAttribute.BorderTop:
			case GXStyleAttribute.BorderBottom:
				return new GXPen();
			case GXStyleAttribute.Interior:
				return new GXBrush();
		}
		return null;
	}

	#endregion

	#region Copying

	internal GXStyle Clone()
	{
		GXStyle s = new GXStyle();
		s.ChangeStyle(this, CellModifyType.Copy);
		return s;
	}

	/// <summary>
	/// Override takes every attribute that src includes; ApplyNew only those that this does not
	/// include; Copy makes this an exact copy of src, with nothing set since; Exclude and Remove
	/// un-include every attribute that src includes. A font that both include is merged aspect by
	/// aspect (as OGFont.ChangeFont does), so a font that sets only some aspects keeps the others.
	/// </summary>
	internal void ChangeStyle(GXStyle src, CellModifyType mode)
	{
		if (mode == CellModifyType.Copy)
		{
			if (src == this)
				return;
			values.Clear();
			foreach (KeyValuePair<int, object> kv in src.values)
				values[kv.Key] = Copy(kv.Value);
			included.Clear();
			included.UnionWith(src.included);
			changed.Clear();
			return;
		}
		foreach (int key in new List<int>(src.included))
		{
			bool mine = included.Contains(key);
			if (mode == CellModifyType.Exclude || mode == CellModifyType.Remove)
				included.Remove(key);
			else if (key == (int)GXStyleAttribute.Font && mine && src != this)
				OwnFont().ChangeFont(src.Font, mode);
			else if (mode == CellModifyType.Override || !mine)
				Take(src, key);
		}
	}

	void Take(GXStyle src, int key)
	{
		object value;
		if (src.values.TryGetValue(key, out value))
			values[key] = Copy(value);
		else
			values.Remove(key);
		included.Add(key);
	}

	/// <summary>The included font as stored, storing a blank one if the font has no value yet.</summary>
	GXFont OwnFont()
	{
		object value;
		if (!values.TryGetValue((int)GXStyleAttribute.Font, out value))
			values[(int)GXStyleAttribute.Font] = value = new GXFont();
		return (GXFont)value;
	}

	static object Copy(object value)
	{
		ICloneable c = value as ICloneable;
		return c != null && !(value is string) ? c.Clone() : value;
	}

	#endregion

	#region Native references

	/// <summary>GetValueRef: the value as a CString that stays valid while this style lives.</summary>
	internal ATL.CStringT* ValueRef()
	{
		return Refs.String((int)GXStyleAttribute.Value, Value);
	}

	internal ATL.CStringT* ChoiceListRef()
	{
		return Refs.String((int)GXStyleAttribute.ChoiceList, ChoiceList);
	}

	/// <summary>GetFontRef: the font (a blank one when it is not included).</summary>
	internal CGXFont* FontRef()
	{
		return (CGXFont*)Refs.Slot((int)GXStyleAttribute.Font, Font);
	}

	internal CGXPen* BorderRef(GXBorderType side)
	{
		return (CGXPen*)Refs.Slot((int)GXStyleAttribute.BorderLeft + (int)side, GetBorder(side));
	}

	internal CGXBrush* InteriorRef()
	{
		return (CGXBrush*)Refs.Slot((int)GXStyleAttribute.Interior, Interior);
	}

	NativeRefs Refs
	{
		get { return refs ?? (refs = new NativeRefs()); }
	}

	/// <summary>Frees the native references handed out (as the native style's destructor would).</summary>
	public void Dispose()
	{
		if (refs != null)
			refs.Dispose();
		refs = null;
		foreach (object value in values.Values)
		{
			GXFont font = value as GXFont;
			if (font != null)
				font.Dispose();
		}
	}

	#endregion
}

/// <summary>A brush, with the style codes that the _reversemarshal OGBrush reads.</summary>
internal sealed class GXBrush : ICloneable
{
	/// <summary>Read as a pattern of Color.</summary>
	internal const uint Pattern = 0;
	/// <summary>BS_HOLLOW. The reader has no case for it and reads a solid brush of BkColor.</summary>
	internal const uint Hollow = 1;
	/// <summary>Read as a hatch of Color on BkColor (3 reads the same).</summary>
	internal const uint Hatched = 2;
	/// <summary>Read as a solid brush of BkColor (5 reads the same).</summary>
	internal const uint Solid = 4;
	/// <summary>The native hatch index of Cyrodor.Grid.HatchStyle h is h + HatchBase.</summary>
	internal const uint HatchBase = 41;

	internal uint Style = Solid;
	/// <summary>COLORREFs.</summary>
	internal uint BkColor, Color;
	internal uint Hatch;

	internal static GXBrush From(OGBrush brush)
	{
		GXBrush b = new GXBrush();
		switch (brush.Style)
		{
			case BrushStyle.Hollow: b.Style = Hollow; break;
			case BrushStyle.Hatched: b.Style = Hatched; break;
			case BrushStyle.Pattern: b.Style = Pattern; break;
			default: b.Style = Solid; break;
		}
		b.BkColor = (uint)ColorTranslator.ToWin32(brush.BackColor);
		b.Color = (uint)ColorTranslator.ToWin32(brush.ForeColor);
		b.Hatch = (uint)brush.Hatch + HatchBase;
		return b;
	}

	public object Clone()
	{
		return MemberwiseClone();
	}
}

/// <summary>A pen: a PS_* style (0 solid, 1 dash, 2 dot, 3 dash-dot, 4 dash-dot-dot, 5 null), a COLORREF and a width.</summary>
internal sealed class GXPen : ICloneable
{
	internal const uint PS_SOLID = 0, PS_NULL = 5;

	internal uint Style = PS_SOLID;
	internal uint Color;
	internal uint Width = 1;

	/// <summary>Back to a new pen's values: solid, black, 1 pixel.</summary>
	internal void Reset()
	{
		Style = PS_SOLID;
		Color = 0;
		Width = 1;
	}

	public object Clone()
	{
		return MemberwiseClone();
	}
}

/// <summary>A font: each aspect has its own include flag, set by its setter.</summary>
internal sealed unsafe class GXFont : ICloneable, IDisposable
{
	internal const int FW_NORMAL = 400, FW_BOLD = 700;

	string faceName = "";
	double size;
	int weight = FW_NORMAL;
	bool italic, underline, strikeOut;
	int orientation;
	NativeRefs refs;

	internal bool IncludeFaceName, IncludeSize, IncludeWeight, IncludeItalic, IncludeUnderline, IncludeStrikeOut, IncludeOrientation;

	internal string FaceName { get { return faceName; } set { faceName = value ?? ""; IncludeFaceName = true; } }
	/// <summary>In points.</summary>
	internal double Size { get { return size; } set { size = value; IncludeSize = true; } }
	internal int Weight { get { return weight; } set { weight = value; IncludeWeight = true; } }
	internal bool Bold { get { return weight >= FW_BOLD; } set { Weight = value ? FW_BOLD : FW_NORMAL; } }
	internal bool Italic { get { return italic; } set { italic = value; IncludeItalic = true; } }
	internal bool Underline { get { return underline; } set { underline = value; IncludeUnderline = true; } }
	internal bool StrikeOut { get { return strikeOut; } set { strikeOut = value; IncludeStrikeOut = true; } }
	/// <summary>In tenths of a degree.</summary>
	internal int Orientation { get { return orientation; } set { orientation = value; IncludeOrientation = true; } }

	/// <summary>The face name as a NUL-terminated string that stays valid while this font lives.</summary>
	internal char* FaceNameRef()
	{
		if (refs == null)
			refs = new NativeRefs();
		return refs.String(0, faceName)->GetString();
	}

	/// <summary>Takes the aspects that 002's font includes.</summary>
	internal static GXFont From(OGFont font)
	{
		GXFont f = new GXFont();
		if (font.IncludeFaceName)
			f.FaceName = font.FaceName;
		if (font.IncludeSize)
			f.Size = font.Size;
		if (font.IncludeBold)
			f.Bold = font.Bold;
		if (font.IncludeItalic)
			f.Italic = font.Italic;
		if (font.IncludeUnderLine)
			f.Underline = font.UnderLine;
		if (font.IncludeStrikeOut)
			f.StrikeOut = font.StrikeOut;
		if (font.IncludeOrientation)
			f.Orientation = font.Orientation * 10;
		return f;
	}

	/// <summary>Override takes every aspect src includes; any other mode only those this lacks.</summary>
	internal void ChangeFont(GXFont src, CellModifyType mode)
	{
		bool all = mode == CellModifyType.Override;
		if (src.IncludeFaceName && (all || !IncludeFaceName))
			FaceName = src.faceName;
		if (src.IncludeSize && (all || !IncludeSize))
			Size = src.size;
		if (src.IncludeWeight && (all || !IncludeWeight))
			Weight = src.weight;
		if (src.IncludeItalic && (all || !IncludeItalic))
			Italic = src.italic;
		if (src.IncludeUnderline && (all || !IncludeUnderline))
			Underline = src.underline;
		if (src.IncludeStrikeOut && (all || !IncludeStrikeOut))
			StrikeOut = src.strikeOut;
		if (src.IncludeOrientation && (all || !IncludeOrientation))
			Orientation = src.orientation;
	}

	public object Clone()
	{
		GXFont f = (GXFont)MemberwiseClone();
		f.refs = null;
		return f;
	}

	public void Dispose()
	{
		if (refs != null)
			refs.Dispose();
		refs = null;
	}
}

internal sealed class GXEllipseUserAttribute
{
	internal readonly EllipseType Type;

	internal GXEllipseUserAttribute(EllipseType type)
	{
		Type = type;
	}
}

/// <summary>
/// The native blocks that a getter hands out by reference: strings (ATL.CStringT) and slots to managed
/// values. Each key has one block; it shows the value last handed out through it and lives until
/// its owner disposes it or is collected.
/// </summary>
internal sealed unsafe class NativeRefs : IDisposable
{
	readonly Dictionary<int, IntPtr> slots = new Dictionary<int, IntPtr>();
	readonly Dictionary<int, IntPtr> strings = new Dictionary<int, IntPtr>();

	internal void* Slot(int key, object target)
	{
		IntPtr p;
		if (!slots.TryGetValue(key, out p))
			slots[key] = p = (IntPtr)Module1.@new(8);
		NativeSlot.Set((void*)p, target);
		return (void*)p;
	}

	internal ATL.CStringT* String(int key, string text)
	{
		IntPtr p;
		if (strings.TryGetValue(key, out p))
			((ATL.CStringT*)p)->SetString(text);
		else
			strings[key] = p = (IntPtr)ATL.CStringT.New(text);
		return (ATL.CStringT*)p;
	}

	public void Dispose()
	{
		Free();
		GC.SuppressFinalize(this);
	}

	~NativeRefs()
	{
		Free();
	}

	void Free()
	{
		foreach (IntPtr p in slots.Values)
		{
			NativeSlot.Clear((void*)p);
			Module1.delete((void*)p);
		}
		foreach (IntPtr p in strings.Values)
			ATL.CStringT.Free((ATL.CStringT*)p);
		slots.Clear();
		strings.Clear();
	}
}

/// <summary>Slot work on blocks that NativeObject did not make: embedded storage and reference blocks.</summary>
internal static unsafe class NativeSlot
{
	/// <summary>Points p's slot at target, allocating a handle if the slot is empty.</summary>
	internal static void Set(void* p, object target)
	{
		if (*(long*)p == 0L)
		{
			*(long*)p = GCHandle.ToIntPtr(GCHandle.Alloc(target)).ToInt64();
			return;
		}
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)p));
		handle.Target = target;
	}

	/// <summary>Frees p's handle and empties the slot; the block and the target are left alone.</summary>
	internal static void Clear(void* p)
	{
		if (*(long*)p == 0L)
			return;
		GCHandle.FromIntPtr(new IntPtr(*(long*)p)).Free();
		*(long*)p = 0L;
	}
}
