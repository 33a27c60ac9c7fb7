/*
 * Parses feet-and-inch text such as 5'6", 5'-3/4" or 1.5' into millimetres, or square millimetres
 * when Power is 2. GetDoubleValue strips the sign and picks the fractional or decimal parser by
 * whether a slash is present. Normalize then carries whole 12^Power blocks of inches into feet,
 * and the parts are combined and scaled by 25.4^Power.
 */
using System;
namespace Autodesk.RenreDex.DotNetRoots.Units
{
    class UnitInchBase : Unit
    {
        public override double GetDoubleValue(string str)
        {
            long lFeet = 0;
            double dInches = 0.0;
            double retVal = 0.0;

            str = str.TrimStart();
            str = str.TrimEnd();
            // Input must contain a non-blank character, since str[0] is read without a length
            // check. A leading minus is removed here and applied after conversion.
            bool bNeg = str[0] == '-';
            if (bNeg == true)
                str = str.Substring(1);

            if (str.IndexOf('/') > -1)
                this.GetFractionalInches(str, ref lFeet, ref dInches);
            else
                this.GetDecimalInches(str, ref lFeet, ref dInches);
            this.Normalize(ref lFeet, ref dInches);
            // Worked example for Power 1: "5'6"" gives 5 and 6, so 5 * 12 + 6 = 66 inches, and
            // times 25.4 that is 1676.4 mm.
            retVal = (lFeet < 0) ? lFeet * Math.Pow(12.0, Power) - Math.Abs(dInches) : lFeet * Math.Pow(12.0, Power) + dInches;
            // conversion from inches to mm
            retVal *= Math.Pow(Unit.dFactorInch2mm, Power);
            if (bNeg == true)
                retVal *= -1.0;

            return retVal;
        }

        /// <summary>
        /// Recombines the parts into one inch value, then converts to mm and back to split it
        /// again, so Inches stays under one 12^Power block: 0 ft 18 in becomes 1 ft 6 in. Inches
        /// keeps its sign only when Feet is 0.
        /// </summary>
        public void Normalize(ref long Feet, ref double Inches)
        {
            double val = (Feet < 0) ? (Feet * Math.Pow(12.0, Power)) - Math.Abs(Inches) :
                              (Feet * Math.Pow(12.0, Power)) + Inches;
            // conversion from inches to mm
            double dFact = Math.Pow(Unit.dFactorInch2mm, Power);
            // The small nudge toward the value's sign keeps a quotient like 4.9999999 from
            // truncating to 4.
            double corr = 0.00001;
            double d = val * dFact;
            // negative values
            if (d < 0)
                corr = -corr;
            Feet = (long)(d / (dFact * Math.Pow(12.0, Power)) + corr);
            if (Feet != 0)
                Inches = Math.Abs(d) / dFact - Math.Abs((double)Feet) * Math.Pow(12.0, Power);
            else
                Inches = d / dFact;
        }

        private void GetFractionalInches(string strVal, ref long Feet, ref double Inches)
        {
            double nNum = 0;
            double nDenom = 1.0;
            Feet = 0;
            Inches = 0.0;
            int nSlashIndex = strVal.IndexOf('/');
            // A slash at index 0 or a foot mark at index 0 leaves both outputs at 0.
            if (nSlashIndex < 1) return;
            int nLastCharIndex = strVal.IndexOf('\'');
            if (nLastCharIndex == 0) return;
            if (nLastCharIndex > 0)
            {
                string strT = strVal.Substring(0, nLastCharIndex);
                // A slash before the foot mark means a fraction of feet. "3/2'" gives 1 foot, and
                // the leftover 1/2 foot becomes 1 * 12 / 2 = 6 inches.
                if (nSlashIndex < nLastCharIndex)
                {
                    if (this.GetFractionalValues(strT, out nNum, out nDenom) == true)
                    {
                        Feet = (long)(nNum / nDenom);
                        nNum -= Feet * nDenom;
                        Inches = nNum * Math.Pow(12.0, Power) / nDenom;
                    }
                }
                else
                {
                    try
                    {
                        Feet = long.Parse(strT);
                    }
                    catch (Exception)
                    {
                        Feet = 0;
                    }
                    // inches
                    int nMark = strVal.IndexOf('"');
                    if (nMark < 0)
                        nMark = strVal.Length;
                    // Inch text lies between the foot mark and the inch mark or the end of the
                    // text. Leading blanks and a dash separator are stripped, so "5'-3/4"" gives
                    // 3/4 inch and "5' 1 1/2"" gives 1.5.
                    string strI = strVal.Substring(nLastCharIndex + 1, nMark - nLastCharIndex - 1);
                    strI = strI.TrimStart();
                    strI = strI.TrimStart('-');
                    if (this.GetFractionalValues(strI, out nNum, out nDenom) == true)
                    {
                        Inches = nNum / nDenom;
                    }
                }
            }
            else
            {
                // it goes without "
                int nMark = strVal.IndexOf('"');
                if (nMark < 0)
                    nMark = strVal.Length;
                // With no foot mark, everything before the inch mark is read as a fraction of
                // inches.
                string strI = strVal.Substring(0, nMark);
                if (this.GetFractionalValues(strI, out nNum, out nDenom) == true)
                {
                    // only inches
                    Inches = nNum / nDenom;
                }
            }
        }

        private void GetDecimalInches(string strVal, ref long Feet, ref double Inches)
        {
            Feet = 0;
            Inches = 0.0;
            string strI;
            // The decimal point may be '.' or ','; '.' is looked for first.
            int nPoint = strVal.IndexOf('.');
            if (nPoint < 0)
                nPoint = strVal.IndexOf(',');
            int nLastCharIndex = strVal.IndexOf('\'');
            if (nLastCharIndex == 0) return;
            if (nLastCharIndex > 0)
            {
                string strT = strVal.Substring(0, nLastCharIndex);
                // A point before the foot mark means decimal feet, stored wholly as inches: "1.5'"
                // gives 18, which Normalize splits into 1 ft 6 in.
                if (nPoint < nLastCharIndex && nPoint > -1)
                {
                    double d = 0.0;
                    try
                    {
                        d = double.Parse(strT);
                    }
                    catch (Exception)
                    {

                    }
                    Inches = d * Math.Pow(12.0, Power);
                }
                else
                {
                    try
                    {
                        // Feet or inch text that does not parse becomes 0 without an error.
                        Feet = long.Parse(strT);
                    }
                    catch (Exception)
                    {
                        Feet = 0;
                    }
                    // inches
                    int nMark = strVal.IndexOf('"');
                    if (nMark < 0)
                        nMark = strVal.Length;
                    // in case 17'0"
                    if (nLastCharIndex < nMark)
                    {
                        strI = strVal.Substring(nLastCharIndex + 1, nMark - nLastCharIndex - 1);
                        strI = strI.TrimStart();
                        strI = strI.TrimStart('-');
                    }
                    else
                        strI = "0";
                    try
                    {
                        Inches = double.Parse(strI);
                    }
                    catch (Exception)
                    {
                        Inches = 0.0;
                    }
                }
            }
            else
            {
                // it goes without "
                int nMark = strVal.IndexOf('"');
                if (nMark < 0)
                    nMark = strVal.Length;
                // With no foot mark, the text before the inch mark is read as decimal inches.
                strI = strVal.Substring(0, nMark);
                try
                {
                    Inches = double.Parse(strI);
                }
                catch (Exception)
                {
                    Inches = 0.0;
                }
            }
        }
    }
}
