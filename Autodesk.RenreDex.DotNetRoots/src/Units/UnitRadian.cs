using System;
using System.Windows.Markup;


namespace Autodesk.RenreDex.DotNetRoots.Units
{
	/// <summary>
	/// Class that represents an Radian Unit. A radian is considered as
	/// a circle divided into 2 x PI parts.
	/// </summary>
	internal class UnitRadian : Unit
    {
		/// <summary>
		/// Creates a UnitRadian
		/// </summary>
		public UnitRadian()
		{
			// A full circle is 2π radians, so degrees are converted with value * 2π / 360.
			Factor = 2 * System.Math.PI;
		}

		/// <summary>
		/// Returns the Display String for the given value
		/// </summary>
		/// <param name="dValue">The double to display as a string</param>
		/// <param name="bTrimRight">If trailing whitespaces to be trimmed</param>
		/// <returns>The string that was converted by the unit</returns>
        public override string GetDisplayString(double dValue, bool bTrimRight, bool bTrimLeft, bool bSupressZeroFeet, bool bSupressZeroInch, char cSeparator)
		{
			string str = "";

			// There is no wrap here, unlike the gon unit, so 720° shows as 4π, about 12.566.
			double dNewValue = dValue * Factor / 360;

			long lDecimalPrecision = PrecisionDivisor == 0 ? 0 : (long)System.Math.Log10(PrecisionDivisor);
			str = string.Format("{0:F" + lDecimalPrecision + "}",dNewValue);
            // we need to trim "-0"
            try
            {
                if (0 == double.Parse(str))
                    str = str.TrimStart('-');
            }
            catch (Exception)
            {
            }


			//Change it to internation number format. eg. 111.000.111,1234 (German),
			//111,000,111.1234 (default)
			SetInternationalNumberFormat(ref str);

			//If Trim right if required then Trim
			if(bTrimRight)
				TrimStringRight(ref str);

			return str;
		}
        public override double GetDoubleValue(string str)
        {
            double dValue = 0;
            // If parsing fails, TryParse leaves dValue at 0, so the result is 0°.
            double.TryParse(str, out dValue);
            return dValue * 360 / Factor;
        }
    }
}
