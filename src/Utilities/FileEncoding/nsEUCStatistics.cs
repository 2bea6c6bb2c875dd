/*
 * Declares per-encoding byte statistics as abstract methods, so each subclass returns its own
 * table and figures.
 */
namespace HomeBase.Utilities.FileEncoding {
    /// <summary>
    ///   modified from mozilla: mozilla.org/projects/intl/UniversalCharsetDetection.html
    /// </summary>

    public abstract class nsEUCStatistics {
        /// <summary>
        /// The first-byte and second-byte groups have matching members: a frequency array, standard
        /// deviation, mean and weight.
        /// </summary>
        public abstract float[] mFirstByteFreq();
        public abstract float mFirstByteStdDev();
        public abstract float mFirstByteMean();
        public abstract float mFirstByteWeight();

        public abstract float[] mSecondByteFreq();
        public abstract float mSecondByteStdDev();
        public abstract float mSecondByteMean();
        public abstract float mSecondByteWeight();
    }
}
