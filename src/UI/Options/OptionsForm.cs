/*
 * Builds an options dialog entirely in code. AddCheck, AddText and AddNumber each create an
 * editor, register it in a dictionary under its setting key, and place it in a row of the page's
 * table. On Load the dictionary is walked to read every value from the settings service, and OK
 * walks it again to write every value back, so a new setting needs only one Add call. The language
 * combo and the ISBN lookup page are outside the dictionary and are handled by their own code.
 * Cancel closes through its DialogResult without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.Options
{
	/// <summary>
	/// Program options in tabs: General (prompts, automatic ids, language), Bookstore, Bank info,
	/// Taxes and ISBN lookup. Every page reads the settings when the form opens; OK writes them back.
	/// </summary>
	public class OptionsForm : XtraForm
	{
		private readonly TabControl optionsTabs;
		/// <summary>
		/// Control that hosts the ISBN lookup page. It is loaded through its own LoadOptions when
		/// the form opens.
		/// </summary>
		private readonly ISBNLookupOptions isbnLookupOptions;
		private readonly ComboBox languageCombo;
		/// <summary>
		/// Maps a setting key to its editor; the key is also the control's Name. Registering the
		/// same key twice throws from Dictionary.Add.
		/// </summary>
		private readonly Dictionary<string, Control> _settingControls = new Dictionary<string, Control>();

		public OptionsForm()
		{
			Text = UserInterface.Options_Options;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			ClientSize = new Size(620, 520);
			// Created before any Add helper runs, because AddPage appends its pages here.
			optionsTabs = new TabControl { Name = "optionsTabs", Dock = DockStyle.Fill };

			// Each call places the check box in the next row of the page. The last argument is the
			// default used when the setting is absent.
			TableLayoutPanel general = AddPage(UserInterface.Options_Tab_General);
			AddCheck(general, SettingConstants.SETTING_DISABLE_CLOSECONFIRMATION, UserInterface.Options_General_DisableCloseHomebaseConfirmation, false);
			AddCheck(general, SettingConstants.SETTING_DISABLE_SENDUPDATESPROPMPT, UserInterface.Options_General_DisableSendUpdatesPrompt, false);
			AddCheck(general, SettingConstants.SETTING_DISABLE_PROMPTBACKUPONEXIT, UserInterface.Options_General_DisablePromptToBackupOnExit, false);
			AddCheck(general, SettingConstants.SETTING_DISABLE_INVALIDFORUPLOADMESSAGE, UserInterface.Options_General_DisableUploadValidationWarning, false);
			AddCheck(general, SettingConstants.SETTING_ENABLE_UPDATELISITNGQTY, UserInterface.Options_General_UpdateListingQuantity, true);
			AddCheck(general, SettingConstants.SETTING_ENABLE_AUTOPROPERCASING, UserInterface.Options_General_AutomaticProperCasing, false);
			AddCheck(general, SettingConstants.SETTING_HIDE_LISTINGSFILTER, UserInterface.Options_General_HideListingFiltersByDefault, false);
			AddCheck(general, SettingConstants.SETTING_AUTOINC_LISTINGID, UserInterface.Options_General_GenerateListingIDs, true);
			AddCheck(general, SettingConstants.SETTING_AUTOINC_WANTID, UserInterface.Options_General_GenerateWantIDs, true);
			AddCheck(general, SettingConstants.SETTING_AUTOINC_CLIENTID, UserInterface.Options_General_GenerateClientIDs, true);
			AddCheck(general, SettingConstants.SETTING_AUTOINC_INVOICEID, UserInterface.Options_General_GenerateInvoiceIDs, true);
			languageCombo = new ComboBox { Name = "languageCombo", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
			// The combo holds these codes as shown. The current language is selected only if it
			// equals one of them; otherwise nothing is selected and OK leaves the language alone.
			foreach (string language in new[] { "en", "de", "fr", "es", "it" })
			{
				languageCombo.Items.Add(language);
			}
			AddRow(general, UserInterface.Options_General_Language, languageCombo);

			TableLayoutPanel store = AddPage(UserInterface.Options_BookStore_BookStore);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_STORENAME, UserInterface.Options_BookStore_StoreName);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_CONTACTNAME, UserInterface.Options_BookStore_ContactName);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_ADDRESS1, UserInterface.Options_BookStore_Address1);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_ADDRESS2, UserInterface.Options_BookStore_Address2);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_CITY, UserInterface.Options_BookStore_City);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_PROVSTATE, UserInterface.Options_BookStore_ProvState);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_POSTALCODE, UserInterface.Options_BookStore_PostalCodeZip);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_COUNTRY, UserInterface.Options_BookStore_Country);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_PHONE, UserInterface.Options_BookStore_Phone);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_FAX, UserInterface.Options_BookStore_Fax);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_EMAIL, UserInterface.Options_BookStore_EMail);
			AddText(store, SettingConstants.SETTING_BOOKSTORE_HOMEPAGE, UserInterface.Options_BookStore_HomePage);

			TableLayoutPanel bank = AddPage(UserInterface.Options_BankInfo_BankInformation);
			AddText(bank, SettingConstants.SETTING_BANK_BANKNAME, UserInterface.Options_BankInfo_BankName);
			AddText(bank, SettingConstants.SETTING_BANK_ACCOUNTNO, UserInterface.Options_BankInfo_AccountNo);
			AddText(bank, SettingConstants.SETTING_BANK_STREET, UserInterface.Options_BankInfo_Street);
			AddText(bank, SettingConstants.SETTING_BANK_CITY, UserInterface.Options_BankInfo_City);
			AddText(bank, SettingConstants.SETTING_BANK_PROVSTATE, UserInterface.Options_BankInfo_ProvState);
			AddText(bank, SettingConstants.SETTING_BANK_POSTALCODE, UserInterface.Options_BankInfo_PostalCodeZip);
			AddText(bank, SettingConstants.SETTING_BANK_COUNTRY, UserInterface.Options_BankInfo_Country);

			TableLayoutPanel taxes = AddPage(UserInterface.Options_Tax_Taxes);
			AddText(taxes, SettingConstants.SETTING_TAXES_TAX1_NAME, UserInterface.Options_Tax_Tax1);
			// Tax rates are edited as percents, so a stored fraction of 0.075 shows as 7.5 (see
			// OnFormLoad).
			AddNumber(taxes, SettingConstants.SETTING_TAXES_TAX1_AMOUNT, UserInterface.Options_Tax_Tax1 + " %");
			AddText(taxes, SettingConstants.SETTING_TAXES_TAX1_REGNUMBER, UserInterface.Options_Tax_RegistrationNumber);
			AddText(taxes, SettingConstants.SETTING_TAXES_TAX2_NAME, UserInterface.Options_Tax_Tax2);
			AddNumber(taxes, SettingConstants.SETTING_TAXES_TAX2_AMOUNT, UserInterface.Options_Tax_Tax2 + " %");
			AddText(taxes, SettingConstants.SETTING_TAXES_TAX2_REGNUMBER, UserInterface.Options_Tax_RegistrationNumber);
			AddText(taxes, SettingConstants.SETTING_TAXES_TAX3_NAME, UserInterface.Options_Tax_Tax3);
			AddNumber(taxes, SettingConstants.SETTING_TAXES_TAX3_AMOUNT, UserInterface.Options_Tax_Tax3 + " %");
			AddText(taxes, SettingConstants.SETTING_TAXES_TAX3_REGNUMBER, UserInterface.Options_Tax_RegistrationNumber);
			AddCheck(taxes, SettingConstants.SETTING_TAXES_PRICESINCLUDETAX, UserInterface.Options_Tax_AllPricesIncludeTaxes, false);
			AddCheck(taxes, SettingConstants.SETTING_TAXES_SHOWTAXONINVOICE, UserInterface.Options_Tax_DisplayTaxesOnInvoice, false);

			// The ISBN page hosts its own control instead of a settings table, so it adds no
			// dictionary entries.
			TabPage isbnPage = new TabPage(UserInterface.Options_Tab_ISBNLookup) { Name = "isbnLookupPage" };
			isbnLookupOptions = new ISBNLookupOptions { Name = "isbnLookupOptions", Dock = DockStyle.Fill };
			isbnPage.Controls.Add(isbnLookupOptions);
			optionsTabs.TabPages.Add(isbnPage);

			// With right-to-left flow, the first button added sits at the right edge: Cancel is
			// rightmost and OK is to its left.
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
			Button cancel = new Button { Name = "cancelButton", Text = UserInterface.General_Cancel, DialogResult = DialogResult.Cancel };
			// OK has no DialogResult of its own. OnOkClicked sets it after writing the settings,
			// which closes the modal dialog.
			Button ok = new Button { Name = "okButton", Text = UserInterface.General_OK };
			ok.Click += OnOkClicked;
			buttons.Controls.AddRange(new Control[] { cancel, ok });
			// The tabs are added before the button bar. Docking runs from the back of the z-order,
			// so the bar claims the bottom first and the tabs fill the rest.
			Controls.Add(optionsTabs);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
			Load += OnFormLoad;
		}

		/// <summary>
		/// Adds a tab with a two-column table: a fixed 220-pixel caption column and an editor
		/// column that takes the rest. The table is returned for the Add helpers to fill.
		/// </summary>
		private TableLayoutPanel AddPage(string title)
		{
			TabPage page = new TabPage(title);
			TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220F));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			page.Controls.Add(table);
			optionsTabs.TabPages.Add(page);
			return table;
		}

		/// <summary>
		/// Appends one auto-sized row. With a caption, the label goes left and the editor right;
		/// without one, as for check boxes, the editor spans both columns.
		/// </summary>
		private static void AddRow(TableLayoutPanel table, string caption, Control editor)
		{
			table.RowCount++;
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			if (caption != null)
			{
				table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top }, 0, table.RowCount - 1);
				table.Controls.Add(editor, 1, table.RowCount - 1);
			}
			else
			{
				table.Controls.Add(editor, 0, table.RowCount - 1);
				table.SetColumnSpan(editor, 2);
			}
		}

		private void AddCheck(TableLayoutPanel table, string setting, string caption, bool defaultValue)
		{
			// The default value is kept in Tag so OnFormLoad can pass it to GetBoolValueOrDefault.
			CheckBox check = new CheckBox { Name = setting, Text = caption, AutoSize = true, Tag = defaultValue };
			_settingControls.Add(setting, check);
			AddRow(table, null, check);
		}

		private void AddText(TableLayoutPanel table, string setting, string caption)
		{
			TextBox text = new TextBox { Name = setting, Width = 300 };
			_settingControls.Add(setting, text);
			AddRow(table, caption, text);
		}

		private void AddNumber(TableLayoutPanel table, string setting, string caption)
		{
			// Allows three decimals between 0 and 100, for example 7.125.
			NumericUpDown number = new NumericUpDown { Name = setting, DecimalPlaces = 3, Maximum = 100, Width = 100 };
			_settingControls.Add(setting, number);
			AddRow(table, caption, number);
		}

		/// <summary>
		/// Runs on Load, after the constructor has registered every control.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			SettingsService settings = HomeBaseApp.Model.Settings;
			foreach (KeyValuePair<string, Control> pair in _settingControls)
			{
				// The control's type decides the getter, and anything that is neither a check box
				// nor a number is treated as text. Number settings are stored as fractions,
				// multiplied by 100 and clamped to the spinner's range. For example, 0.13 shows as
				// 13, and 1.5 shows as 100.
				if (pair.Value is CheckBox)
				{
					((CheckBox)pair.Value).Checked = settings.GetBoolValueOrDefault(pair.Key, (bool)pair.Value.Tag);
				}
				else if (pair.Value is NumericUpDown)
				{
					((NumericUpDown)pair.Value).Value = (decimal)Math.Max(0, Math.Min(100, settings.GetDoubleValueOrDefault(pair.Key, 0) * 100));
				}
				else
				{
					// A missing string setting shows as an empty box.
					pair.Value.Text = settings.GetStringSetting(pair.Key) ?? string.Empty;
				}
			}
			languageCombo.SelectedItem = SettingsService.GetHomebaseLanguage();
			isbnLookupOptions.LoadOptions();
		}

		/// <summary>
		/// Writes every registered control back, unchanged ones included. It then writes the
		/// language and closes with OK.
		/// </summary>
		private void OnOkClicked(object sender, EventArgs e)
		{
			SettingsService settings = HomeBaseApp.Model.Settings;
			foreach (KeyValuePair<string, Control> pair in _settingControls)
			{
				if (pair.Value is CheckBox)
				{
					settings.SetBoolSetting(pair.Key, ((CheckBox)pair.Value).Checked);
				}
				else if (pair.Value is NumericUpDown)
				{
					// Divides by 100 to get back to the stored fraction, so 13 is written as 0.13.
					settings.SetDoubleSetting(pair.Key, (double)((NumericUpDown)pair.Value).Value / 100);
				}
				else
				{
					// Text is saved as typed; an empty box writes an empty string.
					settings.SetStringSetting(pair.Key, pair.Value.Text);
				}
			}
			string language = languageCombo.SelectedItem as string;
			// The language is written only when one is selected and it differs from the current
			// one.
			if (language != null && language != SettingsService.GetHomebaseLanguage())
			{
				SettingsService.SetHomebaseLanguage(language);
			}
			DialogResult = DialogResult.OK;
		}
	}
}
