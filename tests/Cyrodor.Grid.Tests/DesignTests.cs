/*
 * Tests the grid's design-time support in two ways. The first test loads an empty Form1 into a
 * design surface, keeping the C# written back, and adds a grid component. It edits cells through
 * the grid window's key calls, as a user would, and counts each cell statement in the written
 * code. It then checks that a click on a cell selects the grid and that removing the grid raises
 * an error mentioning Shift+Del. The second test sets designer cells inside BeginInit/EndInit, as
 * generated code would, and reads them back through the grid's indexer at run time.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cyrodor.Grid.Design;
using Microsoft.CSharp;
using Xunit;

namespace Cyrodor.Grid.Tests
{
	public class DesignTests
	{
		// Loads an empty Form1 into the design surface and keeps, as C#, the code it writes back.
		private class FormLoader : CodeDomDesignerLoader
		{
			public string Code;
			protected override CodeDomProvider CodeDomProvider { get { return new CSharpCodeProvider(); } }
			protected override ITypeResolutionService TypeResolutionService { get { return new TypeResolver(); } }

			/// <summary>
			/// The unit holds only Form1, with an empty InitializeComponent, so the loaded root
			/// form starts with no child components and the grid is the only one the test adds.
			/// </summary>
			protected override CodeCompileUnit Parse()
			{
				CodeTypeDeclaration form = new CodeTypeDeclaration("Form1");
				form.BaseTypes.Add(typeof(Form));
				form.Members.Add(new CodeMemberMethod { Name = "InitializeComponent" });
				CodeCompileUnit unit = new CodeCompileUnit();
				unit.Namespaces.Add(new CodeNamespace("Designed") { Types = { form } });
				return unit;
			}

			/// <summary>
			/// Each write replaces Code, so the assertions read only the most recently generated
			/// unit.
			/// </summary>
			protected override void Write(CodeCompileUnit unit)
			{
				StringWriter writer = new StringWriter();
				CodeDomProvider.GenerateCodeFromCompileUnit(unit, writer, new CodeGeneratorOptions());
				Code = writer.ToString();
			}
		}

		// Mono's CodeDomDesignerLoader does not load without one.
		private class TypeResolver : ITypeResolutionService
		{
			public Assembly GetAssembly(AssemblyName name) { return Assembly.Load(name); }
			public Assembly GetAssembly(AssemblyName name, bool throwOnError) { return Assembly.Load(name); }
			public string GetPathOfAssembly(AssemblyName name) { return null; }
			public Type GetType(string name) { return GetType(name, false, false); }
			public Type GetType(string name, bool throwOnError) { return GetType(name, throwOnError, false); }
			public void ReferenceAssembly(AssemblyName name) { }

			/// <summary>
			/// Type.GetType is tried first, then each loaded assembly in turn, and the first match
			/// is returned; throwOnError is not passed on, so an unknown name yields null.
			/// </summary>
			public Type GetType(string name, bool throwOnError, bool ignoreCase)
			{
				return Type.GetType(name, false, ignoreCase) ?? AppDomain.CurrentDomain.GetAssemblies()
					.Select(a => a.GetType(name, false, ignoreCase)).FirstOrDefault(t => t != null);
			}
		}

		// The cell is made current and given its value; a key typed into it raises ModifyCell, on
		// which the grid's designer writes the code, and Esc leaves the value as it was.
		private static void SetCell(GridControl grid, uint row, uint col, string value)
		{
			Assert.True(grid.Core.MoveTo(row, col, ScrollEventType.ThumbPosition));
			grid.CurrentCell.Style.Value = value;
			grid.Core.Window.GridKeyChar('x');
			grid.Core.Window.GridKeyDown(Keys.Escape);
			Assert.Equal(value, grid.CurrentCell.Style.Value);
		}

		private static int Count(string code, string text)
		{
			// Splitting on text gives one more piece than there are occurrences: "a;b;" split on
			// ";" gives three pieces, so the count is two.
			return code.Split(new string[] { text }, StringSplitOptions.None).Length - 1;
		}

		[Fact]
		public void DesignSurfaceWritesTheCellStatements()
		{
			using (DesignSurface surface = new DesignSurface())
			using (Form window = new Form())
			{
				FormLoader loader = new FormLoader();
				surface.BeginLoad(loader);
				Assert.True(surface.IsLoaded, "the design surface did not load");
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				Control view = (Control)surface.View;
				// CreateComponent sites the grid in the host, which is what lets host.GetDesigner
				// return its designer below.
				GridControl grid = (GridControl)host.CreateComponent(typeof(GridControl), "gridControl1");
				((Form)host.RootComponent).Controls.Add(grid);
				// The properties are set through their descriptors, as a designer's property grid
				// would set them.
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(grid);
				properties["RowCount"].SetValue(grid, 9u);
				properties["ColCount"].SetValue(grid, 6u);
				properties["FrozenRows"].SetValue(grid, 1u);
				properties["FrozenCols"].SetValue(grid, 1u);
				GridControlDesigner designer = Assert.IsType<GridControlDesigner>(host.GetDesigner(grid));
				// The serializer keeps cell statements only once the grid has a window: the surface's
				// view is shown, as a designer shows it.
				view.Dock = DockStyle.Fill;
				window.Controls.Add(view);
				window.Show();
				// DoEvents lets the shown window create its handles, which the next assertion
				// requires.
				Application.DoEvents();
				Assert.True(grid.IsHandleCreated);

				// A value typed into a cell is written on Enter, and stays when the current cell moves on.
				Assert.True(grid.Core.MoveTo(2, 2, ScrollEventType.ThumbPosition));
				Assert.True(grid.Core.Window.GridKeyChar('H'));
				// Single() fails unless the typed 'H' opened exactly one TextBox in the grid
				// window; the test expects its selected text to follow the H, so the cell reads
				// "Hello".
				grid.Core.Window.Controls.OfType<TextBox>().Single().SelectedText = "ello";
				grid.Core.Window.GridKeyDown(Keys.Enter);
				Assert.True(grid.Core.MoveTo(1, 2, ScrollEventType.ThumbPosition));
				// The alignment is set without typing; the SetCell call that follows types into
				// the same cell, and the assertions expect both its value and this alignment in
				// the code.
				grid.CurrentCell.Style.HorzAlign = HorizontalAlignment.Right;
				SetCell(grid, 1, 2, "abc");
				SetCell(grid, 3, 1, "xyz");

				// Each cell's statement once, though Mono serializes the grid twice per flush.
				Assert.Equal(1, Count(loader.Code, "this.gridControl1.GetDesignerCell(2, 2).Style.Value = \"Hello\";"));
				Assert.Equal(1, Count(loader.Code, "this.gridControl1.GetDesignerCell(1, 2).Style.Value = \"abc\";"));
				Assert.Equal(1, Count(loader.Code, "this.gridControl1.GetDesignerCell(1, 2).Style.HorzAlign = Cyrodor.Grid.HorizontalAlignment.Right;"));
				Assert.Equal(1, Count(loader.Code, "this.gridControl1.GetDesignerCell(3, 1).Style.Value = \"xyz\";"));
				// Every cell statement must address its cell by row and column through
				// GetDesignerCell, never through the current cell.
				Assert.DoesNotContain("CurrentCell", loader.Code);

				// A click on a cell selects the grid; removing it in a Delete without Shift is refused.
				ISelectionService selection = (ISelectionService)surface.GetService(typeof(ISelectionService));
				// The form is selected first, so the later assertion shows that the click moved
				// the selection to the grid.
				selection.SetSelectedComponents(new object[] { host.RootComponent });
				// The click point is 5 pixels inside the top-left corner of cell (2, 2), so the
				// hit test lands inside that cell.
				System.Drawing.Rectangle cell = grid.Core.CurrentLayout.CellRect(2, 2);
				grid.Core.Window.GridButtonDown(MouseButtons.Left, new System.Drawing.Point(cell.X + 5, cell.Y + 5), 0);
				Assert.Same(grid, selection.PrimarySelection);
				// The removal is checked inside an open transaction named like a delete; the
				// exception's message must mention Shift+Del.
				using (DesignerTransaction delete = host.CreateTransaction("Delete gridControl1"))
					Assert.Contains("Shift+Del", Assert.ThrowsAny<Exception>(() => designer.OnComponentRemoving(host, new ComponentEventArgs(grid))).Message);
			}
		}

		[Fact]
		public void DesignerCellsShowAtRunTime()
		{
			using (Form form = new Form())
			{
				GridControl grid = new GridControl();
				((ISupportInitialize)grid).BeginInit();
				grid.RowCount = 9u;
				grid.ColCount = 6u;
				grid.GetDesignerCell(1, 2).Style.Value = "abc";
				grid.GetDesignerCell(1, 2).Style.HorzAlign = HorizontalAlignment.Right;
				grid.GetDesignerCell(3, 1).Style.Value = "xyz";
				grid.GetDesignerCell(2, 2).Formula = "=1+2";
				form.Controls.Add(grid);
				((ISupportInitialize)grid).EndInit();
				form.Show();
				Application.DoEvents();

				Assert.Equal(9u, grid.RowCount);
				Assert.Equal(6u, grid.ColCount);
				Assert.Equal("abc", grid[1, 2].Style.Value);
				Assert.Equal(HorizontalAlignment.Right, grid[1, 2].Style.HorzAlign);
				Assert.Equal("xyz", grid[3, 1].Style.Value);
				Assert.Equal("=1+2", grid[2, 2].Style.Value);
				// A formula given through the designer cell reads back as the cell's value, and
				// the cell's type is typeExpression.
				Assert.Equal(StyleValueType.typeExpression, grid[2, 2].Style.TypeOf);
				form.Close();
			}
		}
	}
}
