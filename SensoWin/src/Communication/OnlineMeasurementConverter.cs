using SensoWin.DataClasses;

namespace SensoWin.Communication
{
    /// <summary>
    /// Basisklasse für eine Converterklasse zum Aufbereiten von Messwerten aus einer Sensorübertragung.
    /// </summary>
    public class OnlineMeasurementConverter
    {
        protected Measurement m_measurement;

        public OnlineMeasurementConverter(int measureInterval)
        {
            m_measurement = new Measurement();
            m_measurement.interval = measureInterval;

            //Defaultwerte, müssen später noch richtig gesetzt werden
            m_measurement.short_name = "A";
            m_measurement.dataType = Measurement.DataType.ACT_MIN_MAX;
        }


        public Measurement measurement
        {
            get { return m_measurement; }
        }
    }
}
