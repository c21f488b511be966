/*
 * Stores a product code, a scaling factor and a 64-bit checksum value, and provides static helpers
 * over the product code set. Codes of one device family share their upper 16 bits. GetDeviceType
 * masks those bits off to find the family, GetAllProductCodes filters every enum member through
 * it, and GetUpperRange maps each code to its numeric upper range. SetProductCode combines these
 * to search one family's codes for a given upper range. productCode is the uint form written to
 * XML, while the enum-typed ProductCode is excluded from it.
 */
using System;
using SensoWin.Utilities;
using System.Collections.Generic;

namespace SensoWin.DataClasses
{
    /// <summary>
    /// Summary description for FCUProjectProperties.
    /// </summary>
    [Serializable()]
    public class FCUProjectProperties : BasicDataClass, IChecksum
    {
        public enum ProductCodeType {
            //SCVF
            SCVF_0_1 = (0x04020100),
            SCVF_0_2 = (0x04020200),
            SCVF_0_4 = (0x04020300),
            SCVF_0_5 = (0x04020400),
            SCVF_0_8 = (0x04020500),
            SCVF_0_10 = (0x04020600),
            SCVF_0_15 = (0x04020700),
            SCVF_0_16 = (0x04020800),
            SCVF_0_20 = (0x04020900),
            SCVF_0_30 = (0x04020A00),
            SCVF_0_40 = (0x04020B00),
            SCVF_0_60 = (0x04020C00),
            SCVF_0_65 = (0x04020D00),
            SCVF_0_70 = (0x04020E00),
            SCVF_0_75 = (0x04020F00),
            SCVF_0_80 = (0x04021000),
            SCVF_0_100 = (0x04021100),
            SCVF_0_150 = (0x04021200),
            SCVF_0_160 = (0x04021300),
            SCVF_0_200 = (0x04021400),
            SCVF_0_250 = (0x04021500),
            SCVF_0_300 = (0x04021600),
            SCVF_0_600 = (0x04021700),
            SCVF_0_700 = (0x04021800),
            SCVF_0_750 = (0x04021900),
            SCVF_0_800 = (0x04021A00),
            SCVF_0_1000 = (0x04021B00),
            SCVF_0_1500 = (0x04021C00),
            //SCRPM
            SCRPM_0_500 = (0x05010100),
            SCRPM_0_1000 = (0x05010200),
            SCRPM_0_3000 = (0x05010300),
            SCRPM_0_10000 = (0x05010400),
            SCRPM_0_50000 = (0x05010500),
            //SCF
            SCF_0_100 = (0x08010100),
            SCF_0_500 = (0x08010200),
            SCF_0_1000 = (0x08010300),
            SCF_0_2500 = (0x08010400),
            SCF_0_5000 = (0x08010500),
        }

      	[System.Xml.Serialization.XmlIgnore]
        public ProductCodeType ProductCode { get { return m_productCode; } set { m_productCode = value; } }
        public UInt32 productCode
        {
            get { return (uint)m_productCode; }
            set
            {
                // Only values equal to a declared code are accepted. For example, 0x05010300
                // becomes SCRPM_0_3000, while any other number throws instead of storing an
                // unnamed code.
                if (Enum.IsDefined(typeof(ProductCodeType), (int)value))
                {
                    m_productCode = (ProductCodeType)value;
                }
                else
                {
                    throw new Exception("Invalid productCode value: " + value.ToString());
                }
            }
        }

        public enum DeviceType
        {
            SCVF,
            SCRPM,
            SCF
        };

        /// <summary>
        /// Scans the family's codes in enum order and stores the first whose upper range matches.
        /// If none matches, ProductCode is left unchanged without error. The device type matters
        /// because 1000, for instance, is the range of an SCVF, an SCRPM and an SCF code alike.
        /// </summary>
        public void SetProductCode(DeviceType deviceType, uint upperRange)
        {
            foreach (ProductCodeType v in GetAllProductCodes(deviceType))
			{
                if (FCUProjectProperties.GetUpperRange(v) == upperRange)
                {
                    this.ProductCode = v;
                    return;
                }
			}
        }

        /// <summary>
        /// Defaults to SCF_0_100, so a new instance already holds a declared code.
        /// </summary>
        private ProductCodeType m_productCode = ProductCodeType.SCF_0_100;

        private float m_factor = 1;
        public float factor { get { return m_factor; } set { m_factor = value; } }

        public static DeviceType GetDeviceType(ProductCodeType productCode)
        {
            // Keeps only the family bits: SCRPM_0_3000 (0x05010300) masks to 0x05010000, the same
            // as SCRPM_0_500, so SCRPM is returned.
            uint devType = ((uint)(productCode)) & 0xFFFF0000;
	        if (devType == (((uint)(ProductCodeType.SCVF_0_1)) & 0xFFFF0000))
			        return DeviceType.SCVF;
	        if (devType == (((uint)(ProductCodeType.SCRPM_0_500)) & 0xFFFF0000)) 
                return DeviceType.SCRPM;
	        if ( devType == (((uint)(ProductCodeType.SCF_0_100)) & 0xFFFF0000)) 
                return DeviceType.SCF;
            // Reached only for a value cast to ProductCodeType whose upper bits match none of the
            // three families.
            throw new Exception("Invalid productCode value: " + ((uint)(productCode)).ToString());
        }

        public static ProductCodeType[] GetAllProductCodes(DeviceType deviceType)
        {
            List<ProductCodeType> tmp = new List<ProductCodeType>();
            // Every declared member falls in one of the three families, so GetDeviceType does not
            // throw here; the result keeps enum order.
            foreach (ProductCodeType v in Enum.GetValues(typeof(ProductCodeType)))
            {
                if (GetDeviceType(v) == deviceType)
                {
                    tmp.Add(v);
                }
            }
            return tmp.ToArray();
        }

        public static uint GetUpperRange(ProductCodeType productCode)
        {
            // Returns the top of the range named by the code; codes from different families can
            // share the same number.
            switch (productCode) {
	            //SCVF
	            case ProductCodeType.SCVF_0_1:     return(1);
	            case ProductCodeType.SCVF_0_2:     return(2);
	            case ProductCodeType.SCVF_0_4:     return(4);
	            case ProductCodeType.SCVF_0_5:     return(5);
	            case ProductCodeType.SCVF_0_8:     return(8);
	            case ProductCodeType.SCVF_0_10:    return(10);
	            case ProductCodeType.SCVF_0_15:    return(15);
	            case ProductCodeType.SCVF_0_16:    return(16);
	            case ProductCodeType.SCVF_0_20:    return(20);
	            case ProductCodeType.SCVF_0_30:    return(30);
	            case ProductCodeType.SCVF_0_40:    return(40);
	            case ProductCodeType.SCVF_0_60:    return(60);
	            case ProductCodeType.SCVF_0_65:    return(65);
	            case ProductCodeType.SCVF_0_70:    return(70);
	            case ProductCodeType.SCVF_0_75:    return(75);
	            case ProductCodeType.SCVF_0_80:    return(80);
	            case ProductCodeType.SCVF_0_100:   return(100);
	            case ProductCodeType.SCVF_0_150:   return(150);
	            case ProductCodeType.SCVF_0_160:   return(160);
	            case ProductCodeType.SCVF_0_200:   return(200);
	            case ProductCodeType.SCVF_0_250:   return(250);
	            case ProductCodeType.SCVF_0_300:   return(300);
	            case ProductCodeType.SCVF_0_600:   return(600);
	            case ProductCodeType.SCVF_0_700:   return(700);
	            case ProductCodeType.SCVF_0_750:   return(750);
	            case ProductCodeType.SCVF_0_800:   return(800);
	            case ProductCodeType.SCVF_0_1000:  return(1000);
	            case ProductCodeType.SCVF_0_1500:   return(1500);
	            //SCRPM
	            case ProductCodeType.SCRPM_0_500:      return(500);
	            case ProductCodeType.SCRPM_0_1000:     return(1000);
	            case ProductCodeType.SCRPM_0_3000:     return(3000);
	            case ProductCodeType.SCRPM_0_10000:    return(10000);
	            case ProductCodeType.SCRPM_0_50000:    return(50000);
	            //SCF
	            case ProductCodeType.SCF_0_100:        return(100);
	            case ProductCodeType.SCF_0_500:        return(500);
	            case ProductCodeType.SCF_0_1000:       return(1000);
	            case ProductCodeType.SCF_0_2500:       return(2500);
	            case ProductCodeType.SCF_0_5000:       return(5000);
	            default:
                    // Thrown for values cast to ProductCodeType that are not declared members.
                    throw new Exception("Invalid productCode value: " + productCode.ToString());
            }
        }


        /// <summary>
        /// Backing store for cs; SetCS and GetCS read and write this same value.
        /// </summary>
        private UInt64 m_cs;
        /// <summary>
        /// An 8 byte hash of all the other values in the class
        /// </summary>
        public UInt64 cs
        {
            get
            {
                return m_cs;
            }
            set
            {
                m_cs = value;
            }
        }

        public void SetCS( UInt64 cs )
        {
            m_cs = cs;
        }

        public UInt64 GetCS()
        {
            return cs;
        }
    }
}
