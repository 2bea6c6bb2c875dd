/*
 * Parses two optional strings into nullable doubles for a min/max range. Each bound is handled on
 * its own, and a null input or any conversion failure leaves that bound null.
 */
using System;

namespace HomeBase.DataModel.MetaData
{
    public class MinMaxValue
    {
        private Nullable<double> _min;
        private Nullable<double> _max;

        public MinMaxValue(string min, string max)
        {
            try
            {
                if(min == null)
                {
                    _min = null;
                }
                else
                {
                    _min = Convert.ToDouble(min);
                }
            }
            catch
            {
                _min = null;
            }
            try
            {
                if (max == null)
                {
                    _max = null;
                }
                else
                {
                    _max = Convert.ToDouble(max);
                }
            }
            catch
            {
                _max = null;
            }
            return;
        }

        public Nullable<double> MinValue
        {
            get { return _min; }
        }

        public Nullable<double> MaxValue
        {
            get { return _max; }
        }
    }
}
