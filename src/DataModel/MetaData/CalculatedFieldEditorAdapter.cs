/*
 * An editor adapter for a field whose value is computed from other fields. It resolves the
 * calculation for its table and field at construction. Once InitializeAdapter links it to its
 * sibling adapters, it listens for their edit changes and rewrites its own edit value each time.
 */
using System.Collections.Generic;
using HomeBase.DataModel.FieldCalculations;
using HomeBase.UI.EditControls;

namespace HomeBase.DataModel.MetaData
{
    public class CalculatedFieldEditorAdapter : FieldEditorAdapter
    {
        private CalculationDelegate _calculationMethod;
        private Dictionary<string, FieldEditorAdapter> _fieldsInCalcluation = null;
        private readonly List<string> _allAssociatedFields = null;

        public CalculatedFieldEditorAdapter(MetaField field, HBEditControl aControl, bool someFormOfMultiEdit)
            : base(field, aControl, someFormOfMultiEdit)
        {
            _allAssociatedFields = new List<string>(field.FieldsInCalculation);
            _calculationMethod = CalculationUtil.GetCalculationDelegateForTableField(field.TableName, field.FieldName);
        }

        /// <summary>
        /// Call this only after every adapter named in the field's calculation exists; a missing
        /// name throws KeyNotFoundException, and a repeated name makes Add throw ArgumentException.
        /// </summary>
        public void InitializeAdapter(Dictionary<string, FieldEditorAdapter> siblings)
        {
            _fieldsInCalcluation = new Dictionary<string, FieldEditorAdapter>();
            foreach (string fieldname in _allAssociatedFields)
            {
                _fieldsInCalcluation.Add(fieldname, siblings[fieldname]);
            }

            AssignEventHandlersToFields();
        }

        private void AssignEventHandlersToFields()
        {
            foreach (FieldEditorAdapter editor in _fieldsInCalcluation.Values)
            {
                editor.EditValueChanged += OnEditValueOfFieldChanged;
            }
        }

        private void OnEditValueOfFieldChanged(FieldEditorAdapter sender)
        {
            ReCalculateThisField();
        }

        /// <summary>
        /// Passes each input's current edit value, keyed by field name (for example {Price: 10,
        /// Qty: 3}), to the calculation delegate and shows the result in this editor.
        /// </summary>
        private void ReCalculateThisField()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();

            foreach (FieldEditorAdapter editor in _fieldsInCalcluation.Values)
            {
                args.Add(editor.Field.FieldName, editor.EditValue);
            }

            EditValue = _calculationMethod(args);
        }
    }
}
