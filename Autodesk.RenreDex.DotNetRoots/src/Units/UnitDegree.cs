using System;

namespace Autodesk.RenreDex.DotNetRoots.Units
{
    /// <summary>
    /// Angle unit: the value is not divided by Factor.
    /// </summary>
    class UnitDegree : Unit
    {
        public override string GetDisplayString(double dValue, bool bTrimRight, bool bTrimLeft,
            bool bSupressZeroFeet, bool bSupressZeroInch, char cSeparator)
        {
            string retVal = "";

            // The value is reduced modulo Factor, and the sign is kept. With Factor 360, 370 shows
            // as 10 and -370 as -10.
            double numdValue = Fmod(dValue, Factor);
            // present precision in regional settings format
            // return the strings of numbers separated by dots
            // EXAMPLE: 3.1415 (where '.' acutally means '.' or ',')
            // implement this condition only for integer decimal representation
            long n = PrecisionDivisor != 0 ? (long)(Math.Log10(PrecisionDivisor)) : 0;
            retVal = string.Format("{0:F" + n + "}", numdValue);
            try
            {
                double d = double.Parse(retVal);
                if (d == 0)
                    retVal = retVal.TrimStart('-');
            }
            catch (Exception)
            { }
            SetInternationalNumberFormat(ref retVal);
            if (bTrimRight == true)
                TrimStringRight(ref retVal);
            return retVal;
        }

        /// <summary>
        /// Parsed angles are returned without Factor scaling.
        /// </summary>
        public override double GetDoubleValue(string str)
        {
            double dVal = 0.0;
            try
            {
                dVal = double.Parse(str);
            }
            catch (Exception)
            { dVal = 0.0; }
            return dVal;
        }
    }
}
