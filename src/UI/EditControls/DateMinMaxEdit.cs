/*
 * Edits a date range with two nullable date editors on either side of a caption label. The Resize
 * handler takes the width left after the caption and its two margins, splits it equally between
 * the editors, and places the label and the second editor after the first. A value change in
 * either editor raises that editor's own event and then the combined EitherValueChanged event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HomeBase.UI.EditControls
{
	public class DateMinMaxEdit : DevExpress.XtraEditors.XtraUserControl
	{
		#region Event Handlers

		/// <summary>
		/// Subscribers here are called after the min-specific or max-specific subscribers,
		/// whichever side changed.
		/// </summary>
		private System.EventHandler _eitherValueChanged;
		private System.EventHandler _minValueChanged;
		private System.EventHandler _maxValueChanged;
		#endregion


		private DevExpress.XtraEditors.DateEdit dateMin;
		private DevExpress.XtraEditors.LabelControl labelTo;
		private DevExpress.XtraEditors.DateEdit dateMax;

		/// <summary>
		/// Pixel gap on each side of the caption; setting it through RangeCaptionMargin re-runs the
		/// layout at once.
		/// </summary>
		private int _labelMargin = 4;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DateMinMaxEdit()
		{
			InitializeComponent();
			this.labelTo.Text = ResourceFiles.UserInterface.MinMax_To;
		}

		private void OnResize(object sender, System.EventArgs e)
		{
			// The label auto-sizes horizontally, so its current width is used; a caption changed
			// through RangeCaption is not laid out again until the next resize or margin change.
			int textWidth = labelTo.Width;
			int margin		= this._labelMargin;
			// Example with the designer sizes: 223 - (2*4 + 10) = 205, so each editor gets 102 by
			// integer division and one pixel stays unused.
			int width			= this.Width - (2*margin + textWidth);

			this.dateMin.Width = width / 2;
			// dateMin.Left is never set here, so the first editor keeps its designer position at
			// 0.
			this.labelTo.Left = this.dateMin.Right + margin;
			this.dateMax.Width = width / 2;
			this.dateMax.Left = this.labelTo.Right + margin;
		}

		#region Properties
		public int RangeCaptionMargin
		{
			get { return _labelMargin; }
			set 
			{ 
				_labelMargin = value;
				// Null EventArgs is passed because OnResize never reads its arguments.
				OnResize(this, null);
			}
		}
		public string RangeCaption
		{
			get { return labelTo.Text; }
			set { labelTo.Text = value; }
		}

		#region Public Events
		public event System.EventHandler EitherValueChanged
		{
			add { _eitherValueChanged += value; }
			remove { _eitherValueChanged -= value; }
		}
		public event System.EventHandler MinValueChanged
		{
			add { _minValueChanged += value;  }
			remove { _minValueChanged -= value; }
		}
		public event System.EventHandler MaxValueChanged
		{
			add { _maxValueChanged += value; }
			remove { _maxValueChanged -= value; }
		}
		#endregion

		public DateTime? MinValue 
		{
			// The as-cast gives null when the editor is empty or holds anything other than a
			// DateTime.
			get { return this.dateMin.EditValue as DateTime?; }
			set { this.dateMin.EditValue = value; }
		}
		public DateTime? MaxValue
		{
			get { return this.dateMax.EditValue as DateTime?; }
			set { this.dateMax.EditValue = value; }
		}

		/// <summary>
		/// Each cleared editor that held a value raises its own change path, so one call can raise
		/// EitherValueChanged twice.
		/// </summary>
		public void ClearMinMax()
		{
			dateMin.EditValue = null;
			dateMax.EditValue = null;
		}
		#endregion

		#region Private Event Handlers
		private void OnDateMinEditValueChanged(object sender, System.EventArgs e)
		{
			FireMinValueChange(e, true);
		}
		private void OnDateMaxEditValueChanged(object sender, System.EventArgs e)
		{
			FireMaxValueChange(e, true);
		}
		/// <summary>
		/// fireEitherAsWell lets a caller raise only the specific event; both current callers pass
		/// true.
		/// </summary>
		private void FireMinValueChange(System.EventArgs e, bool fireEitherAsWell)
		{
			if (_minValueChanged != null)
				_minValueChanged(this, e);
			if (fireEitherAsWell)
				FireEitherValueChange(e);
		}
		private void FireMaxValueChange(System.EventArgs e, bool fireEitherAsWell)
		{
			if (_maxValueChanged != null)
				_maxValueChanged(this, e);
			if (fireEitherAsWell)
				FireEitherValueChange(e);
		}
		private void FireEitherValueChange(System.EventArgs e)
		{
			// The delegate is null when nothing has subscribed, so it is checked before invoking.
			if (_eitherValueChanged != null)
				_eitherValueChanged(this, e);
		}
		#endregion



		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dateMin = new DevExpress.XtraEditors.DateEdit();
			this.labelTo = new DevExpress.XtraEditors.LabelControl();
			this.dateMax = new DevExpress.XtraEditors.DateEdit();
			((System.ComponentModel.ISupportInitialize)(this.dateMin.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateMin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateMax.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateMax.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// dateMin
			// 
			this.dateMin.EditValue = null;
			this.dateMin.Location = new System.Drawing.Point(0, 0);
			this.dateMin.Name = "dateMin";
			// 
			// dateMin.Properties
			// 
			this.dateMin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.dateMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			// 
			// dateMin.Properties.VistaTimeProperties
			// 
			this.dateMin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateMin.Size = new System.Drawing.Size(100, 20);
			this.dateMin.TabIndex = 0;
			this.dateMin.EditValueChanged += new System.EventHandler(this.OnDateMinEditValueChanged);
			// 
			// labelTo
			// 
			this.labelTo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelTo.Location = new System.Drawing.Point(106, 4);
			this.labelTo.Name = "labelTo";
			this.labelTo.Size = new System.Drawing.Size(10, 13);
			this.labelTo.TabIndex = 2;
			this.labelTo.Text = ResourceFiles.UserInterface.MinMax_To;
			// 
			// dateMax
			// 
			this.dateMax.EditValue = null;
			this.dateMax.Location = new System.Drawing.Point(122, 0);
			this.dateMax.Name = "dateMax";
			// 
			// dateMax.Properties
			// 
			this.dateMax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.dateMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			// 
			// dateMax.Properties.VistaTimeProperties
			// 
			this.dateMax.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateMax.Size = new System.Drawing.Size(100, 20);
			this.dateMax.TabIndex = 3;
			this.dateMax.EditValueChanged += new System.EventHandler(this.OnDateMaxEditValueChanged);
			// 
			// DateMinMaxEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.dateMax);
			this.Controls.Add(this.labelTo);
			this.Controls.Add(this.dateMin);
			this.Name = "DateMinMaxEdit";
			this.Size = new System.Drawing.Size(223, 22);
			this.Resize += new System.EventHandler(this.OnResize);
			((System.ComponentModel.ISupportInitialize)(this.dateMin.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateMin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateMax.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateMax.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


	}
}
