/*
 * Builds the detail editors of an edit form on demand from the table's meta data. The base form
 * asks GetEditControlForField for a field; the first request creates, caches and places its
 * editor, and later requests return the cached one. A shared column cursor places editors in a
 * two-column table, so they appear in the order they are first requested. The same cache drives
 * CustomFormLoading, which sets up the client pickers after the base loading has run. Subclasses
 * only supply the edited type, and the meta table is found from that type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.EditControls;

namespace HomeBase.UI.MetaModel
{
    /// <summary>
    /// Edit form whose editors are made from the table's meta data: each detail field gets the
    /// labelled editor of its type (text, memo, number, date, check box, list picker, multi-item
    /// picker, client picker), laid out in two columns in field order. Long texts and multi-item
    /// fields take a full row.
    /// </summary>
    public abstract class MetaEditForm : BaseEditForm
    {
        /// <summary>
        /// Holds every generated editor. It fills the form and scrolls when the fields outgrow it.
        /// </summary>
        private readonly TableLayoutPanel fieldsTable;
        /// <summary>
        /// Caches editors by field name, so each field is created and placed once. It is also the
        /// set that CustomFormLoading walks to find client pickers.
        /// </summary>
        private readonly Dictionary<string, HBEditControl> _editControls = new Dictionary<string, HBEditControl>();
        /// <summary>
        /// Column (0 or 1) where the next narrow editor goes. A value of 0 means the next editor
        /// starts a new row.
        /// </summary>
        private int _column;

        protected MetaEditForm()
        {
            fieldsTable = new TableLayoutPanel { Name = "fieldsTable", TabIndex = 0, Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2, Padding = new Padding(6) };
            fieldsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            fieldsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            Controls.Add(fieldsTable);
            // Brings the table to the front of the z-order. Docking works from the back, so the
            // filled table takes only the space left over by any other docked controls of the base
            // form.
            fieldsTable.BringToFront();
        }

        /// <summary>
        /// The persistent type this form edits. GetMetaTable looks up the meta table from it on
        /// every call.
        /// </summary>
        protected abstract Type EditedType { get; }

        protected override MetaTable GetMetaTable()
        {
            return HomeBase.DataModel.MetaData.MetaModel.GetMetaTableByType(EditedType);
        }

        /// <summary>
        /// Returns the editor for a field, creating it on the first request. It returns null when
        /// the field is unknown or not allowed in the detail view; such nulls are not cached, so
        /// the meta table is searched again on each request for that field.
        /// </summary>
        protected override HBEditControl GetEditControlForField(string fieldName)
        {
            HBEditControl control;
            if (_editControls.TryGetValue(fieldName, out control))
            {
                return control;
            }
            MetaField field = GetMetaTable().GetFieldByFieldName(fieldName);
            if (field == null || !field.AllowInDetail)
            {
                return null;
            }
            bool wide;
            control = CreateEditControl(field, out wide);
            control.Name = fieldName + "Edit";
            control.LabelWidth = 120F;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            // Wide editors get room for several lines, the others for one labelled line.
            control.Height = wide ? 110 : 44;
            _editControls.Add(fieldName, control);

            // A wide editor needs both cells of a row. If column 0 of the current row is already
            // taken, the editor moves to a new row and the right cell of the old row stays empty.
            if (wide && _column == 1)
            {
                _column = 0;
            }
            // Column 0 means a new row: the row count grows and the editor goes into the last row.
            if (_column == 0)
            {
                fieldsTable.RowCount++;
                fieldsTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            fieldsTable.Controls.Add(control, _column, fieldsTable.RowCount - 1);
            if (wide)
            {
                fieldsTable.SetColumnSpan(control, 2);
                _column = 0;
            }
            else
            {
                // Narrow editors alternate between the columns. For example, narrow A, B, C land
                // at (0,0), (1,0), (0,1). A wide D after them resets the column and spans both
                // cells of row 2.
                _column = 1 - _column;
            }
            return control;
        }

        protected override void SuspendChildLayoutControls()
        {
            // Called by the base form around bulk changes so the table lays itself out once.
            fieldsTable.SuspendLayout();
        }

        protected override void ResumeChildLayoutControls()
        {
            fieldsTable.ResumeLayout(true);
        }

        /// <summary>
        /// Picks the editor class from the field type. wide is set only for multi-item pickers and
        /// for long text. For example, StringMaxSize 255 gives a text box and 4000 gives a memo.
        /// </summary>
        private static HBEditControl CreateEditControl(MetaField field, out bool wide)
        {
            wide = false;
            switch (field.FieldType)
            {
                case MetaFieldTypes.Int32:
                case MetaFieldTypes.Int64:
                case MetaFieldTypes.Currency:
                case MetaFieldTypes.Double:
                case MetaFieldTypes.Decimal:
                case MetaFieldTypes.Percent:
                    return new HBNumericEditControl();
                case MetaFieldTypes.DateTime:
                    return new HBDateEditControl();
                case MetaFieldTypes.Boolean:
                    return new HBCheckEditControl();
                case MetaFieldTypes.Lookup:
                    return new HBLookupDropDownControl();
                case MetaFieldTypes.LookupMulti:
                    wide = true;
                    return new HBLookupCollectionEditControl();
                case MetaFieldTypes.Client:
                    return new HBClientLookupEditControl();
                // Every type not listed above, text included, is judged by its maximum size. The
                // 1000-character limit is the cut-off for a memo.
                default:
                    if (field.StringMaxSize >= 1000)
                    {
                        wide = true;
                        return new HBMemoEditControl();
                    }
                    return new HBTextEditControl();
            }
        }

        /// <summary>
        /// Client pickers need their client list loaded once the adapters exist.
        /// </summary>
        protected override void CustomFormLoading()
        {
            base.CustomFormLoading();
            // Only editors already requested and cached are visited. A client picker created after
            // this call gets no grid set-up or handler from here.
            foreach (HBEditControl control in _editControls.Values)
            {
                HBClientLookupEditControl clientEdit = control as HBClientLookupEditControl;
                if (clientEdit != null)
                {
                    clientEdit.InitializeClientGrid();
                    // Routes each picker's add-new request to OnAddNewClientClickedEvent.
                    clientEdit.AddNewClientClicked += OnAddNewClientClickedEvent;
                }
            }
        }

        /// <summary>
        /// Title from the edited item's id field, e.g. "Edit Listing 123".
        /// </summary>
        protected string FormatTitle(string idField, string multiFormat, string newFormat, string editFormat)
        {
            // In multi-edit there is no single id, so the title shows the object count instead.
            // For example, the format "{0} items" with 5 selected gives "5 items".
            if (CurrentMode == EditMode.MultiEdit)
            {
                return string.Format(multiFormat, GetNumberOfObjects());
            }
            FieldEditorAdapter idAdapter = GetEditorAdapterForField(idField);
            // A missing id adapter leaves id null, which string.Format writes as an empty string.
            object id = idAdapter == null ? null : idAdapter.EditValue;
            return string.Format(CurrentMode == EditMode.New ? newFormat : editFormat, id);
        }
    }
}
