/*
 * Shows decimal-unit values as a whole part plus a reduced fraction in steps of
 * 1/PrecisionDivisor, and checks typed fractions. GetDisplayString rounds the remainder to the
 * nearest step, carries a full step into the whole part and reduces the fraction with GCD. IsValid
 * accepts the matching "whole numerator/denominator" text and sends plain numbers to the base
 * check.
 */
using System;

namespace Autodesk.RenreDex.DotNetRoots.Units
{
    /// <summary>
    /// Class for fractional decimal metric system
    /// </summary>
    class UnitFractionalDecimal : UnitDecimalBase
    {
        public override string GetDisplayString(double dValue, bool bTrimRight, bool bTrimLeft,
            bool bSupressZeroFeet, bool bSupressZeroInch, char cSeparator)
        {
            String retVal = "";
            string strSep = "";

            // Any separator other than a blank puts a dash between the whole part and the
            // fraction.
            if (cSeparator == ' ')
                strSep = " ";
            else
                strSep = "-";

            double dWhole;
            double dNominator;
            double dRemainderInFeet;
            long iNominator;
            long nDenominator;
            long nFeet;
            bool bNegative = false;
            // The sign is removed here and put back as a prefix at the end, so all rounding works
            // on a non-negative value.
            if (dValue < 0.0)
            {
                bNegative = true;
                dValue *= -1.0;
            }
            double dTotalFeet = dValue / this.Factor;
            // present precision in regional settings format
            // return the strings of numbers separated by dots
            // EXAMPLE: 3.1415 (where '.' acutally means '.' or ',')
            // precision settings - round in presentation format
            // so that user can see value he/she defined in settings        
            retVal = string.Format("{0:F" + (long)Math.Log10(this.PrecisionDivisor) + "}", dTotalFeet);
            try
            {
                double d = double.Parse(retVal);
                if (d == 0)
                    retVal = retVal.TrimStart('-');
            }
            catch (Exception)
            { }
            // 1 / (PrecisionDivisor * 3) is integer division on a long, so for a divisor of 1 or
            // more the threshold is 0 and only a zero value prints "0".
            if (Math.Abs(dTotalFeet) > Math.Abs(1 / (PrecisionDivisor * 3)))
            {
                nFeet = (long)dTotalFeet;
                dRemainderInFeet = this.Fmod(dTotalFeet, 1.0);
                // For divisor 8, GetBasis10 returns 100, so the remainder is scaled to hundredths
                // of a step, and its last two digits round half up to a whole step. Worked
                // example: 2.96875 gives 775; since 75 >= 50 this becomes 800, which is 8 steps of
                // 8.
                double dBasis10 = GetBasis10(dRemainderInFeet, this.PrecisionDivisor);
                dWhole = (long)(dRemainderInFeet * this.PrecisionDivisor * dBasis10);
                long nMod = (long)Fmod(dWhole, dBasis10);
                if (Math.Abs(nMod) >= dBasis10 / 2.0)
                    dWhole = dWhole + (((dRemainderInFeet > 0) ? 1 : -1) * dBasis10) - nMod;
                else
                    dWhole = dWhole - nMod;
                dWhole = dWhole / dBasis10;
                dNominator = this.PrecisionDivisor;
                dNominator = Math.Abs(dNominator);
                iNominator = (long)dWhole;
                nDenominator = (long)dNominator;
                // A numerator equal to the divisor carries into the whole part: 8/8 turns 2 into 3
                // and clears the fraction, so 2.96875 shows as "3".
                if (nDenominator != 0 && Math.Abs(iNominator) == Math.Abs(nDenominator))
                {
                    nDenominator = 0;
                    iNominator = 0;
                    nFeet += (nFeet >= 0L) ? 1 : -1;
                }
                // GCD reduces 4/8 to 1/2. When both parts are 0 it returns 0, and the check skips
                // the division.
                long nGCD = GCD(iNominator, nDenominator);
                if (nGCD != 0)
                {
                    iNominator /= nGCD;
                    nDenominator /= nGCD;
                }
                // With divisor 8, 2.375 gives nFeet 2 and 3/8, shown as "2 3/8" or "2-3/8".
                if (nFeet != 0)
                {
                    iNominator = Math.Abs(iNominator);
                    if (iNominator != 0 && nDenominator > 0)
                    {
                        retVal = string.Format("{0}{1}{2}/", nFeet, strSep, iNominator);
                        retVal += nDenominator.ToString();
                    }
                    else
                        retVal = nFeet.ToString();
                }
                else
                {
                    // With no whole part, and either a zero numerator or a value up to 0.001, the
                    // decimal string formatted earlier is kept.
                    if (Math.Abs(dTotalFeet) > 0.001)
                        if (iNominator != 0 && nDenominator > 0)
                            retVal = string.Format("{0}/{1}", iNominator, nDenominator);
                }
                if (bTrimRight == true)
                    TrimStringRight(ref retVal);

                if (bNegative == true)
                    retVal = "-" + retVal;
            }
            else
                retVal = "0";

            return retVal;
        }

        public override bool IsValid(string strVal)
        {
            double dD, dN;

            strVal = strVal.TrimStart();
            strVal = strVal.TrimEnd();

            int nFeetSymb = strVal.IndexOf('\'');
            int nInchSymb = strVal.IndexOf('"');
            int iForwSlash = strVal.IndexOf('/');

            // this is fractional representation - foot and inch symbols not allowed
            if (nFeetSymb > -1 || nInchSymb > -1 || iForwSlash == 0)
                return false;

            // Constraints which must be implemented separatelly
            // there shohuld be one only white char (' ') - otherwise things like '1  3/4' would accepted
            // The same for separator '-'
            // Does blank space or dash standts in front of '/' char?
            int iWhCharBlCell = strVal.IndexOf(' ');
            // A blank needs a slash after it, so a blank without a slash fails. The text before
            // the blank may carry a leading '-', the numerator between blank and slash must parse,
            // and an empty denominator is allowed. For example, "1 3/4" passes and "1 3" fails.
            if (iWhCharBlCell > -1)
            {
                if (iWhCharBlCell >= iForwSlash)
                    return false;
                string sInt = strVal.Substring(0, iWhCharBlCell);
                if (sInt != "" && '-' == sInt[0])
                    sInt = sInt.Substring(1, sInt.Length - 1);

                if (sInt != "" && !double.TryParse(sInt, out dN))
                    return false;

                string sN = strVal.Substring(iWhCharBlCell + 1, iForwSlash - iWhCharBlCell - 1);
                if (sN != "" && '-' == sN[0])
                    sN = sN.Substring(1, sN.Length - 1);

                if (sN == "" || !double.TryParse(sN, out dN))
                    return false;

                string sD = strVal.Substring(iForwSlash + 1, strVal.Length - iForwSlash - 1);

                if (sD != "" && !double.TryParse(sD, out dD))
                    return false;
            }
            else
            {
                // Without a slash the text goes to Unit.IsValid, which also rejects 0; "3/4" and
                // "-3/4" pass the checks below.
                if (iForwSlash < 0)
                    return base.IsValid(strVal);
                string sN = strVal.Substring(0, iForwSlash);
                if (sN != "" && '-' == sN[0])
                    sN = sN.Substring(1, sN.Length - 1);

                if (sN == "" || !double.TryParse(sN, out dN))
                    return false;

                string sD = strVal.Substring(iForwSlash + 1, strVal.Length - iForwSlash - 1);

                if (sD != "" && !double.TryParse(sD, out dD))
                    return false;
            }
            return true;
        }
    }
}
