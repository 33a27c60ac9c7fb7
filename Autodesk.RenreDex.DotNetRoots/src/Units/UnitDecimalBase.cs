/*
 * Reads typed text for decimal units, allowing a fraction such as "17/16" or "1 3/4", and scales
 * the parsed number by Factor.
 */
using System;

namespace Autodesk.RenreDex.DotNetRoots.Units
{
    /// <summary>
    /// Class for decimal metric and metric fraction (centimeter, millimetar etc.) system
    /// </summary>
    class UnitDecimalBase : Unit
    {
        public override double GetDoubleValue(string str)
        {
            double dVal = 0.0;
            bool success = false;
            str = str.TrimStart();
            str = str.TrimEnd();

            try
            {
                int ix = str.IndexOf('/');
                if (ix > 0)
                {
                    // there are numbers like 17/16
                    double numDenominator = 0.0;
                    double numDivisor = 1.0;
                    // "1 3/4" yields 7 and 4, so the value is 1.75 times Factor. If the fraction
                    // parse fails, double.Parse runs on the raw text, and any exception makes the
                    // value 0.
                    if (this.GetFractionalValues(str, out numDenominator, out numDivisor))
                    {
                        dVal = numDenominator / numDivisor;
                        success = true;
                    }
                }
                if (!success)
                    dVal = double.Parse(str);
            }
            catch (Exception)
            {
                dVal = 0.0;
            }
            dVal *= Factor;
            return dVal;
        }
    }
}
