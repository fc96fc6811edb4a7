using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Cyrodor.Grid
{
	/// <summary>
	/// The OGFont class encapsulates Font objects.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(FontConverter))]
	[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
	public class OGFont : ICloneable, ISerializable
	{
		#region Data members
		protected bool includeItalic;
		protected bool includeStrikeOut;
		protected bool includeUnderLine;
		protected bool includeBold;
		protected bool includeOrientation;
		protected bool includeFaceName;
		protected bool includeSize;

		/// <summary>
		/// Every font aspect is packed into sections of this one vector, and the section layouts
		/// come from StyleInfo. The Include flags are kept apart from it and are not part of the
		/// hash.
		/// </summary>
		BitVector32 fontBits = new BitVector32(0);
		#endregion Data members

		#region Public properties
		/// <summary>
		/// If true, the italic setting is included.
		/// </summary>
		[Browsable(false)]
		public bool IncludeItalic
		{
			get{ return includeItalic;}
			set{ includeItalic = value;}
		}

		/// <summary>
		/// If true, the strikeout setting is included.
		/// </summary>
		[Browsable(false)]
		public bool IncludeStrikeOut
		{
			get{ return includeStrikeOut;}
			set{ includeStrikeOut = value;}
		}

		/// <summary>
		/// If true, the underline setting is included.
		/// </summary>
		[Browsable(false)]
		public bool IncludeUnderLine
		{
			get{ return includeUnderLine;}
			set{ includeUnderLine = value;}
		}

		/// <summary>
		/// If true, the bold setting is included.
		/// </summary>
		[Browsable(false)]
		public bool IncludeBold
		{
			get{ return includeBold;}
			set{ includeBold = value;}
		}

		[Browsable(false)]
		public bool IncludeOrientation
		{
			get{ return includeOrientation;}
			set{ includeOrientation = value;}
		}

		[Browsable(false)]
		public bool IncludeFaceName
		{
			get{ return includeFaceName;}
			set{ includeFaceName = value;}
		}

		[Browsable(false)]
		public bool IncludeSize
		{
			get{ return includeSize;}
			set{ includeSize = value;}
		}
		
		/// <summary>
		/// Determines if the font is set to be bold.
		/// </summary>
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGFont")]
		public bool Bold
		{
			get{ return System.Convert.ToBoolean(fontBits[StyleInfo.sBold]);}
		}

		/// <summary>
		/// Determines if the font is set to be italic.
		/// </summary>
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGFont")]
		public bool Italic
		{
			get{ return System.Convert.ToBoolean(fontBits[StyleInfo.sItalic]);}
		}

		/// <summary>
		/// Determines if the font is set to be underlined.
		/// </summary>
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGFont")]
		public bool UnderLine
		{
			get{ return System.Convert.ToBoolean(fontBits[StyleInfo.sUnderLine]);}
		}

		/// <summary>
		/// Determines if the font is set to be strikethrough.
		/// </summary>
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGFont")]
		public bool StrikeOut
		{
			get{ return System.Convert.ToBoolean(fontBits[StyleInfo.sStrikeOut]);}
		}

		/// <summary>
		/// Returns the set orientation angle of the font.
		/// </summary>
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGFont")]
		public int Orientation
		{
			get{ return fontBits[StyleInfo.sOrientation];}
		}

		/// <summary>
		/// Returns the font face name.
		/// </summary>
		[EditorAttribute(typeof(FontNameEditor), typeof(UITypeEditor))]
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGFont")]
		public string FaceName
		{
			get{ return StyleInfo.GetFaceName(fontBits[StyleInfo.sFnIndex]);}
		}

		/// <summary>
		/// Gets the font size.
		/// </summary>
		[RefreshPropertiesAttribute(RefreshProperties.Repaint)]
		[Category("OGFont")]
		public int Size
		{
			get{ return fontBits[StyleInfo.sSize];}
		}
		#endregion Public properties

		/// <summary> Returns a string that represents the font</summary>
		/// <remarks>
		/// This property is used internally for 
		/// walking the font list and copying the fonts
		/// from one grid to another grid.
		/// It can also be used externally for similar purposes.
		/// </remarks>
		[Browsable(false)]
		public string Description
		{
			get{ return ToString();}
		}

		/// <summary>
		/// True is empty, false is not.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			// This compares only the packed bits with those of a freshly constructed font. The
			// Include flags are ignored, so a font whose aspects were all excluded can still be
			// non-empty.
			get{ return this.GetFontKey() == new OGFont().GetFontKey();}
		}

		#region Constructors
		/// <summary>
		/// Default constructor.  Leaves the font blank.
		/// </summary>
		public OGFont()
		{
		}

		/// <summary>
		/// Construct a font object based upon the face name and size.
		/// </summary>
		/// <param name="name">Face name.</param>
		/// <param name="size">Size in points.</param>
		public OGFont(string name,int size)
		{
			SetFaceName(name);
			SetSize(size);
		}
		/// <summary>
		/// Construct a font object based upon the face name, size and rotation.
		/// </summary>
		/// <param name="name">Face name.</param>
		/// <param name="sz">Size in points.</param>
		/// <param name="ang">Orientation angle.</param>
		public OGFont(string name,int sz,int ang)
		{
			SetFaceName(name);
			SetSize(sz);
			SetOrientation(ang);
		}

		/// <summary>
		/// Construct a font object based upon the face name, size, rotation and style bools.
		/// </summary>
		/// <param name="name">Face name.</param>
		/// <param name="size">Size in points.</param>
		/// <param name="orientation">Orientation angle.</param>
		/// <param name="bold">Bold.</param>
		/// <param name="italic">Italic.</param>
		/// <param name="underline">Underline.</param>
		/// <param name="strikeout">Strikeout.</param>
		public OGFont(string name,int size, int orientation, bool bold, bool italic, bool underline, bool strikeout)
		{
			SetFaceName(name);
			SetSize(size);
			SetOrientation(orientation);
			SetBold(bold);
			SetItalic(italic);
			SetUnderLine(underline);
			SetStrikeOut(strikeout);
		}


		/// <summary>
		/// Construct a font object based upon an existing font.
		/// </summary>
		/// <param name="font">The font to copy.</param>
		public OGFont(Font font)
		{
			SetBold(font.Bold);
			SetItalic(font.Italic);
			SetUnderLine(font.Underline);
			SetStrikeOut(font.Strikeout);
			// The point size is truncated, so 8.25 pt becomes 8. Orientation is not set, and
			// IncludeOrientation stays false.
			SetSize((int)font.SizeInPoints);
			SetFaceName(font.Name);
		}

		/// <summary>
		/// Construct a font object based upon an existing OGFont.
		/// </summary>
		/// <param name="font">The font to copy.</param>
		public OGFont(OGFont font)
		{
			// Only the included aspects are copied, so the clone keeps the same Include flags as
			// the source.
			if(font.IncludeBold)
				SetBold(font.Bold);
			if(font.IncludeItalic)
				SetItalic(font.Italic);
			if(font.IncludeUnderLine)
				SetUnderLine(font.UnderLine);
			if(font.IncludeStrikeOut)
				SetStrikeOut(font.StrikeOut);
			if(font.IncludeSize)
				SetSize(font.Size);
			if(font.IncludeFaceName)
				SetFaceName(font.FaceName);
			if(font.IncludeOrientation)
				SetOrientation(font.Orientation);
		}
		#endregion Constructors

		/// <summary>
		/// Returns true when every aspect that font includes is also included here with the same
		/// value. Aspects that font does not include impose nothing, so a blank font is a subset of
		/// any font. Each step is skipped once a mismatch is found.
		/// </summary>
		public bool IsSubSet(OGFont font)
		{
			bool isSubset = true;
			if(isSubset)
				if(font.IncludeBold)
					isSubset &= this.IncludeBold && (this.Bold == font.Bold);
			if(isSubset)
				if(font.IncludeItalic)
					isSubset &= this.IncludeItalic && (this.Italic == font.Italic);
			if(isSubset)
				if(font.IncludeUnderLine)
					isSubset &= this.IncludeUnderLine && (this.UnderLine == font.UnderLine);
			if(isSubset)
				if(font.IncludeStrikeOut)
					isSubset &= this.IncludeStrikeOut && (this.StrikeOut == font.StrikeOut);
			if(isSubset)
				if(font.IncludeOrientation)
					isSubset &= this.IncludeOrientation && (this.Orientation == font.Orientation);
			if(isSubset)
				if(font.IncludeSize)
					isSubset &= this.IncludeSize && (this.Size == font.Size);
			if(isSubset)
				if(font.IncludeFaceName)
					isSubset &= this.IncludeFaceName && (this.FaceName == font.FaceName);
			return isSubset;
		}

		/// <summary>
		/// Makes a GDI+ font.
		/// </summary>
		/// <returns>GDI+ font.</returns>
		public Font GetGdiPlusFont()
		{
			FontStyle style = FontStyle.Regular;
			if(Bold) style    |= FontStyle.Bold;
			if(Italic) style  |= FontStyle.Italic;
			if(UnderLine) style  |= FontStyle.Underline;
			if(StrikeOut) style  |= FontStyle.Strikeout;
		
			// The caller owns the returned font and must dispose it.
			return new Font(FaceName,Size,style);
		}

		/// <summary>
		/// Default Font. Arial 8 point.
		/// </summary>
		/// <returns>The default font.</returns>
		public static OGFont DefaultFont() 
		{
			return new OGFont("Arial",8,0,false,false,false,false);
		}

		/// <summary>
		/// Changes this font using the font indicated.  Only those aspects of 
		/// the given font that are set (using the Include... members) are used.  The
		/// rest will be left intact.
		/// </summary>
		/// <param name="font">The font to apply.</param>
		/// <param name="modifyType">How the font is applied.</param>
		public void ChangeFont(OGFont font, ModifyType modifyType)
		{
			// Exclude only clears Include flags. The packed values stay in fontBits and still
			// count in the hash and in IsEmpty.
			if(modifyType == ModifyType.Exclude)
			{
				if(font.IncludeBold)
					this.IncludeBold = false;
		
				if(font.IncludeItalic)
					this.IncludeItalic = false;
		
				if(font.IncludeUnderLine)
					this.IncludeUnderLine = false;
		
				if(font.IncludeStrikeOut)
					this.IncludeStrikeOut = false;
		
				if(font.IncludeSize)
					this.IncludeSize = false;
		
				if(font.IncludeOrientation)
					this.IncludeOrientation = false;
		
				if(font.IncludeFaceName)
					this.IncludeFaceName = false;		
		
	
			}
			else if(modifyType == ModifyType.Copy)
			{
                // Copy takes all seven values whatever font's Include flags are, and marks each
                // one as included here. The face name is kept only if StyleInfo knows it, and the
                // size only if it is in range.
                SetBold(font.Bold);
                SetItalic(font.Italic);
                SetUnderLine(font.UnderLine);
                SetStrikeOut(font.StrikeOut);
                SetSize(font.Size);
                SetOrientation(font.Orientation);
                SetFaceName(font.FaceName);	
				
			}
			
			else
			{
		
				// With Override, every aspect font includes overwrites this font. Under any
				// other mode reaching here, only aspects not yet included here are filled in.
				bool overwrite = modifyType == ModifyType.Override || modifyType == ModifyType.Copy;
							
				if(overwrite || !IncludeBold)
					if(font.IncludeBold)
						SetBold(font.Bold);
				
				if(overwrite || !IncludeItalic)
					if(font.IncludeItalic)
						SetItalic(font.Italic);
				
				if(overwrite || !IncludeUnderLine)
					if(font.IncludeUnderLine)
						SetUnderLine(font.UnderLine);
				
				if(overwrite || !IncludeStrikeOut)
					if(font.IncludeStrikeOut)
						SetStrikeOut(font.StrikeOut);
				
				if(overwrite || !IncludeSize)
					if(font.IncludeSize)
						SetSize(font.Size);
				
				if(overwrite || !IncludeOrientation)
					if(font.IncludeOrientation)
						SetOrientation(font.Orientation);
				
				if(overwrite || !IncludeFaceName)
					if(font.IncludeFaceName)
						SetFaceName(font.FaceName);		
			}
		}

		public int GetFontKey()
		{
			return GetHashCode();
		}
		#region Overrides
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// GetFontKey and IsEmpty both rely on this hash of the packed bits alone.
			return fontBits.GetHashCode();
		}
		#endregion Overrides

		#region Serialization
		/// <summary>
		/// Initializes a new instance of the OGFont class.
		/// </summary>
		/// <param name="info">Serialized data.</param>
		/// <param name="context">Streaming context.</param>
		protected OGFont(SerializationInfo info, StreamingContext context)
		{   
			// Font Name
			SetFaceName((string)info.GetValue("OGFont_Name",typeof(string)));
			// Font Size
			SetSize((int)info.GetValue("OGFont_Size",typeof(int)));
			// Font Angle
			SetOrientation((int)info.GetValue("OGFont_Orientation",typeof(int)));
			// Bold Bool
			SetBold((bool)info.GetValue("OGFont_Bold",typeof(bool)));
			// Italic Bool
			SetItalic((bool)info.GetValue("OGFont_italic",typeof(bool)));
			// Underline Bool
			SetUnderLine((bool)info.GetValue("OGFont_UnderLine",typeof(bool)));
			// StrikeOut Bool
			SetStrikeOut((bool)info.GetValue("OGFont_StrikeOut",typeof(bool)));
		}

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">Data to populate.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// All seven values are written even when they are not included. The restoring
			// constructor sets each of them, so a restored font marks every aspect included whose
			// value its setter accepts.
			info.AddValue("OGFont_Name",FaceName);
			info.AddValue("OGFont_Size",Size);
			info.AddValue("OGFont_Orientation",Orientation);
			info.AddValue("OGFont_Bold",Bold);
			info.AddValue("OGFont_italic",Italic);
			info.AddValue("OGFont_UnderLine",UnderLine);
			info.AddValue("OGFont_StrikeOut",StrikeOut);
		}
		#endregion Serialization

		#region ICloneable Members
		public object Clone()
		{
			return new OGFont(this);
		}
		#endregion

		#region Overrides
		/// <summary>
		/// This call has been overloaded from System::Object.  
		/// Called when using Debug.WriteLine(obj), for example.
		/// </summary>
		/// <returns>Face name and size.</returns>
		public override string ToString()
		{
			return FaceName + ", " + Size.ToString();
		}
		#endregion Overrides

		#region Protected methods
		protected void SetBold(bool value)		
		{
			fontBits[StyleInfo.sBold] = System.Convert.ToInt32(value); 
			this.includeBold = true;
		}
 
		protected void SetItalic(bool value)
		{
			fontBits[StyleInfo.sItalic] = System.Convert.ToInt32(value); 
			this.includeItalic = true;			
		}

		protected void SetUnderLine(bool value)
		{
			fontBits[StyleInfo.sUnderLine] = System.Convert.ToInt32(value); 	
			this.includeUnderLine = true;
		}

		protected void SetStrikeOut(bool value)
		{
			fontBits[StyleInfo.sStrikeOut] = System.Convert.ToInt32(value);
			this.includeStrikeOut = true;			

		}

		protected void SetOrientation(int value)
		{
			// Values above 360 are reduced by whole turns: 725 gives turns = 2 and stores 725 - 720 =
			// 5. Exactly 360 and negative values are stored unchanged.
			int turns = (value > 360)? value / 360 : 0;
			fontBits[StyleInfo.sOrientation] = value -turns*360;
			this.includeOrientation = true;			
		}

		protected void SetFaceName(string value)
		{
			if(value == null || value.Length == 0)
				return;
			// An unknown face name returns -1, which leaves both the stored face and
			// IncludeFaceName untouched.
			int index = StyleInfo.GetFaceNameIndex(value);
			if(index == -1)
				return;
			fontBits[StyleInfo.sFnIndex] = index;
			this.includeFaceName = true;			
		}

		protected void SetSize(int value)
		{
			// Sizes outside 1..1023 are ignored silently, leaving the previous size and
			// IncludeSize as they were.
			if(value <= 0 || value > 1023)
				return;
			fontBits[StyleInfo.sSize] = value;
			this.includeSize = true;			
		}
		#endregion
	}
}
