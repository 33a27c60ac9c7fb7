/*
 * Displays and checks plain decimal values of a unit stored as a multiple of Factor.
 * GetDisplayString divides by Factor, rounds, fixes the sign, applies regional format and may
 * append a squared mark. IsValid strips that mark under the same Factor test before it checks the
 * characters.
 */
using System;

namespace Autodesk.RenreDex.DotNetRoots.Units
{
    class UnitDecimal : UnitDecimalBase
    {
        public override string GetDisplayString(double dValue, bool bTrimRight, bool bTrimLeft,
            bool bSupressZeroFeet, bool bSupressZeroInch, char cSeparator)
        {
            string retVal = "";

            // return the strings of numbers separated by dots
            // EXAMPLE: 3.1415 (where '.' acutally means '.' or ',')
            // implement this condition only for integer decimal representation
            long n = PrecisionDivisor != 0 ? (long)(Math.Log10(PrecisionDivisor)) : 0;
            retVal = string.Format("{0:F" + n + "}", dValue / Factor);
            try
            {
                double d = double.Parse(retVal);
                // A result like "-0.000" parses to 0 and loses its minus sign.
                if (d == 0)
                    retVal = retVal.TrimStart('-');
            }
            catch (Exception)
            { }
            SetInternationalNumberFormat(ref retVal);
            if (bTrimRight == true)
                TrimStringRight(ref retVal);
            // exponent handling
            if (2 == Power)
            {
                // The mark appears only when Factor is not an exact power of ten. For example, 100
                // has log10 2 with no fractional part, while 645.16 has log10 about 2.81, so " ²"
                // is appended.
                double dLog10 = Math.Log10(Factor);
                double dInt = 0.0;
                double dPart = this.Modf(dLog10, out dInt);
                // if dLog10 is not integer (i.e. there is dPart)
                if (dPart != 0.0 && dLog10 < 28.0)
                {
                    retVal += " ²";
                }
            }
            return retVal;
        }

        public override bool IsValid(string strVal)
        {
            bool result = true;
            strVal = strVal.TrimStart();
            strVal = strVal.TrimEnd();
            // implement this condition only for integer decimal representation
            if (strVal.Length > 2 && 2 == Power && strVal.EndsWith("²"))
            {
                double dLog10 = Math.Log10(Factor);
                double dInt = 0.0;
                double dPart = this.Modf(dLog10, out dInt);
                if (dPart != 0.0 && dLog10 < 28.0)
                {
                    strVal = strVal.Substring(0, strVal.Length - 1).TrimEnd();
                }
            }
            int nLen = strVal.Length;
            if (nLen == 0) return false;

            // Three shapes pass: a leading '.' or ',' followed by digits, text ending in a
            // separator, or an optional '-' followed by digits and separators; a lone separator
            // fails. Each loop sets result in its iterator and stops at the first failure.
            if (strVal[0] == '.' || strVal[0] == ',')
            {
                if (nLen > 1)
                {
                    for (int i = 1; i < nLen && result != false; result = Char.IsDigit(strVal[i]), i++) ;
                }
                else result = false;
            }
            else if (strVal[nLen - 1] == '.' || strVal[nLen - 1] == ',')
            {
                if (nLen > 1)
                {
                    for (int i = 0; i < nLen - 2 && result != false; result = Char.IsDigit(strVal[i]), i++) ;
                }
                else result = false;
            }
            else
            {
                int nStart = 0;
                if (strVal[0] == '-')
                    nStart = 1;
                for (int i = nStart; i < nLen && result != false;
                    result = Char.IsDigit(strVal[i]) || strVal[i] == '.' || strVal[i] == ',', i++) ;
            }
            return result;
        }
    }
}
