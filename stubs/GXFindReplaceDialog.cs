// Stand-in for the engine's find-replace dialog, a host dialog: a plain, modeless Windows Forms
// dialog over the grid's form. Find Next makes the next cell holding the text current; Replace
// replaces the text in the current cell and finds the next; Replace All replaces it in every cell.
using System;
using System.Drawing;
using System.Windows.Forms;

internal class GXFindReplaceDialog : Form
{
	readonly GXGridCore m_core;
	readonly TextBox m_findText = new TextBox();
	readonly TextBox m_replaceText = new TextBox();
	readonly Label m_replaceLabel = new Label();
	readonly CheckBox m_matchCase = new CheckBox();
	readonly Button m_findNext = new Button();
	readonly Button m_replace = new Button();
	readonly Button m_replaceAll = new Button();
	readonly Button m_close = new Button();
	readonly Label m_status = new Label();
	bool m_replaceMode;

	internal GXFindReplaceDialog(GXGridCore core)
	{
		m_core = core;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		ClientSize = new Size(360, 130);

		Label findLabel = new Label();
		findLabel.Text = "Find what:";
		findLabel.SetBounds(8, 11, 80, 16);
		m_findText.SetBounds(90, 8, 170, 20);
		m_replaceLabel.Text = "Replace with:";
		m_replaceLabel.SetBounds(8, 39, 80, 16);
		m_replaceText.SetBounds(90, 36, 170, 20);
		m_matchCase.Text = "Match case";
		m_matchCase.SetBounds(8, 66, 120, 20);
		m_status.SetBounds(8, 100, 250, 20);

		m_findNext.Text = "Find Next";
		m_findNext.SetBounds(270, 6, 82, 24);
		m_findNext.Click += delegate { FindNext(); };
		m_replace.Text = "Replace";
		m_replace.SetBounds(270, 34, 82, 24);
		m_replace.Click += delegate { Replace(); };
		m_replaceAll.Text = "Replace All";
		m_replaceAll.SetBounds(270, 62, 82, 24);
		m_replaceAll.Click += delegate { ReplaceAll(); };
		m_close.Text = "Close";
		m_close.SetBounds(270, 96, 82, 24);
		m_close.Click += delegate { Close(); };

		Controls.AddRange(new Control[] { findLabel, m_findText, m_replaceLabel, m_replaceText, m_matchCase, m_status,
			m_findNext, m_replace, m_replaceAll, m_close });
		AcceptButton = m_findNext;
		CancelButton = m_close;
		ReplaceMode = false;
	}

	/// <summary>True for the Replace dialog, false for the Find dialog.</summary>
	internal bool ReplaceMode
	{
		get { return m_replaceMode; }
		set
		{
			m_replaceMode = value;
			Text = value ? "Replace" : "Find";
			m_replaceLabel.Visible = m_replaceText.Visible = m_replace.Visible = m_replaceAll.Visible = value;
		}
	}

	internal string FindText
	{
		get { return m_findText.Text; }
		set { m_findText.Text = value; }
	}

	internal string ReplaceText
	{
		get { return m_replaceText.Text; }
		set { m_replaceText.Text = value; }
	}

	internal bool MatchCase
	{
		get { return m_matchCase.Checked; }
		set { m_matchCase.Checked = value; }
	}

	/// <summary>Makes the next cell holding the text current; false when no cell holds it.</summary>
	internal bool FindNext()
	{
		return Report(m_core.FindNext(FindText, MatchCase));
	}

	/// <summary>Replaces the text in the current cell when it holds it, then finds the next cell holding it.</summary>
	internal bool Replace()
	{
		return Report(m_core.ReplaceNext(FindText, ReplaceText, MatchCase));
	}

	/// <summary>Replaces the text in every cell; returns how many cells changed.</summary>
	internal int ReplaceAll()
	{
		int count = m_core.ReplaceAll(FindText, ReplaceText, MatchCase);
		m_status.Text = count + " cell(s) replaced.";
		return count;
	}

	bool Report(bool found)
	{
		m_status.Text = found ? "" : "The text was not found.";
		return found;
	}
}
