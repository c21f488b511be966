/*
 * Holds one analogue input's type label, unit and range, defaulting to IN1, bar and 0 to 10.
 */
using System;

namespace SensoWin.DataClasses
{
    /// <summary>
    /// Summary description for SMInputDescription.
    /// </summary>
    [Serializable()]
    public class SMInputDescription : BasicDataClass
    {
        private string m_inputType = "IN1";
        private string m_Unit = "bar";
        private double m_UpperRange = 10;
        private double m_LowerRange = 0;
        #region Propeties
        public string inputType
        {
            get { return m_inputType; }
            set { m_inputType = value; }
        }
        /// <summary>
        /// Always true; there is no setter.
        /// </summary>
        public bool IsAnalogue { get { return true; } }

        public string unit
        {
            get { return this.m_Unit; }
            set { this.m_Unit = value; }
        }
        public double lowerRange
        {
            get { return this.m_LowerRange; }
            set { this.m_LowerRange = value; }
        }
        public double upperRange
        {
            get { return this.m_UpperRange; }
            // Swaps the bounds when the new upper is below the lower: lower 5 then upper 2 leaves
            // lower 2 and upper 5. lowerRange has no such check, so setting lower after upper can
            // leave them out of order.
            set
            {
                this.m_UpperRange = value;
                if (this.m_LowerRange > this.m_UpperRange)
                {
                    double temp = m_LowerRange;
                    this.m_LowerRange = m_UpperRange;
                    this.m_UpperRange = temp;
                }
            }
        }
        #endregion
    }
}
