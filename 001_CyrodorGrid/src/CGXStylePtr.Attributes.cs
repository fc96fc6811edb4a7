/*
 * Wraps a native CGXStyle pointer held in m_ptr and gives the grid internal get, set and include
 * accessors for each style attribute, all reached through S, which views m_ptr as a GXStyle on
 * every call. Each attribute has a value pair and an include pair. The include pair reads and
 * writes the style's include flag for that attribute through Inc and SetInc, apart from its value.
 * Flags cross this boundary as ints, 1 or 0 on the way out and any nonzero as true on the way in.
 * Reset swaps the held style and frees the old one, and __InternalDispose frees it for good, so
 * every accessor needs a live m_ptr.
 */
using System;
using Attr = GXStyleAttribute;

namespace Cyrodor.Grid
{
	public partial class CGXStylePtr
	{
		#region Methods - Public

		/// <summary>
		/// Takes style as the held native style, releasing the old one. null makes a fresh empty
		/// style.
		/// </summary>
		public unsafe void Reset(CGXStyle* style)
		{
			// The old pointer is kept until the new one is in place. Calling Reset with the
			// pointer already held leaves old equal to m_ptr, so the style in use is not deleted.
			CGXStyle* old = this.m_ptr;
			// A null argument still leaves a live pointer: a fresh empty GXStyle is wrapped by
			// CGXStyle.New, so the accessors never see a null m_ptr after Reset.
			this.m_ptr = style != null ? style : CGXStyle.New(new GXStyle());
			if (old != null && old != this.m_ptr)
				Module1.delete(old);
		}

		#endregion Methods - Public

		#region Methods - Internal

		internal uint _TypeOf() { return S.TypeOf; }
		internal void _SetTypeOf(uint value) { S.TypeOf = value; }

		internal ushort _GetControl() { return S.Control; }
		internal void _SetControl(ushort value) { S.Control = value; }
		/// <summary>
		/// Writing a value does not change its include flag here. The flag is only set or cleared
		/// through the include pair.
		/// </summary>
		internal int _IncludeControl() { return Inc(Attr.Control); }
		internal void _SetIncludeControl(int include) { SetInc(Attr.Control, include); }

		internal unsafe ATL.CStringT* _GetValue() { return S.ValueRef(); }
		internal void _SetValue(string value) { S.Value = value; }
		internal int _IncludeValue() { return Inc(Attr.Value); }
		internal void _SetIncludeValue(int include) { SetInc(Attr.Value, include); }

		internal unsafe ATL.CStringT* _GetChoiceList() { return S.ChoiceListRef(); }
		internal void _SetChoiceList(string value) { S.ChoiceList = value; }
		internal int _IncludeChoiceList() { return Inc(Attr.ChoiceList); }
		internal void _SetIncludeChoiceList(int include) { SetInc(Attr.ChoiceList, include); }

		/// <summary>
		/// GetBool and SetBool map bool to int. Setting 2 or -1 stores true, and the getter then
		/// returns 1.
		/// </summary>
		internal int _GetEnabled() { return GetBool(Attr.Enabled); }
		internal void _SetEnabled(int value) { SetBool(Attr.Enabled, value); }
		internal int _IncludeEnabled() { return Inc(Attr.Enabled); }
		internal void _SetIncludeEnabled(int include) { SetInc(Attr.Enabled, include); }

		internal int _GetReadOnly() { return GetBool(Attr.ReadOnly); }
		internal void _SetReadOnly(int value) { SetBool(Attr.ReadOnly, value); }
		internal int _IncludeReadOnly() { return Inc(Attr.ReadOnly); }
		internal void _SetIncludeReadOnly(int include) { SetInc(Attr.ReadOnly, include); }

		/// <summary>
		/// Attributes without a typed property on GXStyle go through the generic Get and Set, keyed
		/// by the attribute. The type argument must match the stored value's type.
		/// </summary>
		internal uint _GetMergeCell() { return S.Get<uint>(Attr.MergeCell); }
		internal void _SetMergeCell(uint value) { S.Set(Attr.MergeCell, value); }
		internal int _IncludeMergeCell() { return Inc(Attr.MergeCell); }
		internal void _SetIncludeMergeCell(int include) { SetInc(Attr.MergeCell, include); }

		internal uint _GetHorzAlign() { return S.HorzAlign; }
		internal void _SetHorzAlign(uint value) { S.HorzAlign = value; }
		internal int _IncludeHorzAlign() { return Inc(Attr.HorzAlign); }
		internal void _SetIncludeHorzAlign(int include) { SetInc(Attr.HorzAlign, include); }

		internal uint _GetVertAlign() { return S.VertAlign; }
		internal void _SetVertAlign(uint value) { S.VertAlign = value; }
		internal int _IncludeVertAlign() { return Inc(Attr.VertAlign); }
		internal void _SetIncludeVertAlign(int include) { SetInc(Attr.VertAlign, include); }

		internal int _GetWrapText() { return GetBool(Attr.WrapText); }
		internal void _SetWrapText(int value) { SetBool(Attr.WrapText, value); }
		internal int _IncludeWrapText() { return Inc(Attr.WrapText); }
		internal void _SetIncludeWrapText(int include) { SetInc(Attr.WrapText, include); }

		internal int _GetAllowEnter() { return GetBool(Attr.AllowEnter); }
		internal void _SetAllowEnter(int value) { SetBool(Attr.AllowEnter, value); }
		internal int _IncludeAllowEnter() { return Inc(Attr.AllowEnter); }
		internal void _SetIncludeAllowEnter(int include) { SetInc(Attr.AllowEnter, include); }

		internal int _GetVerticalScroll() { return GetBool(Attr.VerticalScroll); }
		internal void _SetVerticalScroll(int value) { SetBool(Attr.VerticalScroll, value); }
		internal int _IncludeVerticalScroll() { return Inc(Attr.VerticalScroll); }
		internal void _SetIncludeVerticalScroll(int include) { SetInc(Attr.VerticalScroll, include); }

		internal ushort _GetMaxLength() { return S.Get<ushort>(Attr.MaxLength); }
		internal void _SetMaxLength(ushort value) { S.Set(Attr.MaxLength, value); }
		internal int _IncludeMaxLength() { return Inc(Attr.MaxLength); }
		internal void _SetIncludeMaxLength(int include) { SetInc(Attr.MaxLength, include); }

		internal int _GetTriState() { return GetBool(Attr.TriState); }
		internal void _SetTriState(int value) { SetBool(Attr.TriState, value); }
		internal int _IncludeTriState() { return Inc(Attr.TriState); }
		internal void _SetIncludeTriState(int include) { SetInc(Attr.TriState, include); }

		internal int _GetFloatCell() { return GetBool(Attr.FloatCell); }
		internal void _SetFloatCell(int value) { SetBool(Attr.FloatCell, value); }
		internal int _IncludeFloatCell() { return Inc(Attr.FloatCell); }
		internal void _SetIncludeFloatCell(int include) { SetInc(Attr.FloatCell, include); }

		internal int _GetFloodCell() { return GetBool(Attr.FloodCell); }
		internal void _SetFloodCell(int value) { SetBool(Attr.FloodCell, value); }
		internal int _IncludeFloodCell() { return Inc(Attr.FloodCell); }
		internal void _SetIncludeFloodCell(int include) { SetInc(Attr.FloodCell, include); }

		internal int _GetAutoSize() { return GetBool(Attr.AutoSize); }
		internal void _SetAutoSize(int value) { SetBool(Attr.AutoSize, value); }
		internal int _IncludeAutoSize() { return Inc(Attr.AutoSize); }
		internal void _SetIncludeAutoSize(int include) { SetInc(Attr.AutoSize, include); }

		/// <summary>The pointer is kept as given; the style does not own what it points to.</summary>
		internal unsafe void* _GetItemData() { return (void*)S.Get<IntPtr>(Attr.ItemData); }
		/// <summary>
		/// The pointer is stored as an IntPtr, so its width follows the platform, and it comes back
		/// unchanged through _GetItemData.
		/// </summary>
		internal unsafe void _SetItemData(void* value) { S.Set(Attr.ItemData, (IntPtr)value); }
		internal int _IncludeItemData() { return Inc(Attr.ItemData); }
		internal void _SetIncludeItemData(int include) { SetInc(Attr.ItemData, include); }

		internal GXDraw3dFrameType _GetDraw3dFrame() { return S.Get<GXDraw3dFrameType>(Attr.Draw3dFrame); }
		internal void _SetDraw3dFrame(GXDraw3dFrameType value) { S.Set(Attr.Draw3dFrame, value); }
		internal int _IncludeDraw3dFrame() { return Inc(Attr.Draw3dFrame); }
		internal void _SetIncludeDraw3dFrame(int include) { SetInc(Attr.Draw3dFrame, include); }

		internal uint _GetTextColor() { return S.TextColor; }
		internal void _SetTextColor(uint value) { S.TextColor = value; }
		internal int _IncludeTextColor() { return Inc(Attr.TextColor); }
		internal void _SetIncludeTextColor(int include) { SetInc(Attr.TextColor, include); }

		internal unsafe CGXFont* _GetTextFont() { return S.FontRef(); }
		/// <summary>
		/// The managed font is converted with GXFont.From before it is stored. _GetTextFont returns
		/// the native CGXFont side of the stored font.
		/// </summary>
		internal void _SetTextFont(OGFont font) { S.Font = GXFont.From(font); }
		internal int _IncludeTextFont() { return Inc(Attr.Font); }
		internal void _SetIncludeTextFont(int include) { SetInc(Attr.Font, include); }

		internal unsafe CGXPen* _GetBorders(GXBorderType side) { return S.BorderRef(side); }

		/// <summary>Sets one side's pen, made from 002's pen as Module1.InitializePen makes it.</summary>
		internal unsafe void _SetBorders(GXBorderType side, OGPen pen)
		{
			// The native pen lives only in this stack frame: it is zeroed, filled by
			// InitializePen, and cloned into a GXPen that the style keeps. It is then destroyed,
			// not deleted, because its block is not on the heap.
			Cyrodor.Grid._marshal.CGXPen native = default(Cyrodor.Grid._marshal.CGXPen);
			Module1.InitializePen(&native, pen);
			S.SetBorder(side, (GXPen)CGXPen.Of((CGXPen*)&native).Clone());
			// Destroy runs after Clone, so the clone is complete before the stack pen's resources
			// are released.
			CGXPen.Destroy((CGXPen*)&native);
		}

		/// <summary>1 when all four sides are included.</summary>
		internal int _IncludeBorders()
		{
			// Each Inc is 0 or 1, so the bitwise AND gives 1 only when all four sides are 1. For
			// example, left 1, right 1, top 0 and bottom 1 give 0.
			return Inc(Attr.BorderLeft) & Inc(Attr.BorderRight) & Inc(Attr.BorderTop) & Inc(Attr.BorderBottom);
		}

		internal void _SetIncludeBorders(int include)
		{
			// There is no per-side include setter: one call sets or clears all four sides
			// together.
			SetInc(Attr.BorderLeft, include);
			SetInc(Attr.BorderRight, include);
			SetInc(Attr.BorderTop, include);
			SetInc(Attr.BorderBottom, include);
		}

		internal unsafe CGXBrush* _GetInterior() { return S.InteriorRef(); }
		internal void _SetInterior(OGBrush brush) { S.Interior = GXBrush.From(brush); }
		internal int _IncludeInterior() { return Inc(Attr.Interior); }
		internal void _SetIncludeInterior(int include) { SetInc(Attr.Interior, include); }

		internal uint _GetFormat() { return S.Get<uint>(Attr.Format); }
		internal void _SetFormat(uint value) { S.Set(Attr.Format, value); }
		internal int _IncludeFormat() { return Inc(Attr.Format); }
		internal void _SetIncludeFormat(int include) { SetInc(Attr.Format, include); }

		internal int _GetPlaces() { return S.Get<int>(Attr.Places); }
		internal void _SetPlaces(int value) { S.Set(Attr.Places, value); }
		internal int _IncludePlaces() { return Inc(Attr.Places); }
		internal void _SetIncludePlaces(int include) { SetInc(Attr.Places, include); }

		/// <summary>
		/// The style takes the attribute: it keeps the managed attribute and frees the native block,
		/// which its caller does not free.
		/// </summary>
		internal unsafe void _SetUserAttribute(ushort id, CGXAbstractUserAttribute* attribute)
		{
			// The managed attribute is taken from the native block before the block is deleted.
			// Reversing these two lines would read freed memory.
			S.SetUserAttribute(id, CGXAbstractUserAttribute.Of(attribute));
			Module1.delete(attribute);
		}

		/// <summary>
		/// The int overload stores a plain value and frees nothing.
		/// </summary>
		internal void _SetUserAttribute(ushort id, int value) { S.SetUserAttribute(id, value); }
		/// <summary>
		/// User attributes are keyed by id, and the flag comes back as 1 or 0.
		/// </summary>
		internal int _GetIncludeUserAttribute(ushort id) { return S.IncludesUserAttribute(id) ? 1 : 0; }
		internal void _SetIncludeUserAttribute(ushort id, int include) { S.SetIncludeUserAttribute(id, include != 0); }

		#endregion Methods - Internal

		#region Methods - Private

		/// <summary>The native release: the held style is deleted.</summary>
		private unsafe void __InternalDispose()
		{
			// m_ptr is cleared before the delete. A later Reset then finds old null and does not
			// delete the same block a second time.
			CGXStyle* p = this.m_ptr;
			this.m_ptr = null;
			Module1.delete(p);
		}

		private unsafe GXStyle S
		{
			// S is looked up again on each use, so after a Reset every accessor addresses the new
			// style.
			get { return CGXStyle.Of(this.m_ptr); }
		}

		private int Inc(Attr a)
		{
			return S.Includes(a) ? 1 : 0;
		}

		private void SetInc(Attr a, int include)
		{
			// Any nonzero include counts as true, the same as in SetBool.
			S.SetInclude(a, include != 0);
		}

		private int GetBool(Attr a)
		{
			return S.Get<bool>(a) ? 1 : 0;
		}

		private void SetBool(Attr a, int value)
		{
			S.Set(a, value != 0);
		}

		#endregion Methods - Private
	}
}
