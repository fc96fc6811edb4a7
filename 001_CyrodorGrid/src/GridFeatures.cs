/*
 * Grid feature switches, shown in the designer as an expandable property. EnableFormulaEngine can
 * be set only while bCanSetProperties is true. That holds from construction until EndInit, and
 * again from BeginInit to the next EndInit. The other switches are plain flags, except that
 * turning IntelliMouse on also turns the mouse wheel on.
 */
using System;
using System.ComponentModel;

namespace Cyrodor.Grid
{
	/// <summary>
	/// Summary description for GridFeatures.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridFeatures : ISupportInitialize
	{
		private bool bEnableIntelliMouse;
		private bool bEnableFormulaEngine;
		/// <summary>
		/// Starts true so that a new instance can be configured before EndInit; only the
		/// EnableFormulaEngine setter checks it.
		/// </summary>
		private bool bCanSetProperties;
		private bool bEnableWorkSheetFunctions;
		private bool bEnableScrollTips;
		private bool bEnableMouseWheel;
		private bool bEnableCellTips;
		private bool bEnableToolTips;
		private bool bEnableFindReplace;

		public GridFeatures()
		{
			bCanSetProperties = true;
		}

		public virtual void BeginInit()
		{
			bCanSetProperties = true;
		}

		public virtual void EndInit()
		{
			// From here on, setting EnableFormulaEngine throws InvalidOperationException until
			// BeginInit is called again.
			bCanSetProperties = false;
		}
	
		[Category("Grid Features")]
		[Description("Determines whether formula engine is enabled.\n\n" +
			"EnableWorkSheetFunctions MUST also be set to true to use this feature.\n\n" +
			"EnableFormulaEngine is false by default.")]
		[DefaultValue(false)]
		public bool EnableFormulaEngine
		{
			get
			{
				return bEnableFormulaEngine ;
			}
			set
			{
				//Throw an exception if this is called outside the initialization
				if (bCanSetProperties == false)
					throw new InvalidOperationException("EnableFormulaEngine must be set during initialization.  Use the designer to set this property.");
				bEnableFormulaEngine = value ;
			}
	
		}
	
		[Description("Determines whether worksheet functions are enabled.\n\n" +
		 	"EnableFormulaEngine MUST also be set to true to use this feature.\n\n" +
			"EnableWorkSheetFunctions is false by default.")]
		[DefaultValue(false)]
		public bool EnableWorkSheetFunctions
		{
			get
			{
				return bEnableWorkSheetFunctions ;
			}
			set
			{
				// This setter has no initialization guard and does not check EnableFormulaEngine;
				// the two flags are stored independently.
				bEnableWorkSheetFunctions = value ;
			}
	
		}
		
		[Description("Determines whether scroll tips are enabled.\n\n" +
		 	"EnableScrollTips is false by default.")]
		[DefaultValue(false)]
		public bool  EnableScrollTips
		{
			get
			{
				return bEnableScrollTips ;
			}
			set
			{
				bEnableScrollTips = value ;
			}
		}

		[Description("Determines whether Intelli Mouse support is enabled.\n\n" +
		 	"EnableIntelliMouse is false by default.")]
		[DefaultValue(false)]
		public bool EnableIntelliMouse
		{
			get
			{
				return bEnableIntelliMouse ;
			}
			set
			{
				bEnableIntelliMouse = value ;
				// Enabling only cascades one way: setting false leaves EnableMouseWheel unchanged,
				// so turning IntelliMouse on and then off still leaves the wheel on.
				if (value)
				{
					bEnableMouseWheel = true ;
				}
			}
		}

		[Description("Determines whether mouse wheel support is enabled.\n\n" +
		 	"EnableMouseWheel is false by default.")]
		[DefaultValue(false)]
		public bool EnableMouseWheel
		{
			get
			{
				return bEnableMouseWheel ;
			}
			set
			{
				bEnableMouseWheel = value ;
			}
		}

		[Description("Determines whether cell tips are enabled.\n\n" +
		 	"EnableCellTips is false by default.")]
		[DefaultValue(false)]
		public bool EnableCellTips
		{
			get
			{
				return bEnableCellTips ;
			}
			set
			{
				bEnableCellTips = value ;
			}
		}
		
		[Description("Determines whether tool tips are enabled.\n\n" +
		 	"EnableToolTips is false by default.")]
		[DefaultValue(false)]
		public bool EnableToolTips
		{
			get
			{
				return bEnableToolTips ;
			}
			set
			{
				bEnableToolTips = value ;
			}
		}
		
		[Description("Determines whether FindReplace is enabled.\n\n" +
		 	"EnableFindReplace is false by default.")]
		[DefaultValue(false)]
		public bool EnableFindReplace
		{
			get
			{
				return bEnableFindReplace ;
			}
			set
			{
				bEnableFindReplace = value ;
			}
		}
	}
}
