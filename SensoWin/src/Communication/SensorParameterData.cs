using SensoWin.Utilities;

namespace SensoWin.Communication
{
	/// <summary>
	/// Linear calibration for one channel, with optional unit conversion. The defaults m = 1 and b
	/// = 0 return the raw value unchanged.
	/// </summary>
	public class SensorParameterData
	{
		public double m = 1; // no effect by default

		public double b = 0;

		public string targetUnit = "";

		private string baseUnit = "";

		public double ConvertRawData(short rawData)
		{
			// /!\ NEVER! change that formula!!
			double physVal = rawData * m + b;

			// The base unit is resolved only once. Later changes to targetUnit do not re-resolve
			// it.
			if (0 < targetUnit.Length && 0 == baseUnit.Length)
			{
				// The sensor might have "%" or "ppm" as gain. We can't display that.
				// Therefore we find out, what the base unit is...
				UnitConverter.UnitPressure uP = UnitConverter.UnitPressure.bar;
				UnitConverter.UnitFlow uF = UnitConverter.UnitFlow.l_per_min;
				UnitConverter.UnitTemp uT = UnitConverter.UnitTemp.C;

				if (UnitConverter.isPressure(targetUnit, ref uP))
				{
					baseUnit = "bar";
				}
				else if (UnitConverter.isTemperature(targetUnit, ref uT))
				{
					baseUnit = "°C";
				}
				else if (UnitConverter.isFlow(targetUnit, ref uF))
				{
					baseUnit = "l/min";
				}
				else
				{
					// For an unrecognised unit, base equals target, so the conversion below leaves
					// the value unchanged.
					baseUnit = targetUnit;
				}
			}

			if (0 < baseUnit.Length)
			{
				// ...and convert the raw value to the base unit,
				physVal = UnitConverter.convertValue(physVal, baseUnit, targetUnit);
				// where it can be displayed.
			}

			return physVal;
		}
	}
}
