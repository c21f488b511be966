using System;

namespace SensoWin.Utilities
{
  /// <summary>
  /// Summary description for ValidationHelper.
  /// </summary>
  static class ValidationHelper
  {

    #region Event Handling

    /// <summary>
    /// Handling double values TexBox control
    /// </summary>
    /// <param name="sender"></param>
    /// <returns></returns>
    public static bool DoubleValue_Validating(System.Object sender)
    {
      bool isOk = true;
     
      // A sender that is not a TextBox is not checked and reports true.
      if (sender is System.Windows.Forms.TextBox)
      {
        // Parsing uses the current culture with NumberStyles.Float. This allows surrounding
        // whitespace, a leading sign, a decimal point and an exponent, but not thousands
        // separators. Empty text fails.
        double newValue;
        // String control; Double pruefen
        if (!double.TryParse(((System.Windows.Forms.TextBox) sender).Text, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.CurrentInfo, out newValue))
        {
          ((System.Windows.Forms.TextBox) sender).BackColor = System.Drawing.Color.Red;
          // Red marks failure. A later valid entry resets the color to SystemColors.Window.
          isOk = false;
        }
        else
        {
          ((System.Windows.Forms.TextBox) sender).BackColor = System.Drawing.SystemColors.Window;
        }               
      }
      // Only the result is returned, so the caller decides whether to cancel.
      return isOk;
    }

    /// <summary>
    /// Validates the input value in a TextBox control by converting it to a uint value.
    /// </summary>
    /// <param name="sender">The TextBox control to validate.</param>
    /// <returns>True if the input value is valid as an uint value; false otherwise.</returns>
    public static bool UintValue_Validating(System.Object sender)
    {
      bool isOk = true;
     
      if (sender is System.Windows.Forms.TextBox)
      {
        // Values above 4294967295, and decimals, fail.
        uint newValue;
        // String control; UINT pruefen
        if (!uint.TryParse(((System.Windows.Forms.TextBox) sender).Text, System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.CurrentInfo, out newValue))
        {
          ((System.Windows.Forms.TextBox) sender).BackColor = System.Drawing.Color.Red;
          isOk = false;
        }
        else
        {
          ((System.Windows.Forms.TextBox) sender).BackColor = System.Drawing.SystemColors.Window;
        }
               
      }
      return isOk;
    }

    /// <summary>
    /// Validates if the input value is a valid integer.
    /// </summary>
    /// <param name="sender">The textbox control containing the int value</param>
    /// <returns>True if the input value is a valid integer, false otherwise</returns>
    public static bool IntValue_Validating(System.Object sender)
    {
      bool isOk = true;
     
      if (sender is System.Windows.Forms.TextBox)
      {
        // Only the Int32 range is accepted, with an optional sign and whitespace. Decimals and
        // thousands separators fail.
        int newValue;
        if (!int.TryParse(((System.Windows.Forms.TextBox) sender).Text, System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.CurrentInfo, out newValue))
        {
          ((System.Windows.Forms.TextBox) sender).BackColor = System.Drawing.Color.Red;
          isOk = false;
        }
        else
        {
          ((System.Windows.Forms.TextBox) sender).BackColor = System.Drawing.SystemColors.Window;
        }
               
      }
      return isOk;
    }

    #endregion
  }
}
