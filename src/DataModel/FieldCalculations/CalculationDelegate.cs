/*
 * Delegate that computes one value from a dictionary of field values keyed by name.
 */
using System.Collections.Generic;

namespace HomeBase.DataModel.FieldCalculations
{
    public delegate object CalculationDelegate(Dictionary<string, object> fields);    
}
