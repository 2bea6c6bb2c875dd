/*
 * Modal dialog that adjusts listing prices through a PricePartnerHelper, which holds the selection
 * and all the price arithmetic. ShowPricePartner loads the selection into the helper, fills the
 * statistics once, then shows the dialog. Every change to a radio button or to the amount pushes
 * the whole current choice back into the helper and refreshes the statistics and the Apply button.
 * Apply may ask for confirmation, then runs the helper's change in a background progress worker
 * and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using HomeBase.ResourceFiles;
using HomeBase.UI.BackgroundWorkers;

namespace HomeBase.UI.Listings
{
	/// <summary>
	/// Raises or lowers the prices of the selected listings by a percentage or an absolute amount,
	/// showing the current and adjusted lowest and highest prices before applying.
	/// </summary>
	public class PricePartner : XtraForm
	{
		private readonly PricePartnerHelper _helper = new PricePartnerHelper();
		private readonly RadioButton increaseRadio;
		private readonly RadioButton decreaseRadio;
		private readonly RadioButton percentRadio;
		private readonly RadioButton absoluteRadio;
		private readonly NumericUpDown amountEdit;
		private readonly Label statsLabel;
		private readonly Button applyButton;

		public PricePartner()
		{
			Text = UserInterface.PricePartner_Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 300);
			Label description = new Label { Text = UserInterface.PricePartner_Description, Location = new Point(12, 10), Size = new Size(396, 36) };
			GroupBox action = new GroupBox { Text = UserInterface.PricePartner_PricingAction, Location = new Point(12, 50), Size = new Size(396, 50) };
			// The increase/decrease pair and the percent/absolute pair sit in separate group
			// boxes, so each pair is mutually exclusive only within itself. Each pair starts with
			// its first option checked.
			increaseRadio = new RadioButton { Name = "increaseRadio", Text = UserInterface.PricePartner_IncreasePrices, Location = new Point(10, 20), AutoSize = true, Checked = true };
			decreaseRadio = new RadioButton { Name = "decreaseRadio", Text = UserInterface.PricePartner_DecreasePrices, Location = new Point(200, 20), AutoSize = true };
			action.Controls.AddRange(new Control[] { increaseRadio, decreaseRadio });
			GroupBox parameters = new GroupBox { Text = UserInterface.PricePartner_PricingParameters, Location = new Point(12, 105), Size = new Size(396, 75) };
			percentRadio = new RadioButton { Name = "percentRadio", Text = UserInterface.PricePartner_ByPercentage, Location = new Point(10, 20), AutoSize = true, Checked = true };
			absoluteRadio = new RadioButton { Name = "absoluteRadio", Text = UserInterface.PricePartner_ByAbsoluteAmount, Location = new Point(200, 20), AutoSize = true };
			// The amount is non-negative with two decimals. The direction of the change comes from
			// the increase/decrease radios, not from the sign of the amount.
			amountEdit = new NumericUpDown { Name = "amountEdit", Location = new Point(10, 45), Width = 120, DecimalPlaces = 2, Maximum = 1000000 };
			parameters.Controls.AddRange(new Control[] { percentRadio, absoluteRadio, amountEdit });
			statsLabel = new Label { Name = "statsLabel", Location = new Point(12, 186), Size = new Size(396, 70) };
			applyButton = new Button { Name = "applyButton", Text = UserInterface.General_Apply, Location = new Point(252, 265), Size = new Size(75, 25) };
			applyButton.Click += OnApplyClicked;
			Button cancel = new Button { Name = "cancelButton", Text = UserInterface.General_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(333, 265), Size = new Size(75, 25) };
			Controls.AddRange(new Control[] { description, action, parameters, statsLabel, applyButton, cancel });
			CancelButton = cancel;
			// Handlers are attached only after the initial Checked values are set, so building the
			// form never calls the helper before Initialize. Switching a pair raises
			// CheckedChanged on both radios. The update therefore runs twice, and each run reads
			// the full current state.
			foreach (RadioButton radio in new[] { increaseRadio, decreaseRadio, percentRadio, absoluteRadio })
			{
				radio.CheckedChanged += (s, e) => UpdateAdjustment();
			}
			amountEdit.ValueChanged += (s, e) => UpdateAdjustment();
		}

		public void ShowPricePartner(Form owner, List<XPObject> selection)
		{
			_helper.Initialize(selection);
			UpdateAdjustment();
			ShowDialog(owner);
			// The dialog disposes itself after closing, so each instance can be shown only once.
			Dispose();
		}

		private void UpdateAdjustment()
		{
			if (increaseRadio.Checked) _helper.SetForPriceIncrease(); else _helper.SetForPriceDecrease();
			// The percentage is stored as a fraction. For example, an amount of 15 is sent as
			// 0.15, while in absolute mode 15 is sent unchanged.
			if (percentRadio.Checked) _helper.SetPercentagePriceChange((double)amountEdit.Value / 100);
			else _helper.SetAbsolutePriceChange((double)amountEdit.Value);
			statsLabel.Text = string.Format("{0} {1} / {2} {3}\n{4} {5}\n{6} {7} / {8}",
				UserInterface.PricePartner_LowestPrice, _helper.LowestPriceString,
				UserInterface.PricePartner_HighestPrice, _helper.HighestPriceString,
				UserInterface.PricePartner_AveragePrice, _helper.AveragePriceString,
				UserInterface.PricePartner_AdjustedTo, _helper.AdjustedLowestPriceString, _helper.AdjustedHighestPriceString);
			applyButton.Enabled = _helper.IsValidPriceChange();
		}

		private void OnApplyClicked(object sender, EventArgs e)
		{
			// The warning is shown only when the helper reports that some prices would become
			// zero. Cancelling it leaves the dialog open with nothing applied.
			if (_helper.WillCausePricesOfZero() &&
				XtraMessageBox.Show(UserInterface.PricePartner_WarningSomeNotValid, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
			{
				return;
			}
			BackgroundProgressWorker worker = new BackgroundProgressWorker(Text, UserInterface.PricePartner_ApplyingChanges,
				(w, param) => _helper.ApplyPriceChanges((BackgroundProgressWorker)w));
			worker.DoWorkInBackground(null);
			// Setting DialogResult on a modal form closes it, which returns control to
			// ShowPricePartner.
			DialogResult = DialogResult.OK;
		}
	}
}
