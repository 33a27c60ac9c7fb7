using System;
using System.Windows.Markup;


namespace Autodesk.RenreDex.DotNetRoots.Units
{
	/// <summary>
	/// Class that represents an gon Unit. An gon is a circle divided into 400 parts.
	/// </summary>
	internal class UnitGon : Unit
    {
		/// <summary>
		/// Creates a UnitGon
		/// </summary>
		public UnitGon()
		{
			// 400 gons make a full circle, so the conversion from degrees is value * 400 / 360.
			Factor = 400;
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
			double dNewValue = 0.0;

			//Normalize angle value before starting
			dNewValue = dValue * Factor / 360;
			dNewValue = Fmod(dNewValue, Factor);

			// The number of decimals is log10 of the divisor: 1000 gives 3 decimals, and 0 gives
			// none.
			long lDecimalPrecision = PrecisionDivisor == 0 ? 0 : (long)System.Math.Log10(PrecisionDivisor);
            str = string.Format("{0:F" + lDecimalPrecision + "}", dNewValue);

            // we need to trim "-0" to "0"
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
        
        /// <summary>
        /// Text that cannot be parsed is read as 0. The result is converted back from gons to
        /// degrees.
        /// </summary>
        public override double GetDoubleValue(string str)
        {
            double dValue = 0;
            try
            {
                dValue = double.Parse(str);
            }
            catch (Exception)
            {
                dValue = 0;
            }
            // 100 gon * 360 / 400 = 90°.
            return dValue * 360 / Factor;
        }

	}
}
