/*
 * Builds filter editors on demand, one per field name, from the meta table of the subclass's
 * FilteredType, and caches them so a repeated request returns the same control. Each new editor
 * sits in a fixed-size cell with its caption to the left, and the cells flow and wrap in a
 * scrolling panel beside the clear button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.EditControls;

namespace HomeBase.UI.Filter
{
    /// <summary>
    /// Filter panel that builds a labelled editor for each filterable field of its table when the
    /// filter helper asks for it: text for strings, ranges for numbers and dates, a three-state box
    /// for flags, list pickers for lookups and a client picker for clients.
    /// </summary>
    public abstract class MetaFilterControl : XtraUserControl, IFilterControl
    {
        private readonly FlowLayoutPanel fieldsPanel;
        private readonly SimpleButton clearButton;
        /// <summary>
        /// Editors already built, keyed by field name; each is added to fieldsPanel once.
        /// </summary>
        private readonly Dictionary<string, Control> _controls = new Dictionary<string, Control>();

        protected MetaFilterControl()
        {
            fieldsPanel = new FlowLayoutPanel { Name = "fieldsPanel", Dock = DockStyle.Fill, AutoScroll = true, WrapContents = true };
            clearButton = new SimpleButton { Name = "clearButton", Text = ResourceFiles.UserInterface.General_Clear, Size = new Size(75, 23) };
            Panel buttonPanel = new Panel { Dock = DockStyle.Right, Width = 85 };
            clearButton.Location = new Point(5, 5);
            buttonPanel.Controls.Add(clearButton);
            Controls.Add(fieldsPanel);
            Controls.Add(buttonPanel);
            Size = new Size(800, 100);
        }

        /// <summary>
        /// Supplied by each subclass; selects the meta table that field names are looked up in.
        /// </summary>
        protected abstract Type FilteredType { get; }

        public SimpleButton ClearButton
        {
            get { return clearButton; }
        }

        /// <summary>
        /// An unknown field name gives null and nothing is cached, so each such call looks the
        /// field up again.
        /// </summary>
        public Control GetControlForFilterField(string fieldName)
        {
            Control ctrl;
            if (_controls.TryGetValue(fieldName, out ctrl))
            {
                return ctrl;
            }
            MetaField field = HomeBase.DataModel.MetaData.MetaModel.GetMetaTableByType(FilteredType).GetFieldByFieldName(fieldName);
            if (field == null)
            {
                return null;
            }
            ctrl = CreateControl(field);
            ctrl.Name = fieldName + "Filter";
            // Flags get a narrower editor and no caption label. The cell is 110 pixels wider than
            // the editor and at least 26 high: an Int32 field gives a MinMaxEdit 200 wide and 24
            // high, so a 310 by 28 cell.
            ctrl.Width = field.FieldType == MetaFieldTypes.Boolean ? 160 : 200;
            _controls.Add(fieldName, ctrl);

            Panel cell = new Panel { Size = new Size(ctrl.Width + 110, Math.Max(26, ctrl.Height + 4)), Margin = new Padding(2) };
            if (field.FieldType != MetaFieldTypes.Boolean)
            {
                cell.Controls.Add(new Label { Text = field.DisplayName + ":", Location = new Point(0, 5), Size = new Size(106, 18), AutoEllipsis = true });
            }
            ctrl.Location = new Point(108, 1);
            cell.Controls.Add(ctrl);
            fieldsPanel.Controls.Add(cell);
            return ctrl;
        }

        /// <summary>
        /// Picks by field type, except that the field named QuantityStatus is checked first; any
        /// type not listed gets a plain text editor.
        /// </summary>
        private static Control CreateControl(MetaField field)
        {
            // The listing's quantity status is text worked out from the quantity: it is picked from its statuses.
            if (field.FieldName == "QuantityStatus")
            {
                return new ListingStatusDropDownEdit();
            }
            switch (field.FieldType)
            {
                case MetaFieldTypes.Int32:
                case MetaFieldTypes.Int64:
                case MetaFieldTypes.Currency:
                case MetaFieldTypes.Double:
                case MetaFieldTypes.Decimal:
                case MetaFieldTypes.Percent:
                    return new MinMaxEdit();
                case MetaFieldTypes.DateTime:
                    return new DateMinMaxEdit();
                case MetaFieldTypes.Boolean:
                    return new CheckEdit();
                case MetaFieldTypes.Lookup:
                case MetaFieldTypes.LookupMulti:
                    return new ListItemDropDownEdit();
                case MetaFieldTypes.Client:
                    return new ClientLookupEdit();
                default:
                    return new TextEdit();
            }
        }
    }
}
