/*
 * Copies a source field to its destination only when some configured field holds one of its
 * allowed values, handing the copy itself, with any value mappings, to DirectCopyRule.apply. One
 * match in any field is enough. When nothing matches, or no condition was added through
 * AddAllowedValueCondition, apply returns false and writes nothing.
 */
using System.Collections.Generic;
using HomeBase.Utilities;
using log4net;

namespace HomeBase.ConversionEngine
{
    class ConditionalCopyRule : DirectCopyRule
    {
        private readonly Dictionary<string, List<string>> _fieldRules = new Dictionary<string, List<string>>();

        public override bool apply(BookRecord record, BookRecord newRecord)
        {
            foreach (var fieldRule in _fieldRules.Keys)
            {
                var allowedConditionValues = _fieldRules[fieldRule];
                foreach (string conditionValue in allowedConditionValues)
                {
                    // The marker value "[EMPTY]" matches a field whose value is empty, not the
                    // literal text.
                    if (StringEval.IsEqual(conditionValue, "[EMPTY]"))
                    {
                        var value = record.getValue(fieldRule);
                        if (StringEval.IsEmpty(value))
                        {
                            return base.apply(record, newRecord);
                        }
                    }
                    else
                    {
                        var value = record.getValue(fieldRule);
                        if(StringEval.IsEqual(conditionValue, value))
                        {
                            return base.apply(record, newRecord);
                        }
                    }
                    
                }
            }

            return false;
        }

        /// <summary>
        /// Repeated calls for the same field extend its list, and duplicate values are kept.
        /// </summary>
        public void AddAllowedValueCondition(string field, string value)
        {
            var values = new List<string>();
            if(_fieldRules.ContainsKey(field))
            {
                values = _fieldRules[field];
            }
            values.Add(value);
            _fieldRules[field] = values;
        }
    }
}
