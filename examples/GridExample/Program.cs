/*
 * Builds a form holding a docked grid of 10 rows and 5 columns, fills a few cells once the grid
 * reports it is initialized, and runs the message loop. An optional delay, taken from the command
 * line or an environment variable, starts a timer that closes the form.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Cyrodor.Grid;

namespace GridExample
{
	// A Form with a GridControl that fills a few cells and styles one.
	// `GridExample.exe --close-after SECONDS` (or GRIDEXAMPLE_CLOSE_AFTER=SECONDS) closes the form after a delay.
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			Application.EnableVisualStyles();

			Form form = new Form();
			form.Text = "Cyrodor.Grid example";
			form.ClientSize = new Size(640, 400);

			GridControl grid = new GridControl();
			grid.Dock = DockStyle.Fill;
			grid.RowCount = 10;
			grid.ColCount = 5;
			form.Controls.Add(grid);

			// The grid starts when its form shows it: fill it then.
			grid.GridInitialized += delegate { Fill(grid); };

			double seconds = CloseAfter(args);
			if (seconds > 0)
			{
				Timer timer = new Timer();
				// A positive delay under one millisecond truncates to 0, which a Windows Forms
				// timer rejects, so it is raised to 1.
				timer.Interval = Math.Max(1, (int)(seconds * 1000));
				timer.Tick += delegate { timer.Stop(); form.Close(); };
				timer.Start();
			}

			Application.Run(form);
			return 0;
		}

		static void Fill(GridControl grid)
		{
			grid[1, 1].Style.Value = "Item";
			grid[1, 2].Style.Value = "Count";
			grid[2, 1].Style.Value = "Apples";
			grid[2, 2].Style.Value = "42";
			grid[3, 1].Style.Value = "Pears";
			grid[3, 2].Style.Value = "7";

			// The Value and Interior setters call Update, which stores the change into the cell
			// when this Style belongs to a grid.
			Style total = grid[4, 2].Style;
			total.Value = "49";
			total.TextColor = Color.DarkBlue;
			total.Interior = OGBrush.OGSolidBrush(Color.LightYellow);
			total.HorzAlign = Cyrodor.Grid.HorizontalAlignment.Right;
		}

		static double CloseAfter(string[] args)
		{
			string text = Environment.GetEnvironmentVariable("GRIDEXAMPLE_CLOSE_AFTER");
			// The last "--close-after" wins over the environment variable; a trailing flag with no
			// value is ignored.
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--close-after")
				{
					text = args[i + 1];
				}
			}
			double seconds;
			// Invariant culture makes "1.5" parse the same in every locale; missing or unparsable
			// text gives 0, so no timer.
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) ? seconds : 0;
		}
	}
}
