/*
 * Lays the two editors and the caption into three table columns, the editors sharing the spare
 * width equally, and forwards a change in either editor as EitherValueChanged. Reads go through
 * ReadNumber, writes go straight to EditValue, and SetMask gives both editors the same mask.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;

namespace HomeBase.UI.EditControls
{
	/// <summary>
	/// Pairs two numeric text editors around a "to" caption for range filters; either end may be
	/// empty. Values are returned as text, null when empty or not a number.
	/// </summary>
	public class MinMaxEdit : XtraUserControl
	{
		private readonly TextEdit textMin;
		private readonly TextEdit textMax;
		private readonly LabelControl labelTo;

		public MinMaxEdit()
		{
			textMin = new TextEdit();
			textMin.Name = "textMin";
			textMax = new TextEdit();
			textMax.Name = "textMax";
			labelTo = new LabelControl();
			labelTo.Name = "labelTo";
			labelTo.Text = ResourceFiles.UserInterface.MinMax_To;
			labelTo.AutoSize = true;
			textMin.EditValueChanged += OnValueChanged;
			textMax.EditValueChanged += OnValueChanged;

			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 3;
			table.RowCount = 1;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			textMin.Dock = DockStyle.Fill;
			textMax.Dock = DockStyle.Fill;
			table.Controls.Add(textMin, 0, 0);
			table.Controls.Add(labelTo, 1, 0);
			table.Controls.Add(textMax, 2, 0);
			Controls.Add(table);
			Name = "MinMaxEdit";
			Size = new System.Drawing.Size(223, 24);
		}

		public event EventHandler EitherValueChanged;

		public string MinValue
		{
			get { return ReadNumber(textMin); }
			// The text is stored as given and only checked when read back.
			set { textMin.EditValue = value; }
		}

		public string MaxValue
		{
			get { return ReadNumber(textMax); }
			set { textMax.EditValue = value; }
		}

		public void SetMask(MaskType maskType, string editMask)
		{
			foreach (TextEdit edit in new[] { textMin, textMax })
			{
				edit.Properties.Mask.MaskType = maskType;
				edit.Properties.Mask.EditMask = editMask;
				edit.Properties.Mask.UseMaskAsDisplayFormat = true;
			}
		}

		/// <summary>
		/// Each editor can raise EitherValueChanged on its own, so listeners may see two events.
		/// </summary>
		public void ClearMinMax()
		{
			textMin.EditValue = null;
			textMax.EditValue = null;
		}

		/// <summary>
		/// Parses with the current culture and NumberStyles.Any and returns the number
		/// re-formatted, so input comes back normalised: under an en-US culture "1,500" is returned
		/// as "1500". Empty or unparsable text gives null.
		/// </summary>
		private static string ReadNumber(TextEdit edit)
		{
			string text = Convert.ToString(edit.EditValue);
			double value;
			if (string.IsNullOrEmpty(text) || !double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out value))
			{
				return null;
			}
			return value.ToString(CultureInfo.CurrentCulture);
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
			if (EitherValueChanged != null)
			{
				EitherValueChanged(this, e);
			}
		}
	}
}
