/*
 * Turns unit codes and unit strings into display labels, parsed unit enums and converted numbers.
 * getSingleChannelUnitConvertedType maps a numeric quantity code and subtype to a fixed symbol.
 * The get*Unit methods map an enum value to a localized label through StringLoader. The is*
 * parsers turn a free-text unit into an enum value, and convertValue, IsSameType and
 * convertValueRange chain them with the per-family convert* methods. The Get*Scaling methods
 * return a factor and an offset for one unit. Every member is static, so the class keeps no state
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SensoWin.Utilities
{
    public class UnitConverter
    {
        /// <summary>
        /// Numeric quantity codes. After CUSTOM = 1 the names count up, so PRESSURE is 2,
        /// TEMPERATURE is 3 and so on up to STATE at 17. MAX is pinned at 19, so 18 has no name.
        /// getSingleChannelUnitConvertedType casts a raw int to this enum, so any int reaches its
        /// switch, including ones with no name here.
        /// </summary>
        public enum PhysicalQuantity
        {
            PHYSICAL_QUANTITY_UNKNOWN = 0,      /* defines the physical quantity unknown */
            PHYSICAL_QUANTITY_CUSTOM = 1,      /* something else */
            PHYSICAL_QUANTITY_PRESSURE,        /* pressure */
            PHYSICAL_QUANTITY_TEMPERATURE,     /* temperature */
            PHYSICAL_QUANTITY_FLOWRATE,        /* flow */
            PHYSICAL_QUANTITY_FREQUENCY,       /* frequency  */
            PHYSICAL_QUANTITY_ROTATIONALSPEED, /* rotational speed */
            PHYSICAL_QUANTITY_PARTICLE,        /* particle concentration (AccuSense+) */
            PHYSICAL_QUANTITY_WATEROIL,        /* water in oil (AccuSense+) */
            PHYSICAL_QUANTITY_VOLUME,          /* liquid volume */
            PHYSICAL_QUANTITY_POWER,           /* power */
            PHYSICAL_QUANTITY_BINARY,          /* state (on/off, high/low...) */
            PHYSICAL_QUANTITY_SPEED,           /* speed (m/s...) */
            PHYSICAL_QUANTITY_NONE,            /* no unit */
            PHYSICAL_QUANTITY_VOLTAGE,         /* AccuSense+ */
            PHYSICAL_QUANTITY_CURRENT,         /* AccuSense+ */
            PHYSICAL_QUANTITY_COUNTER,         /* AccuSense+ */
            PHYSICAL_QUANTITY_STATE,
	        PHYSICAL_QUANTITY_MAX = 19,
        }

        /// <summary>
        /// Temperature subtype codes are taken from the UnitTemp ordinals, so C is 0, F is 1 and K
        /// is 2. Declaring them const lets them serve as case labels. Reordering UnitTemp would
        /// change which subtype code shows which symbol.
        /// </summary>
        private const int TEMPERATURE_UNIT_DEG_C = (int) UnitTemp.C;
        private const int TEMPERATURE_UNIT_DEG_F = (int) UnitTemp.F;
        private const int TEMPERATURE_UNIT_DEG_K = (int) UnitTemp.K;

        /// <summary>
        /// Pressure subtype codes are written as literals and do not follow UnitPressure: code 0 is
        /// bar here, while UnitPressure.psi has ordinal 0. A subtype code therefore cannot be cast
        /// straight to UnitPressure.
        /// </summary>
        private const int PRESSURE_UNIT_BAR = 0;
        private const int PRESSURE_UNIT_MPA = 1;
        private const int PRESSURE_UNIT_KPA = 2;
        private const int PRESSURE_UNIT_PSI = 3;
        private const int PRESSURE_UNIT_MBAR = 4;

        /// <summary>
        /// Flow codes are literals too: 0 is L/min here, but ordinal 0 of UnitFlow is g_per_min.
        /// </summary>
        private const int FLOW_UNIT_LMIN = 0;
        private const int FLOW_UNIT_GMIN = 1;
        private const int FLOW_UNIT_CM3MIN = 2;

        /// <summary>
        /// Code 0 is Hz here, while ordinal 0 of UnitFrequency is _1_per_s.
        /// </summary>
        private const int FREQUENCY_UNIT_HZ = 0;
        private const int FREQUENCY_UNIT_1S = 1;
        private const int FREQUENCY_UNIT_KHZ = 2;

        /// <summary>
        /// Code 0 is 1/min here, while ordinal 0 of UnitRevolution is RPM.
        /// </summary>
        private const int ROTATIONALSPEED_UNIT_1MIN = 0;
        private const int ROTATIONALSPEED_UNIT_RPM = 1;

        /// <summary>
        /// These codes follow the UnitParticle ordinals, so NAS is 0 and ISO is 1.
        /// </summary>
        private const int PARTICLE_UNIT_NAS = (int) UnitParticle.NAS;
        private const int PARTICLE_UNIT_ISO = (int) UnitParticle.ISO;

        private const int WATERINOIL_UNIT = (int) UnitWaterInOil.PERCENT;

        /// <summary>
        /// Volume, power, speed, voltage and current codes follow their enums' ordinals, so L is 0,
        /// GAL is 1 and cm3 is 2, and KW is 0 and HP is 1.
        /// </summary>
        private const int VOLUME_UNIT_L = (int) UnitVolume.L;
        private const int VOLUME_UNIT_GAL = (int) UnitVolume.GAL;
        private const int VOLUME_UNIT_CM3 = (int) UnitVolume.cm3;

        private const int POWER_UNIT_KW = (int) UnitPower.KW;
        private const int POWER_UNIT_HP = (int) UnitPower.HP;

        private const int VELOCITY_UNIT = (int) UnitSpeed.M_S;

        private const int VOLTAGE_UNIT_V = (int) UnitVoltage.V;
        private const int VOLTAGE_UNIT_MV = (int) UnitVoltage.mV;

        private const int CURRENT_UNIT_A = (int) UnitCurrent.A;
        private const int CURRENT_UNIT_MA = (int) UnitCurrent.mA;

        /// <summary>
        /// Maps a raw quantity code and a subtype code to a fixed, non-localized unit symbol. For
        /// example, unitType 2 (pressure) with subtype 4 gives "mbar", and unitType 3 with subtype
        /// 1 gives "°F". Most families fall back to a default symbol when the subtype is not
        /// matched. Quantity codes with no case of their own (unknown, custom, binary, none,
        /// counter, state) give "N/A".
        /// </summary>
        public static string getSingleChannelUnitConvertedType(int unitType, int unitSubtype)
        {
            // Starting from an empty string matters, because the power and speed branches have no
            // default. An unmatched subtype in those branches returns "".
            string displayUnit = "";

            switch ((PhysicalQuantity)unitType)
            {
                case PhysicalQuantity.PHYSICAL_QUANTITY_TEMPERATURE:
                    switch (unitSubtype)
                    {
                        case TEMPERATURE_UNIT_DEG_C:
                            displayUnit = "°C";
                            break;
                        case TEMPERATURE_UNIT_DEG_F:
                            displayUnit = "°F";
                            break;
                        case TEMPERATURE_UNIT_DEG_K:
                            displayUnit = "°K";
                            break;
                        // Any other subtype, such as 7, still shows "°C".
                        default:
                            displayUnit = "°C";
                            break;
                    }
                    break;

                case PhysicalQuantity.PHYSICAL_QUANTITY_PRESSURE:
                    switch (unitSubtype)
                    {
                        case PRESSURE_UNIT_BAR:
                            displayUnit = "bar";
                            break;
                        case PRESSURE_UNIT_MPA:
                            displayUnit = "MPa";
                            break;
                        case PRESSURE_UNIT_KPA:
                            displayUnit = "kPa";
                            break;
                        case PRESSURE_UNIT_PSI:
                            displayUnit = "psi";
                            break;
                        case PRESSURE_UNIT_MBAR:
                            displayUnit = "mbar";
                            break;
                        // A pressure subtype outside 0..4 shows "bar".
                        default:
                            displayUnit = "bar";
                            break;
                    }
                    break;

                case PhysicalQuantity.PHYSICAL_QUANTITY_FLOWRATE:
                    switch (unitSubtype)
                    {
                        case FLOW_UNIT_LMIN:
                            displayUnit = "L/min";
                            break;
                        case FLOW_UNIT_GMIN:
                            displayUnit = "G/min";
                            break;
                        case FLOW_UNIT_CM3MIN:
                            displayUnit = "cm3/min";
                            break;
                        // An unknown flow subtype shows "L/min".
                        default:
                            displayUnit = "L/min";
                            break;
                    }
                    break;
                case PhysicalQuantity.PHYSICAL_QUANTITY_FREQUENCY:
                    switch (unitSubtype)
                    {
                        case FREQUENCY_UNIT_1S:
                            displayUnit = "1/s";
                            break;
                        case FREQUENCY_UNIT_HZ:
                            displayUnit = "Hz";
                            break;
                        case FREQUENCY_UNIT_KHZ:
                            displayUnit = "kHz";
                            break;
                        // The default shows "Hz", which is code 0 here.
                        default:
                            displayUnit = "Hz";
                            break;
                    }
                    break;
                case PhysicalQuantity.PHYSICAL_QUANTITY_ROTATIONALSPEED:
                    switch (unitSubtype)
                    {
                        case ROTATIONALSPEED_UNIT_1MIN:
                            displayUnit = "1/min";
                            break;
                        case ROTATIONALSPEED_UNIT_RPM:
                            displayUnit = "rpm";
                            break;
                        // An unknown rotational-speed subtype shows "1/min".
                        default:
                            displayUnit = "1/min";
                            break;
                    }
                    break;
                case PhysicalQuantity.PHYSICAL_QUANTITY_PARTICLE:
                    switch (unitSubtype)
                    {
                        case PARTICLE_UNIT_NAS:
                            displayUnit = "NAS";
                            break;
                        case PARTICLE_UNIT_ISO:
                            displayUnit = "ISO";
                            break;
                        // The fallback is "ISO" (code 1), not the first code, NAS.
                        default:
                            displayUnit = "ISO";
                            break;
                    }
                    break;
                case PhysicalQuantity.PHYSICAL_QUANTITY_WATEROIL:
                    // The subtype is ignored here, so every water-in-oil channel shows "%".
                    displayUnit = "%";
                    break;
                case PhysicalQuantity.PHYSICAL_QUANTITY_VOLUME:
                    switch (unitSubtype)
                    {
                        case VOLUME_UNIT_L:
                            displayUnit = "L";
                            break;
                        case VOLUME_UNIT_GAL:
                            displayUnit = "gal";
                            break;
                        case VOLUME_UNIT_CM3:
                            displayUnit = "cm3";
                            break;
                        default:
                            displayUnit = "L";
                            break;
                    }
                    break;
                // There is no default case, so a subtype other than 0 (kW) or 1 (HP) returns "".
                case PhysicalQuantity.PHYSICAL_QUANTITY_POWER:
                    switch (unitSubtype)
                    {
                        case POWER_UNIT_KW:
                            displayUnit = "kW";
                            break;
                        case POWER_UNIT_HP:
                            displayUnit = "HP";
                            break;

                    }
                    break;
                case PhysicalQuantity.PHYSICAL_QUANTITY_SPEED:
                    // Only subtype 0 gives "m/s". Any other subtype leaves the result as "".
                    if (unitSubtype == VELOCITY_UNIT)
                    {
                        displayUnit = "m/s";
                    }
                    break;
                case PhysicalQuantity.PHYSICAL_QUANTITY_VOLTAGE:
                    switch (unitSubtype)
                    {
                        case VOLTAGE_UNIT_V:
                            displayUnit = "V";
                            break;
                        case VOLTAGE_UNIT_MV:
                            displayUnit = "mV";
                            break;
                        default:
                            displayUnit = "V";
                            break;
                    }
                    break;
                case PhysicalQuantity.PHYSICAL_QUANTITY_CURRENT:
                    switch (unitSubtype)
                    {
                        case CURRENT_UNIT_A:
                            displayUnit = "A";
                            break;
                        case CURRENT_UNIT_MA:
                            displayUnit = "mA";
                            break;
                        default:
                            displayUnit = "A";
                            break;
                    }
                    break;
                // This also catches ints with no enum name, such as 40, since the cast at the
                // switch does not range-check.
                default:
                    displayUnit = "N/A";
                    break;
            }

            return displayUnit;
        }



        /// <summary>
        /// The ordinals used by the get*, convert* and Get*Scaling methods; psi is 0 and bar is 1.
        /// </summary>
        public enum UnitPressure
        {
            psi, bar, mbar, MPa, kPa, kg_cm2
        }

        public enum UnitTemp
        {
            C, F, K,
        }

        /// <summary>
        /// The 3.7855 factor in convertFlow links g_per_min to l_per_min. The parsers map both
        /// "gpm" and "g/min" to g_per_min.
        /// </summary>
        public enum UnitFlow
        {
            g_per_min, l_per_min, cm3_per_min
        }

        /// <summary>
        /// Four spellings of one rate. convertRevolution and GetRevolutionScaling treat them all as
        /// the same value and scale.
        /// </summary>
        public enum UnitRevolution
        {
            RPM, U_min, _1_min, T_min
        }

        public enum UnitPower
        {
            KW, HP
        }

        public enum UnitCurrent
        {
            A, mA
        }

        public enum UnitVoltage
        {
            V, mV
        }

        public enum UnitSpeed
        {
            M_S
        }

        public enum UnitVolume
        {
            L, GAL, cm3
        }

        public enum UnitWaterInOil
        {
            PERCENT
        }


        public enum UnitParticle
        {
            NAS, ISO
        }

        /// <summary>
        /// convertFrequency treats _1_per_s and Hz as equal, and only kHz differs by a factor of
        /// 1000.
        /// </summary>
        public enum UnitFrequency
        {
            _1_per_s, Hz, kHz
        }

        /// <summary>
        /// Returns the localized label by looking up one resource key per unit in the StringLoader
        /// singleton. A value outside the enum's names (for example, a cast int) matches no case
        /// and returns "". The other get*Unit methods below follow the same pattern, each with its
        /// own key prefix.
        /// </summary>
        public static string getPressureUnit(UnitPressure u)
        {
            string str = "";
            switch (u)
            {
                case UnitPressure.psi:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_PRESSURE_PSI");
                    break;
                case UnitPressure.bar:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_PRESSURE_BAR");
                    break;
                case UnitPressure.mbar:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_PRESSURE_MBAR");
                    break;
                case UnitPressure.MPa:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_PRESSURE_MPA");
                    break;
                case UnitPressure.kPa:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_PRESSURE_KPA");
                    break;
                case UnitPressure.kg_cm2:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_PRESSURE_KGCM2");
                    break;
            }
            return str;
        }

        /// <summary>
        /// Each of the three temperature units has its own key, so the label text comes from the
        /// resources, not from this code.
        /// </summary>
        public static string getTemperatureUnit(UnitTemp u)
        {
            string str = "";
            switch (u)
            {
                case UnitTemp.C:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_TEMP_C");
                    break;
                case UnitTemp.F:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_TEMP_F");
                    break;
                case UnitTemp.K:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_TEMP_K");
                    break;
            }
            return str;
        }

        public static string getFlowUnit(UnitFlow u)
        {
            string str = "";
            switch (u)
            {
                case UnitFlow.l_per_min:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_FLOW_LMIN");
                    break;
                case UnitFlow.g_per_min:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_FLOW_GMIN");
                    break;
                case UnitFlow.cm3_per_min:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_FLOW_CM3MIN");
                    break;
            }
            return str;
        }

        /// <summary>
        /// The four revolution spellings have separate keys, so their labels can differ even though
        /// their values never do.
        /// </summary>
        public static string getRevolutionUnit(UnitRevolution u)
        {
            string str = "";
            switch (u)
            {
                case UnitRevolution.RPM:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_REVOLUTIONS_RPM");
                    break;
                case UnitRevolution.U_min:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_REVOLUTIONS_UMIN");
                    break;
                case UnitRevolution._1_min:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_REVOLUTIONS_1MIN");
                    break;
                case UnitRevolution.T_min:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_REVOLUTIONS_TMIN");
                    break;
            }
            return str;
        }

        public static string getPowerUnit(UnitPower u)
        {
            string str = "";
            switch (u)
            {
                case UnitPower.KW:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_POWER_KW");
                    break;
                case UnitPower.HP:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_POWER_HP");
                    break;
            }
            return str;
        }

        public static string getCurrentUnit(UnitCurrent u)
        {
            string str = "";
            switch (u)
            {
                case UnitCurrent.A:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_CURRENT_A");
                    break;
                case UnitCurrent.mA:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_CURRENT_MA");
                    break;
            }
            return str;
        }

        public static string getVoltageUnit(UnitVoltage u)
        {
            string str = "";
            switch (u)
            {
                case UnitVoltage.V:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_VOLTAGE_V");
                    break;
                case UnitVoltage.mV:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_VOLTAGE_MV");
                    break;
            }
            return str;
        }

        /// <summary>
        /// There is only one speed unit, so every named value leads to the same key.
        /// </summary>
        public static string getSpeedUnit(UnitSpeed u)
        {
            string str = "";
            switch (u)
            {
                case UnitSpeed.M_S:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_SPEED_MS");
                    break;
            }
            return str;
        }

        public static string getVolumeUnit(UnitVolume u)
        {
            string str = "";
            switch (u)
            {
                case UnitVolume.L:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_VOLUME_L");
                    break;
                case UnitVolume.GAL:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_VOLUME_GAL");
                    break;
                case UnitVolume.cm3:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_VOLUME_CM3");
                    break;
            }
            return str;
        }

        public static string getWaterInOilUnit(UnitWaterInOil u)
        {
            string str = "";
            switch (u)
            {
                case UnitWaterInOil.PERCENT:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_WATERINOIL_PERCENT");
                    break;
            }
            return str;
        }

        public static string getParticleUnit(UnitParticle u)
        {
            string str = "";
            switch (u)
            {
                case UnitParticle.NAS:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_PARTICLE_NAS");
                    break;
                case UnitParticle.ISO:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_PARTICLE_ISO");
                    break;
            }
            return str;
        }

        public static string getFrequencyUnit(UnitFrequency u)
        {
            string str = "";
            switch (u)
            {
                case UnitFrequency._1_per_s:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_FREQUENCY_1_S");
                    break;
                case UnitFrequency.Hz:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_FREQUENCY_HZ");
                    break;
                case UnitFrequency.kHz:
                    str = StringLoader.getInstance().LoadString("KEY_UNIT_FREQUENCY_KHZ");
                    break;
            }
            return str;

        }

        /// <summary>
        /// Converts from the source unit straight to the target unit, using a factor chosen for
        /// each pair rather than going through a base unit. If source and target are the same, or
        /// the source is not a named value, the value comes back unchanged. Example: 2 bar gives 2
        /// × 14.50326 = 29.00652 psi, and 2 bar to kPa gives 200.
        /// </summary>
        public static double convertPressure(double value, UnitPressure from, UnitPressure to)
        {
            switch (from)
            {
                case UnitPressure.psi:
                    // 14.50326 psi per bar, so 29.00652 psi becomes 2 bar. The following if begins
                    // a new chain, but when the target is bar none of its tests match, so the
                    // value is not converted a second time.
                    if (to == UnitPressure.bar) value = value / 14.50326;
                    if (to == UnitPressure.mbar) value = value / 0.01450326;
                    else if (to == UnitPressure.MPa) value = value / 145.0326;
                    else if (to == UnitPressure.kPa) value = value / 0.1450326;
                    else if (to == UnitPressure.kg_cm2) value = (value / 14.50326) * 1.01972;
                    break;
                // 1 MPa is 10 bar and 1 bar is 100 kPa, so 3 bar becomes 0.3 MPa or 300 kPa.
                case UnitPressure.bar:
                    if (to == UnitPressure.psi) value = value * 14.50326;
                    else if (to == UnitPressure.mbar) value = value * 1000;
                    else if (to == UnitPressure.MPa) value = value / 10;
                    else if (to == UnitPressure.kPa) value = value * 100;
                    else if (to == UnitPressure.kg_cm2) value = value * 1.01972;
                    break;
                // The mbar factors are the bar factors scaled by 1/1000; for example, 2500 mbar
                // becomes 2.5 bar and 250 kPa.
                case UnitPressure.mbar:
                    if (to == UnitPressure.psi) value = value * 0.01450326;
                    else if (to == UnitPressure.bar) value = value * 0.001;
                    else if (to == UnitPressure.MPa) value = value * 0.0001;
                    else if (to == UnitPressure.kPa) value = value * 0.1;
                    else if (to == UnitPressure.kg_cm2) value = value * 0.00101972;
                    break;
                // 1 MPa is 10 bar, so 0.5 MPa becomes 5 bar, 5000 mbar or about 72.52 psi.
                case UnitPressure.MPa:
                    if (to == UnitPressure.psi) value = value * 145.0326;
                    else if (to == UnitPressure.bar) value = value * 10;
                    else if (to == UnitPressure.mbar) value = value * 10000;
                    else if (to == UnitPressure.kPa) value = value * 1000;
                    else if (to == UnitPressure.kg_cm2) value = value * 10.1972;
                    break;
                // kPa is bar × 100, so the factors are the bar ones divided by 100: 150 kPa
                // becomes 1.5 bar.
                case UnitPressure.kPa:
                    if (to == UnitPressure.psi) value = value * 0.1450326;
                    else if (to == UnitPressure.bar) value = value * 0.01;
                    else if (to == UnitPressure.mbar) value = value * 10;
                    else if (to == UnitPressure.MPa) value = value / 1000;
                    else if (to == UnitPressure.kg_cm2) value = value * 0.0101972;
                    break;
                // Goes through bar by dividing by 1.01972 kg/cm² per bar and then applying bar's
                // factor. 1.01972 kg/cm² becomes 1 bar, then 14.50326 psi or 100 kPa.
                case UnitPressure.kg_cm2:
                    if (to == UnitPressure.psi) value = (value * 14.50326) / 1.01972;
                    else if (to == UnitPressure.mbar) value = (value * 1000) / 1.01972;
                    else if (to == UnitPressure.MPa) value = (value * 0.1) / 1.01972;
                    else if (to == UnitPressure.kPa) value = (value * 100) / 1.01972;
                    else if (to == UnitPressure.bar) value = value / 1.01972;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Uses the Celsius relations directly: 100 °C gives 100 × 1.8 + 32 = 212 °F, and 0 °C
        /// gives 273.15 K. A same-unit call leaves the value as it is.
        /// </summary>
        public static double convertTemperature(double value, UnitTemp from, UnitTemp to)
        {
            switch (from)
            {
                case UnitTemp.C:
                    if (to == UnitTemp.F) value = value * 1.8 + 32;
                    else if (to == UnitTemp.K) value = value + 273.15;
                    break;
                // Fahrenheit to kelvin divides by 1.8 and adds 255.37222, the kelvin value of 0
                // °F. So 32 °F gives 17.778 + 255.372 = 273.15 K.
                case UnitTemp.F:
                    if (to == UnitTemp.C) value = (value - 32) / 1.8;
                    else if (to == UnitTemp.K) value = (value / 1.8) + 255.37222;
                    break;
                // Undoes the Fahrenheit step: 273.15 K minus 255.37222, times 1.8, gives 32 °F.
                case UnitTemp.K:
                    if (to == UnitTemp.C) value = value - 273.15;
                    else if (to == UnitTemp.F) value = (value - 255.37222) * 1.8;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Uses 3.7855 L per g/min unit and 1000 cm³ per litre. So 37.855 L/min becomes 10, and 1
        /// g/min becomes 3785.5 cm³/min.
        /// </summary>
        public static double convertFlow(double value, UnitFlow from, UnitFlow to)
        {
            switch (from)
            {
                case UnitFlow.l_per_min:
                    if (to == UnitFlow.g_per_min) value = value / 3.7855;
                    else if (to == UnitFlow.cm3_per_min) value = value * 1000;
                    break;
                case UnitFlow.g_per_min:
                    if (to == UnitFlow.l_per_min) value = value * 3.7855;
                    else if (to == UnitFlow.cm3_per_min) value = value * 3785.5;
                    break;
                // cm³ to g/min divides by 3.7855 and then by 1000, so 3785.5 cm³/min becomes 1.
                case UnitFlow.cm3_per_min:
                    if (to == UnitFlow.l_per_min) value = value / 1000;
                    else if (to == UnitFlow.g_per_min) value = value / 3.7855 / 1000;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Uses 1.341022 HP per kW, so 10 kW gives 13.41022 HP and dividing brings it back.
        /// Same-unit calls return the input.
        /// </summary>
        public static double convertPower(double value, UnitPower from, UnitPower to)
        {
            if (from == UnitPower.HP && to == UnitPower.KW) value = value / 1.341022;
            else if (from == UnitPower.KW && to == UnitPower.HP) value = value * 1.341022;
            return value;
        }

        /// <summary>
        /// Milli steps are a factor of 1000 either way: 0.02 A becomes 20 mA.
        /// </summary>
        public static double convertCurrent(double value, UnitCurrent from, UnitCurrent to)
        {
            if (from == UnitCurrent.A && to == UnitCurrent.mA) value = value * 1000.0;
            else if (from == UnitCurrent.mA && to == UnitCurrent.A) value = value / 1000.0;
            return value;
        }

        /// <summary>
        /// Same factor of 1000 as current: 1500 mV becomes 1.5 V.
        /// </summary>
        public static double convertVoltage(double value, UnitVoltage from, UnitVoltage to)
        {
            if (from == UnitVoltage.V && to == UnitVoltage.mV) value = value * 1000.0;
            else if (from == UnitVoltage.mV && to == UnitVoltage.V) value = value / 1000.0;
            return value;
        }

        /// <summary>
        /// There is one speed unit, so the value is returned as given.
        /// </summary>
        public static double convertSpeed(double value, UnitSpeed from, UnitSpeed to)
        {
            return value;
        }

        /// <summary>
        /// All revolution spellings carry the same rate, so no factor is applied.
        /// </summary>
        public static double convertRevolution(double value, UnitRevolution from, UnitRevolution to)
        {
            return value;
        }

        /// <summary>
        /// Follows convertFlow with the per-minute dropped: 1 GAL becomes 3.7855 L or 3785.5 cm³,
        /// and 2000 cm³ becomes 2 L.
        /// </summary>
        public static double convertVolume(double value, UnitVolume from, UnitVolume to)
        {
            switch (from)
            {
                case UnitVolume.L:
                    if (to == UnitVolume.GAL) value = value / 3.7855;
                    else if (to == UnitVolume.cm3) value = value * 1000;
                    break;
                case UnitVolume.GAL:
                    if (to == UnitVolume.L) value = value * 3.7855;
                    else if (to == UnitVolume.cm3) value = value * 3785.5;
                    break;
                case UnitVolume.cm3:
                    if (to == UnitVolume.L) value = value / 1000;
                    else if (to == UnitVolume.GAL) value = (value / 3.7855) / 1000;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Percent is the only unit, so the value is returned as given.
        /// </summary>
        public static double convertWaterInOil(double value, UnitWaterInOil from, UnitWaterInOil to)
        {
            return value;
        }

        /// <summary>
        /// Both directions multiply or divide by 1.0, so the number comes back numerically
        /// unchanged.
        /// </summary>
        public static double convertParticle(double value, UnitParticle from, UnitParticle to)
        {
            if (from == UnitParticle.ISO && to == UnitParticle.NAS) value = value / 1.0;
            else if (from == UnitParticle.NAS && to == UnitParticle.ISO) value = value * 1.0;
            return value;
        }

        /// <summary>
        /// 1/s and Hz are equal here, so converting between them leaves the value. Only kHz steps
        /// by 1000: 2500 Hz becomes 2.5 kHz, and 2.5 kHz becomes 2500 Hz or 2500 1/s.
        /// </summary>
        public static double convertFrequency(double value, UnitFrequency from, UnitFrequency to)
        {
            switch (from)
            {
                case UnitFrequency._1_per_s:
                    if (to == UnitFrequency.kHz) value = value / 1000.0;
                    break;
                case UnitFrequency.Hz:
                    if (to == UnitFrequency.kHz) value = value / 1000.0;
                    break;
                case UnitFrequency.kHz:
                    if (to == UnitFrequency.Hz) value = value * 1000.0;
                    else if (to == UnitFrequency._1_per_s) value = value * 1000.0;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Lowercases the text and compares it to exact spellings. On a match it writes u and
        /// returns true. On a miss it returns false and leaves u as the caller set it, which is why
        /// callers preassign their ref variables. A null unit throws at ToLower, and surrounding
        /// spaces defeat the match. "MPa" becomes "mpa" and parses, but "kg/cm2" without the
        /// superscript two does not.
        /// </summary>
        public static bool isPressure(string unit, ref UnitPressure u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                case "psi":
                    u = UnitPressure.psi;
                    break;
                case "bar":
                    u = UnitPressure.bar;
                    break;
                case "mbar":
                    u = UnitPressure.mbar;
                    break;
                case "mpa":
                    u = UnitPressure.MPa;
                    break;
                case "kpa":
                    u = UnitPressure.kPa;
                    break;
                case "kg/cm²":
                    u = UnitPressure.kg_cm2;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        public static bool isTemperature(string unit, ref UnitTemp u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                // Accepts the symbol with or without the degree sign, so "°C", "c" and "C" all
                // give UnitTemp.C.
                case "°c":
                case "c":
                    u = UnitTemp.C;
                    break;
                case "°f":
                case "f":
                    u = UnitTemp.F;
                    break;
                // Kelvin also accepts the truncated spellings "kelv" and "kelvi". A bare "k" maps
                // here, so it is read as temperature, not as anything else.
                case "°k":
                case "kelvin":
                case "kelvi":
                case "kelv":
                case "k":
                    u = UnitTemp.K;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;

        }

        public static bool isFlow(string unit, ref UnitFlow u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                // Both "gpm" and "g/min" give g_per_min. cm³/min is accepted only as the full
                // "cm³/min (ccmin)" text or as "ccmin", so the plain "cm3/min" symbol does not
                // parse here.
                case "l/min":
                    u = UnitFlow.l_per_min;
                    break;
                case "gpm":
                    u = UnitFlow.g_per_min;
                    break;
                case "g/min":
                    u = UnitFlow.g_per_min;
                    break;
                case "cm³/min (ccmin)":
                    u = UnitFlow.cm3_per_min;
                    break;
                case "ccmin":
                    u = UnitFlow.cm3_per_min;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        public static bool isRevolution(string unit, ref UnitRevolution u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                // The four accepted spellings line up one-to-one with UnitRevolution. "1/min"
                // belongs here, while "1/s" belongs to frequency.
                case "rpm":
                    u = UnitRevolution.RPM;
                    break;
                case "u/min":
                    u = UnitRevolution.U_min;
                    break;
                case "1/min":
                    u = UnitRevolution._1_min;
                    break;
                case "t/min":
                    u = UnitRevolution.T_min;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        public static bool isFrequency(string unit, ref UnitFrequency u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                // "hz" and "khz" match after lowering, so "Hz", "HZ" and "kHz" all parse.
                case "1/s":
                    u = UnitFrequency._1_per_s;
                    break;
                case "hz":
                    u = UnitFrequency.Hz;
                    break;
                case "khz":
                    u = UnitFrequency.kHz;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        public static bool isPower(string unit, ref UnitPower u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                case "kw":
                    u = UnitPower.KW;
                    break;
                case "hp":
                    u = UnitPower.HP;
                    break;
                // "ps" is also mapped to HP, so a PS value converts with the same 1.341022 factor
                // as HP.
                case "ps":
                    u = UnitPower.HP;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        public static bool isCurrent(string unit, ref UnitCurrent u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                // Single-letter "a" matches only after lowering, so both "A" and "a" give amperes,
                // and "mA" gives milliamperes.
                case "a":
                    u = UnitCurrent.A;
                    break;
                case "ma":
                    u = UnitCurrent.mA;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        public static bool isVoltage(string unit, ref UnitVoltage u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                // "V" and "mV" parse after lowering; other voltage prefixes are not recognized.
                case "v":
                    u = UnitVoltage.V;
                    break;
                case "mv":
                    u = UnitVoltage.mV;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        public static bool isSpeed(string unit, ref UnitSpeed u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                // Only "m/s" is recognized.
                case "m/s":
                    u = UnitSpeed.M_S;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        public static bool isVolume(string unit, ref UnitVolume u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                // The cubic centimetre must be written with the superscript three, "cm³". The
                // plain "cm3" does not parse.
                case "l":
                    u = UnitVolume.L;
                    break;
                case "gal":
                    u = UnitVolume.GAL;
                    break;
                case "cm³":
                    u = UnitVolume.cm3;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        public static bool isWaterInOil(string unit, ref UnitWaterInOil u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                // Only "%" is recognized.
                case "%":
                    u = UnitWaterInOil.PERCENT;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        public static bool isParticle(string unit, ref UnitParticle u)
        {
            unit = unit.ToLower();
            bool bln = true;
            switch (unit)
            {
                // "ISO" and "NAS" parse in any letter case.
                case "iso":
                    u = UnitParticle.ISO;
                    break;
                case "nas":
                    u = UnitParticle.NAS;
                    break;
                default:
                    bln = false;
                    break;
            }
            return bln;
        }

        /// <summary>
        /// Starts from the identity pair (factor 1, offset 0), which l_per_min keeps. The g_per_min
        /// factor 0.2641659 is 1/3.7855, so 10 × factor ≈ 2.64, the same as convertFlow(10,
        /// l_per_min, g_per_min). The cm³ factor is 0.001.
        /// </summary>
        public static void GetFlowScaling(UnitFlow unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;

            switch (unit)
            {
                case UnitFlow.g_per_min:
                    factor = 0.26416590f;
                    break;
                case UnitFlow.cm3_per_min:
                    factor = 0.001f;
                    break;
            }
        }

        /// <summary>
        /// With result = reading × factor + offset, a Fahrenheit reading comes out in Celsius: 212
        /// × 5/9 − 17.777779 = 100. The offset is −32 × 5/9. For kelvin the factor stays 1 and the
        /// offset is −273.15, so 373.15 gives 100. Celsius keeps the identity pair.
        /// </summary>
        public static void GetTempScaling(UnitTemp unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;

            switch (unit)
            {
                case UnitTemp.F:
                    factor = 0.555555555555555555555555555555f;
                    offset = -17.777779f;
                    break;
                case UnitTemp.K:
                    offset = -273.15f;
                    break;
            }
        }

        /// <summary>
        /// Multiplying a reading by the factor gives bar, which keeps the identity pair. So 100 psi
        /// × 0.06895 ≈ 6.895 bar, matching convertPressure(100, psi, bar), and 1 MPa × 10 gives 10
        /// bar.
        /// </summary>
        public static void GetPressureScaling(UnitPressure unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;

            switch (unit)
            {
                case UnitPressure.psi:
                    factor = 0.0689500055f;
                    break;
                case UnitPressure.mbar:
                    factor = 0.001f;
                    break;
                case UnitPressure.MPa:
                    factor = 10.0f;
                    break;
                case UnitPressure.kPa:
                    factor = 0.01f;
                    break;
                // This factor is 1/1.01972 to float precision, the inverse of the kg/cm² per bar
                // figure used in convertPressure.
                case UnitPressure.kg_cm2:
                    factor = 0.980661330761264352688028854141f;
                    break;
            }
        }

        /// <summary>
        /// Neither power unit keeps the identity pair. KW gets 1e-3, HP gets the factor below, and
        /// the offset is 0 for both.
        /// </summary>
        public static void GetPowerScaling(UnitPower unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;

            switch (unit)
            {
                case UnitPower.KW:
                    factor = 1e-3f;
                    break;
                case UnitPower.HP:
                    factor = 0.000745699928598169387231139267347f;
                    break;
            }
        }


        /// <summary>
        /// The factor is 1 and the offset 0 for every revolution spelling.
        /// </summary>
        public static void GetRevolutionScaling(UnitRevolution unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;

            // It is the same in all units
        }

        /// <summary>
        /// Only mA changes the pair, with factor 1000: 2 × 1e3 = 2000, the same as
        /// convertCurrent(2, A, mA).
        /// </summary>
        public static void GetCurrentScaling(UnitCurrent unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;

            if (unit == UnitCurrent.mA)
                factor = 1e3f;
        }

        /// <summary>
        /// Only mV changes the pair, with factor 1000, matching convertVoltage(…, V, mV).
        /// </summary>
        public static void GetVoltageScaling(UnitVoltage unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;

            if (unit == UnitVoltage.mV)
                factor = 1e3f;
        }

        /// <summary>
        /// Speed, water-in-oil and particle scaling are always the identity pair.
        /// </summary>
        public static void GetSpeedScaling(UnitSpeed unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;
        }

        public static void GetVolumeScaling(UnitVolume unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;

            switch (unit)
            {
                case UnitVolume.GAL:
                    factor = 0.26416590f;
                    break;
                case UnitVolume.cm3:
                    factor = 0.001f;
                    break;
            }
        }

        public static void GetWaterInOilScaling(UnitWaterInOil unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;
        }

        public static void GetParticleScaling(UnitParticle unit, out float factor, out float offset)
        {
            factor = 1.0f;
            offset = 0.0f;
        }

        /// <summary>
        /// Converts a value between two free-text units. Both strings are lowercased, and then the
        /// families are tried in a fixed order. A family applies only when both strings parse into
        /// it, and the first one that does performs the conversion. If none applies, for example
        /// "bar" to "°C", or if a string is unrecognized, the input value is returned unchanged.
        /// Null strings throw at ToLower.
        /// </summary>
        public static double convertValue(double value, string from, string to)
        {
            from = from.ToLower();
            to = to.ToLower();
            double retDouble = value;

            // Each ref variable must be definitely assigned before the call. A failed parse leaves
            // it untouched, and the values only matter after both parses of a family succeed, so
            // the starting values (such as Hz versus _1_per_s for frequency) have no effect on the
            // result.
            UnitPressure fromP = UnitPressure.bar;
            UnitPressure toP = UnitPressure.bar;
            UnitTemp fromT = UnitTemp.C;
            UnitTemp toT = UnitTemp.C;
            UnitFlow fromF = UnitFlow.l_per_min;
            UnitFlow toF = UnitFlow.l_per_min;
            UnitPower fromPw = UnitPower.KW;
            UnitPower toPw = UnitPower.KW;
            UnitCurrent fromC = UnitCurrent.A;
            UnitCurrent toC = UnitCurrent.A;
            UnitVoltage fromVol = UnitVoltage.V;
            UnitVoltage toVol = UnitVoltage.V;
            UnitSpeed fromSpd = UnitSpeed.M_S;
            UnitSpeed toSpd = UnitSpeed.M_S;
            UnitVolume fromVolume = UnitVolume.L;
            UnitVolume toVolume = UnitVolume.L;
            UnitWaterInOil fromWaterInOil = UnitWaterInOil.PERCENT;
            UnitWaterInOil toWaterInOil = UnitWaterInOil.PERCENT;
            UnitParticle fromParticle = UnitParticle.ISO;
            UnitParticle toParticle = UnitParticle.ISO;
            UnitFrequency fromFrequency = UnitFrequency._1_per_s;
            UnitFrequency toFrequency = UnitFrequency.Hz;
            UnitRevolution fromRevolution = UnitRevolution._1_min;
            UnitRevolution toRevolution = UnitRevolution._1_min;

            // The && short-circuits, so the target is parsed only when the source already belongs
            // to the family. Example: (100, "PSI", "bar") lowers to psi and bar, and
            // convertPressure returns about 6.895.
            if (isPressure(from, ref fromP) && isPressure(to, ref toP))
                retDouble = convertPressure(value, fromP, toP);
            else if (isTemperature(from, ref fromT) && isTemperature(to, ref toT))
                retDouble = convertTemperature(value, fromT, toT);
            else if (isFlow(from, ref fromF) && isFlow(to, ref toF))
                retDouble = convertFlow(value, fromF, toF);
            else if (isPower(from, ref fromPw) && isPower(to, ref toPw))
                retDouble = convertPower(value, fromPw, toPw);
            else if (isCurrent(from, ref fromC) && isCurrent(to, ref toC))
                retDouble = convertCurrent(value, fromC, toC);
            else if (isVoltage(from, ref fromVol) && isVoltage(to, ref toVol))
                retDouble = convertVoltage(value, fromVol, toVol);
            else if (isSpeed(from, ref fromSpd) && isSpeed(to, ref toSpd))
                retDouble = convertSpeed(value, fromSpd, toSpd);
            else if (isVolume(from, ref fromVolume) && isVolume(to, ref toVolume))
                retDouble = convertVolume(value, fromVolume, toVolume);
            else if (isWaterInOil(from, ref fromWaterInOil) && isWaterInOil(to, ref toWaterInOil))
                retDouble = convertWaterInOil(value, fromWaterInOil, toWaterInOil);
            else if (isParticle(from, ref fromParticle) && isParticle(to, ref toParticle))
                retDouble = convertParticle(value, fromParticle, toParticle);
            else if (isFrequency(from, ref fromFrequency) && isFrequency(to, ref toFrequency))
                retDouble = convertFrequency(value, fromFrequency, toFrequency);
            else if (isRevolution(from, ref fromRevolution) && isRevolution(to, ref toRevolution))
                retDouble = convertRevolution(value, fromRevolution, toRevolution);

            return retDouble;
        }

        /// <summary>
        /// Reports whether two unit strings belong to the same family. It first compares the raw
        /// strings, which is case-sensitive and happens before any lowering, so identical strings,
        /// including two nulls, return true without parsing. Otherwise it returns true when both
        /// strings parse into one family: "RPM" and "1/min" give true, "bar" and "V" give false.
        /// </summary>
        public static bool IsSameType(string u1, string u2)
        {
            // One variable per family serves both parse calls, since only the boolean results are
            // used.
            UnitPressure p1 = UnitPressure.bar;
            UnitTemp t1 = UnitTemp.C;
            UnitFlow f1 = UnitFlow.l_per_min;
            UnitFrequency fr1 = UnitFrequency._1_per_s;
            UnitPower pw1 = UnitPower.KW;
            UnitRevolution r1 = UnitRevolution._1_min;
            UnitCurrent cur1 = UnitCurrent.A;
            UnitVoltage vol1 = UnitVoltage.V;
            UnitSpeed s1 = UnitSpeed.M_S;
            UnitVolume vo1 = UnitVolume.L;
            UnitWaterInOil wio1 = UnitWaterInOil.PERCENT;
            UnitParticle p2 = UnitParticle.ISO;

            if (u1 == u2)
                return true;

            // Any matching family returns true, so the order of the tests does not change the
            // answer. Frequency and revolution are separate families, so "1/s" and "1/min" give
            // false.
            if ((isPressure(u1, ref p1) && isPressure(u2, ref p1)) ||
                (isTemperature(u1, ref t1) && isTemperature(u2, ref t1)) ||
                (isFlow(u1, ref f1) && isFlow(u2, ref f1)) ||
                (isPower(u1, ref pw1) && isPower(u2, ref pw1)) ||
                (isRevolution(u1, ref r1) && isRevolution(u2, ref r1)) ||
                (isCurrent(u1, ref cur1) && isCurrent(u2, ref cur1)) ||
                (isVoltage(u1, ref vol1) && isVoltage(u2, ref vol1)) ||
                (isSpeed(u1, ref s1) && isSpeed(u2, ref s1)) ||
                (isVolume(u1, ref vo1) && isVolume(u2, ref vo1)) ||
                (isWaterInOil(u1, ref wio1) && isWaterInOil(u2, ref wio1)) ||
                (isFrequency(u1, ref fr1) && isFrequency(u2, ref fr1)) ||
                (isParticle(u1, ref p2) && isParticle(u2, ref p2)) 
                )
                return true;

            return false;
        }

        /// <summary>
        /// Converts the list in place, one element at a time, through convertValue. When the source
        /// parses as a revolution unit, every element is left as it was. An empty list is left
        /// untouched.
        /// </summary>
        internal static void convertValueRange(List<double> actValues, string from, string to)
        {
            for (int i = 0; i < actValues.Count; i++)
            {
                // The revolution check gives the same answer on every pass because `from` never
                // changes inside the loop.
                UnitRevolution fromRevolution = UnitRevolution._1_min;
                if (!isRevolution(from, ref fromRevolution))
                    actValues[i] = convertValue(actValues[i], from, to);
            }
        }
    }
}
