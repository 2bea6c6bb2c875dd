/*
 * Shared base for the session, import and export statistics viewers. The base builds a read-only
 * grid, a date picker preset to one month before today, and Delete and Close buttons. Each
 * subclass sets its title and declares its columns through AddColumn in its constructor. It also
 * supplies GetRows and RemoveOlderThan from its own model collection. InitializeForm must be
 * called after construction to bind the rows. Delete asks for confirmation, calls RemoveOlderThan
 * with the chosen day and rebinds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.Statistics
{
	/// <summary>
	/// Common window of the three statistics views: a read-only table of the logged rows, a button
	/// that deletes rows older than a chosen date, and Close.
	/// </summary>
	public abstract class StatisticsForm : XtraForm
	{
		protected readonly DataGridView statisticsGrid;
		private readonly DateTimePicker olderThanDate;

		protected StatisticsForm()
		{
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			ClientSize = new Size(720, 420);
			// AutoGenerateColumns is off, so only the columns added through AddColumn appear, even
			// though the bound row objects carry more properties.
			statisticsGrid = new DataGridView
			{
				Name = "statisticsGrid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
				AllowUserToDeleteRows = false, AutoGenerateColumns = false, RowHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
			};
			// With RightToLeft flow the first control added sits at the right edge: Close is
			// rightmost, then Delete, then the date picker to its left.
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
			Button close = new Button { Name = "closeButton", Text = UserInterface.General_CloseButton, DialogResult = DialogResult.Cancel, Width = 90 };
			Button clear = new Button { Name = "clearButton", Text = UserInterface.General_DeleteButton, Width = 90 };
			clear.Click += OnClearClicked;
			// AddMonths clamps the day to the target month's length, so opening the form on the
			// 31st of a month after a shorter month presets that shorter month's last day.
			olderThanDate = new DateTimePicker { Name = "olderThanDate", Format = DateTimePickerFormat.Short, Width = 110, Value = DateTime.Today.AddMonths(-1) };
			buttons.Controls.AddRange(new Control[] { close, clear, olderThanDate });
			// WinForms docks controls in reverse order of the collection. Because the grid is
			// added first, the bottom panel claims its strip and the Fill grid takes the rest;
			// swapping the two adds would let the grid run under the panel.
			Controls.Add(statisticsGrid);
			Controls.Add(buttons);
			CancelButton = close;
		}

		/// <summary>
		/// Loads the rows; call before ShowDialog.
		/// </summary>
		public void InitializeForm()
		{
			// The subclasses build a fresh List on each call, so rebinding after a delete shows
			// the model's current rows. A plain list raises no change events, so the grid does not
			// update between calls.
			statisticsGrid.DataSource = GetRows();
		}

		/// <summary>
		/// DataPropertyName binds the column to the row property of that name, which also becomes
		/// the column's Name. Format is a .NET format string such as "g" (short date with short
		/// time) or null for the default.
		/// </summary>
		protected void AddColumn(string property, string caption, string format)
		{
			DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = caption, Name = property };
			if (format != null) column.DefaultCellStyle.Format = format;
			statisticsGrid.Columns.Add(column);
		}

		protected abstract IList GetRows();

		protected abstract void RemoveOlderThan(DateTime date);

		private void OnClearClicked(object sender, EventArgs e)
		{
			// The prompt joins the Delete caption, a "<" and the cut-off in the current culture's
			// short date form. Anything but Yes leaves the data untouched.
			if (XtraMessageBox.Show(string.Format("{0} < {1:d}?", UserInterface.General_DeleteButton, olderThanDate.Value), Text,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// .Date drops the picker's time part, so the cut-off passed on is midnight at the
				// start of the chosen day. The grid is reloaded afterwards so removed rows
				// disappear.
				RemoveOlderThan(olderThanDate.Value.Date);
				InitializeForm();
			}
		}
	}

	public class SessionStatisticsForm : StatisticsForm
	{
		public SessionStatisticsForm()
		{
			Text = UserInterface.SessionStatistics_SessionStatistics;
			// Each property name must match a property of the SessionStatistics rows returned by
			// GetRows, otherwise the column has nothing to bind.
			AddColumn("SessionStarted", UserInterface.SessionStatistics_SessionStart, "g");
			AddColumn("SessionEnded", UserInterface.SessionStatistics_SessionEnd, "g");
			AddColumn("ListingsAdded", UserInterface.SessionStatistics_ListingsAdded, null);
			AddColumn("ListingsEdited", UserInterface.SessionStatistics_ListingsEdited, null);
			AddColumn("ListingsDeleted", UserInterface.SessionStatistics_ListingsDeleted, null);
			AddColumn("ListingsAddedBelravel", UserInterface.SessionStatistics_ListingsAddedToSolteBex, null);
			AddColumn("ListingsEditedBelravel", UserInterface.SessionStatistics_ListingsEditedInHomebase, null);
			AddColumn("ListingsDeletedBelravel", UserInterface.SessionStatistics_ListingsDeletedOnSolteBex, null);
			AddColumn("ListingsInvalid", UserInterface.SessionStatistics_ListingsInvalid, null);
			AddColumn("WantsAdded", UserInterface.SessionStatistics_WantsAdded, null);
			AddColumn("WantsEdited", UserInterface.SessionStatistics_WantsEdited, null);
			AddColumn("WantsDeleted", UserInterface.SessionStatistics_WantsDeleted, null);
			AddColumn("WantsAddedBelravel", UserInterface.SessionStatistics_WantsAddedToSolteBex, null);
			AddColumn("WantsEditedBelravel", UserInterface.SessionStatistics_WantsEditedOnSolteBex, null);
			AddColumn("WantsDeletedBelravel", UserInterface.SessionStatistics_WantsDeletedOnSolteBex, null);
			AddColumn("WantsInvalid", UserInterface.SessionStatistics_WantsInvalid, null);
		}

		protected override IList GetRows()
		{
			// GetAllItems is copied into a new List so the grid gets an IList snapshot.
			return new List<DataModel.Xpo.SessionStatistics>(HomeBaseApp.Model.SessionStatistics.GetAllItems());
		}

		protected override void RemoveOlderThan(DateTime date)
		{
			HomeBaseApp.Model.SessionStatistics.RemoveOldLogEntries(date);
		}
	}

	public class ImportStatisticsForm : StatisticsForm
	{
		public ImportStatisticsForm()
		{
			Text = UserInterface.ImportStatistics_ImportStatistics;
			AddColumn("Date", UserInterface.ImportStatistics_ImportDate, "g");
			AddColumn("Listings", UserInterface.ImportStatistics_ListingsImported, null);
			AddColumn("Wants", UserInterface.ImportStatistics_WantsImported, null);
			AddColumn("Clients", UserInterface.ImportStatistics_ClientsImported, null);
			AddColumn("Invoices", UserInterface.ImportStatistics_InvoicesImported, null);
			AddColumn("Catalogs", UserInterface.ImportStatistics_CatalogsImported, null);
		}

		protected override IList GetRows()
		{
			return new List<DataModel.Xpo.ImportStatistics>(HomeBaseApp.Model.ImportStatistics.GetAllItems());
		}

		protected override void RemoveOlderThan(DateTime date)
		{
			HomeBaseApp.Model.ImportStatistics.RemoveOldLogEntries(date);
		}
	}

	public class ExportStatisticsForm : StatisticsForm
	{
		public ExportStatisticsForm()
		{
			Text = UserInterface.ExportStatistics_ExportStatistics;
			AddColumn("Date", UserInterface.ExportStatistics_ExportDate, "g");
			AddColumn("ObjectsExported", UserInterface.ExportStatistics_ExportType, null);
			AddColumn("FileFormat", UserInterface.ExportStatistics_FileFormat, null);
			AddColumn("FileName", UserInterface.ExportStatistics_Filename, null);
			AddColumn("NumberExported", UserInterface.ExportStatistics_NumberExported, null);
		}

		protected override IList GetRows()
		{
			return new List<DataModel.Xpo.ExportStatistics>(HomeBaseApp.Model.ExportStatistics.GetAllItems());
		}

		protected override void RemoveOlderThan(DateTime date)
		{
			HomeBaseApp.Model.ExportStatistics.RemoveOldLogEntries(date);
		}
	}
}
