using System;

namespace SensoWin.Utilities
 {
/// <summary>
/// Represents a class for val format.
/// Provides various formatting methods for double values.
/// </summary>
class ValFormat
{
  // Member variables
  /// <summary>
  /// Boolean flag indicating whether to show decimal places or not.
  /// </summary>
  private static bool m_ShowDecimalPlaces = true;

  /// <summary>
  /// Performs standard string formatting operation
  /// </summary>
  /// <param name="val">Value to be formatted</param>
  /// <returns>Formatted value as a string</returns>
  public static string StdFormat(double val)
  {	
    // NaN, infinities and anything outside the Int32 range fail this test and show as "---".
    if ((val < Int32.MaxValue) && (val > Int32.MinValue))
    {
      // Decimals appear only when the shared flag is set and the magnitude is below 1000;
      // otherwise F0 rounds to a whole number.
      if((m_ShowDecimalPlaces == true) && (val < 1000) && (val > -1000))
      {
        // fractional part
        if((val >= 100) || (val <= -100))
        {
          // Fewer decimals as the magnitude grows. Trailing zeros are dropped, so 5 gives "5" and
          // 12.5 gives "12.5".
          return String.Format("{0:0.#}", val);
        }  
        else if((val >= 10) || (val <= -10))
        {
          return String.Format("{0:0.##}", val);
        }
        else
        {
          return String.Format("{0:0.###}", val);
        }                       
      }
      else
      {
        return String.Format("{0:F0}", val);
      }
    }
    else
    {
      return "---";
    }       
  }

  /// <summary>
  /// Converts a double value to a formatted string representation with fractional part.
  /// </summary>
  /// <param name="val">The double value to be formatted</param>
  /// <returns>A formatted string representation of the input double value with fractional part</returns>
  public static string StdFormat0(double val)
  {	    
    if ((val < Int32.MaxValue) && (val > Int32.MinValue))
    {
      if((m_ShowDecimalPlaces == true) && (val < 1000) && (val > -1000))
      {
        // fractional part
        if((val >= 100) || (val <= -100))
        {
          // Unlike StdFormat, trailing zeros are kept, so 5 gives "5.000" and 12.5 gives "12.50".
          return String.Format("{0:0.0}", val);
        }  
        else if((val >= 10) || (val <= -10))
        {
          return String.Format("{0:0.00}", val);
        }
        else
        {
          return String.Format("{0:0.000}", val);
        }                       
      }
      else
      {
        return String.Format("{0:F0}", val);
      }
    }
    else
    {
      return "---";
    }
  }

  /// <summary>
  ///   Standardizes the time format by converting the given time value to a string representation with the format "HH:MM:SS.sss".
  /// </summary>
  /// <param name="time">The time value to be standardized.</param>
  /// <returns>The time value formatted as a string with the format "HH:MM:SS.sss".</returns>
  public static string StdTimeFormat(double time)
  {
    // The culture's separator is used, so German settings show a comma.
    String decimalseparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    
    // Time is in milliseconds, and one millisecond is 10000 ticks. A negative time makes the
    // DateTime constructor throw.
    DateTime dt = new DateTime((Int64)(time * 10000));
    
		// Days beyond the first add to the hour count. For example, 90000000 ms gives "25:00:00".
		String timestring = String.Format("{0:D2}:{1:D2}:{2:D2}", 
        dt.Hour + (dt.Day - 1) * 24, dt.Minute, dt.Second);           
		// Whole milliseconds add a three-digit suffix, so 1500 gives "00:00:01" plus the separator
		// and "500". A zero millisecond part adds nothing.
		if(((time % 1) >= 0.1))	{ timestring = timestring + decimalseparator + String.Format("{0:d5}", (int)((time % 1000) * 100)); } 
    else if(((time % 1000) >= 1)) { timestring = timestring + decimalseparator + String.Format("{0:d3}", (int)(time % 1000)); }
    return timestring; 
  }

  /// <summary>
  /// Gets or sets a value indicating whether decimal places should be shown or not.
  /// </summary>
  /// <value>
  /// True if decimal places should be shown, false otherwise.
  /// </value>
  public static bool ShowDecimalPlaces
  {
    get { return m_ShowDecimalPlaces; }
    // The flag is static, so it changes every later call in the application.
    set { m_ShowDecimalPlaces = value; }
  }
}
}
