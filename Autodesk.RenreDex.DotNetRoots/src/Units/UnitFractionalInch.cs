/*
 * Formats a length as feet and fractional inches, and checks whether typed text has a
 * feet-and-inches shape. GetDisplayString divides the value by dFactorInch2mm raised to Power and
 * passes it through Normalize, which fills a feet count and leaves the rest as inches. It then
 * rounds the fractional inch to the nearest 1/PrecisionDivisor, reduces that fraction with GCD,
 * and picks a layout from the two suppression flags. IsValid checks only the shape of the text: it
 * splits it at the foot and inch marks and at a space or slash, and requires each piece to parse
 * as a double.
 */
using System;
using System.Windows.Markup;


namespace Autodesk.RenreDex.DotNetRoots.Units
{
	/// <summary>
	/// Class that represents a Fractional Unit Inch.
	/// </summary>
	internal class UnitFractionalInch : UnitInchBase
    {
        /// <summary>
        /// The sign is removed at the start and added back only at the very end. Because of this,
        /// every layout below works on a non-negative magnitude.
        /// </summary>
        public override string GetDisplayString(double dValue, bool bTrimRight, bool bTrimLeft, bool bSupressZeroFeet, bool bSupressZeroInch, char cSeparator)
		{
			string str = "";
			long lFeet = 0;
            // A space separator is kept as a space. Any other character gives a hyphen between
            // feet and inches, as in "1'-3\"".
            string separator = "";
            if (' ' == cSeparator)
                separator = " ";
            else
                separator = "-";
            double dNewValue = dValue / System.Math.Pow(dFactorInch2mm, Power);
            bool bMinus = false;
            if (dNewValue < 0)
            {
                bMinus = true;
                dNewValue = System.Math.Abs(dNewValue);
            }

            str = string.Format("{0:F" + (long)System.Math.Log10(PrecisionDivisor) + "}", dNewValue);
            try
            {
                if (0 == double.Parse(str))
                {
                    str = str.TrimStart('-');
                }
            }
            catch (Exception)
            {
            }

			str = " " + str + '\"';

			// After this call the code treats lFeet as whole feet and dNewValue as the inches left
			// over, which is why 12 inches carries into a foot further down.
			Normalize(ref lFeet, ref dNewValue);
			// When this test fails, no inch part is built and only feet or a bare zero is printed.
			if ((System.Math.Abs(dNewValue) > System.Math.Abs(1L / (PrecisionDivisor * 3L))) || false == bSupressZeroInch)
			{
				double dInitInches = 0.0;
				double dPrecision = 0.0;
				long lInches = 0;
				long lNumerator = 0;
				long lDenominator = 0;
				long lGCD = 0;
				
				// Takes the fractional inch and scales it by PrecisionDivisor and by an extra
				// basis factor. The remainder modulo that factor is then used to round to the
				// nearest whole step.
				double d2 = Fmod(dNewValue, 1.0);
				double dBasis10 = GetBasis10(d2, PrecisionDivisor);
				// For example, if dBasis10 is 10 and the precision is 16, a fraction of 0.3 gives
				// 48. The remainder 8 is at least 5, so it rounds up to 50.
				dInitInches = (long)(d2 * PrecisionDivisor * dBasis10);
                long d3 = (long)Fmod(dInitInches, dBasis10);
                if (System.Math.Abs(d3) >= dBasis10 / 2)
                    dInitInches += (((d2 > 0) ? 1 : -1) * dBasis10) - d3;
                else
                    dInitInches -= d3;
                
                // Removing the basis leaves a numerator counted in 1/PrecisionDivisor steps. In
                // the example, 50 / 10 = 5, which means 5/16.
                dInitInches /= dBasis10;
				dPrecision = PrecisionDivisor;
                dPrecision = System.Math.Abs(dPrecision);

				lInches = (long)dNewValue;
				lNumerator = (long)dInitInches;
				lDenominator = (long)dPrecision;

				// A fraction that rounds up to a whole inch becomes one more inch. For example,
				// 11.97" at 1/16 rounds to 16/16, so lInches becomes 12 and carries over to 1'.
				if( 0 != lDenominator )
					if( System.Math.Abs(lNumerator) == System.Math.Abs(lDenominator) )
					{
						lDenominator = 0;
						lNumerator = 0;
						lInches += (lInches >= 0) ? 1 : -1;
						if (12 == lInches)
						{
                            lFeet++;
							lInches = 0;
						}
					}
				// Reduces the fraction, so 8/16 becomes 1/2. After a carry both parts are 0, and
				// the check below keeps that case from dividing.
				lGCD = GCD(lNumerator, lDenominator);
				if (0 != lGCD)
				{
					lNumerator /= lGCD;
					lDenominator /= lGCD;
				}

				// Feet are shown when they are nonzero or when zero feet are not suppressed.
				// Otherwise the inch-only layouts below are used.
				if (0 != lFeet || false == bSupressZeroFeet )
				{
                    lNumerator =(long) System.Math.Abs(lNumerator);
					if ((0 != lInches) || (false == bSupressZeroInch))
					{
                        
                        if (0 != lNumerator && 0 != lDenominator)
                        {
                            if (0 != lInches)
                            {
                                // The two formats join to give "1'-3 1/2\"".
                                str = string.Format("{0}'{1}{2} ", lFeet, separator, lInches);
                                str = string.Format("{0}{1}/{2}\"", str, lNumerator, lDenominator);

                            }
                            else
                            {
                                // Writes the zero inch explicitly before the fraction, for example
                                // "1'-0 1/2\"".
                                str = string.Format("{0}'{1}0 {2}/", lFeet, separator, lNumerator);
                                str = string.Format("{0}{1}\"", str, lDenominator);
                            }
                            
                        }
                        else
                        {
                            // There is no fractional part here, so the result looks like "1'-3\"".
                            str = string.Format("{0}'{1}{2}\"", lFeet, separator, lInches);
                        }

					}
					else
					{
						if (0 != lNumerator && 0 != lDenominator)
						{
                            // Zero inches are suppressed here, so the fraction follows the
                            // separator directly, as in "1'-1/2\"".
                            str = string.Format("{0}'{1}{2}/", lFeet, separator, lNumerator);
							str = string.Format("{0}{1}\"", str, lDenominator);

						}
						else
						{
							str = string.Format("{0}'", lFeet);
						}
					}
				}
				else
				{
					// Without feet the result is "3 1/2\"", "1/2\"" or "3\"".
					if ((0 != lInches) || (false == bSupressZeroInch))
					{
                        lNumerator = (long)System.Math.Abs(lNumerator);
						if (0 != lNumerator && 0 != lDenominator)
						{
							if (0 != lInches)
								str = string.Format("{0} {1}/{2}\"", lInches, lNumerator, lDenominator);
							else
								str = string.Format("{0}/{1}\"", lNumerator, lDenominator);
						}
						else
						{
							str = string.Format("{0}\"", lInches);
						}
					}
					else
					{
						if (0 != lNumerator)
						{
							str = string.Format("{0}/{1}\"", lNumerator, lDenominator);
						}
						else
						{
                            // "{0:F}" uses the culture's default number of decimals. The trim
                            // below turns a rounded "-0.00" into "0.00".
                            str = string.Format("{0:F}", dNewValue);                          

                            // we need to trim "-0" to "0"
                            try
                            {
                                if (0 == double.Parse(str))
                                    str = str.TrimStart('-');
                            }
                            catch (Exception)
                            {
                            }
							str = str + '\"';
						}
					}
				}
			}
			else
			{
				// Shows only feet, or a zero rounded to whole inches when zero feet are also
				// suppressed.
				if( 0 != lFeet || false == bSupressZeroFeet )
					str = string.Format("{0}'", lFeet);
				else
				{
                    str = string.Format("{0:F0}", dNewValue);                    
                    // we need to trim "-0" to "0"
                    try
                    {
                        if (0 == double.Parse(str))
                            str = str.TrimStart('-');
                    }
                    catch (Exception)
                    {
                    }
					str = str + '\"';
				}
			}
			//If Trim right if required then Trim
			if (bTrimRight)
				TrimStringRight(ref str);

			// The area suffix is added after trimming, so the trim cannot reach it.
			if (2 == Power)
				str += " ²";

			// The sign goes in front of the whole text, for example "-1'-3 1/2\"".
			if (bMinus)
				str = "-" + str;

			return str;
		}

		/// <summary>
		/// Return if the string is valid for the unit inch
		/// </summary>
		/// <param name="strVal">The string to be tested for validity</param>
		/// <returns>True if the string is valid</returns>
		public override bool IsValid(string strVal)
		{
			//use this double to test parsing strings to double. Not used otherwise.
			double dTmp = 0.0;

			// Empty text after trimming is not a valid value.
			strVal = strVal.TrimStart();
			strVal = strVal.TrimEnd();
			// Text that is empty or only whitespace is rejected.
			if (0 == strVal.Length)
				return false;
			// For areas, a trailing "²" suffix and the spaces before it are removed when present.
			if (strVal.Length > 2 && 2 == Power && strVal.EndsWith("²"))
			{
				// The length check keeps at least one character before the removed suffix.
				strVal = strVal.Substring(0, strVal.Length - 1).TrimEnd();
			}
			int strValLength = strVal.Length;
			// A bare number without a mark is treated as inches, so "3 1/2" is checked as "3
			// 1/2\"".
			if ('\"' != strVal[strValLength - 1] && '\'' != strVal[strValLength - 1])
				strVal += "\"";

			//Re-determine cached little value in case it was changed.
			strValLength = strVal.Length;
			int indexOfFeet = strVal.IndexOf("'");
			int indexOfInches = strVal.IndexOf("\"");
			// With both marks present, the feet are the text before the first ' and the inches are
			// the text between it and the first ".
			if (indexOfFeet > -1 && indexOfInches > -1)
			{
				if (indexOfInches < indexOfFeet)
					return false;

				string feetStr = strVal.Substring(0, indexOfFeet);
				string inchStr = strVal.Substring(indexOfFeet + 1, indexOfInches - indexOfFeet - 1);
                feetStr = feetStr.TrimStart();
                inchStr = inchStr.TrimStart();
                // Only one leading minus is removed before parsing. Empty feet text fails the
                // parse below, so "'3\"" is rejected.
                if (feetStr != "" && '-' == feetStr[0])
                    feetStr = feetStr.Substring(1, feetStr.Length - 1);

				if (false == double.TryParse(feetStr, out dTmp))
					return false;
				//Inches could be a fraction...
				int index = inchStr.IndexOf(' ');
				if (-1 != index)
				{
					// this is needed to process feet with space before inch double and a fraction 
					string inchValueStr = inchStr.Substring(0, index);
					// fractionStr keeps the leading space. TryParse's default style accepts
					// leading white space, so " 1" still parses.
					string fractionStr = inchStr.Substring(index, inchStr.Length - index);
					if (inchValueStr != "" && '-' == inchValueStr[0])
						inchValueStr = inchValueStr.Substring(1, inchValueStr.Length - 1);

					if (false == double.TryParse(inchValueStr, out dTmp))
						return false;

					//Inches could be a fraction...
					int fractionBarInd = fractionStr.IndexOf('/');
					// Without a slash, the text after the space must itself be a number.
					if (-1 == fractionBarInd)
					{
						//First case, No fraction bar.
						if (false == double.TryParse(fractionStr, out dTmp))
							return false;
					}
					else
					{
						//Second case, There is a fraction bar.
						if (0 == fractionBarInd || (fractionStr.Length - 1) == fractionBarInd)
							return false;
						// A slash at the first or last position was already rejected, so both the
						// numerator and the denominator here are non-empty.
						string fracNumerator = fractionStr.Substring(0, fractionBarInd);
                        if (fracNumerator != "" && '-' == fracNumerator[0])
                            fracNumerator = fracNumerator.Substring(1, fracNumerator.Length - 1);
						string fracDenominator = fractionStr.Substring(fractionBarInd + 1, fractionStr.Length - fractionBarInd - 1);
						if (false == double.TryParse(fracNumerator, out dTmp) ||
							false == double.TryParse(fracDenominator, out dTmp))
							return false;
					}
				}
				else
				{
					//No space was found. Inches could still be a fraction.
					int fractionBarInd = inchStr.IndexOf('/');
					if (-1 == fractionBarInd)
					{
						//First case, No fraction bar.
						if (false == double.TryParse(inchStr, out dTmp))
							return false;
					}
					else
					{
						//Second case, There is a fraction bar.
						if (0 == fractionBarInd || (inchStr.Length - 1) == fractionBarInd)
							return false;
						string fracNumerator = inchStr.Substring(0, fractionBarInd);
                        if (fracNumerator != "" && '-' == fracNumerator[0])
                            fracNumerator = fracNumerator.Substring(1, fracNumerator.Length - 1);
						string fracDenominator = inchStr.Substring(fractionBarInd + 1, inchStr.Length - fractionBarInd - 1);
						if (false == double.TryParse(fracNumerator, out dTmp) ||
							false == double.TryParse(fracDenominator, out dTmp))
							return false;
					}
				}
			}
			else
			{
				// With only a foot mark, the mark has to be the last character. This means that
				// text holding a second ' fails.
				if (-1 == indexOfInches && indexOfFeet > -1)
				{
					string strFeet = strVal.Substring(0, indexOfFeet);
                    strFeet = strFeet.TrimStart();
                    if (strFeet != "" && '-' == strFeet[0])
                        strFeet = strFeet.Substring(1, strFeet.Length - 1);
					if (indexOfFeet != (strValLength-1)  ||
						false == double.TryParse(strFeet, out dTmp))
						return false;
				}
				else if (-1 == indexOfFeet && indexOfInches > -1)
				{
                    // With only an inch mark, the first " must be the last character, so exactly
                    // one " is allowed.
                    if (indexOfInches != (strValLength - 1))
                        return false;
                    string strInches = strVal.Substring(0, indexOfInches);
					strInches = strInches.TrimStart();
					//Inches could be a fraction...
					int index = strVal.IndexOf(' ');
					if (-1 != index)
					{
						string inchValueStr = strInches.Substring(0, index);
						string fractionStr = strInches.Substring(index+1, strInches.Length - index - 1);

                        if (inchValueStr != "" && '-' == inchValueStr[0])
                            inchValueStr = inchValueStr.Substring(1, inchValueStr.Length - 1);
                        if (false == double.TryParse(inchValueStr, out dTmp))
							return false;

						//Inches could be a fraction...
						int fractionBarInd = fractionStr.IndexOf('/');
						if (-1 == fractionBarInd)
						{
							//First case, No fraction bar.
                            if (fractionStr != "" && '-' == fractionStr[0])
                                fractionStr = fractionStr.Substring(1, fractionStr.Length - 1);
                            if (false == double.TryParse(fractionStr, out dTmp))
								return false;
						}
						else
						{
							//Second case, There is a fraction bar.
							if (0 == fractionBarInd || (fractionStr.Length - 1) == fractionBarInd)
								return false;
							string fracNumerator = fractionStr.Substring(0, fractionBarInd);
                            if (fracNumerator != "" && '-' == fracNumerator[0])
                                fracNumerator = fracNumerator.Substring(1, fracNumerator.Length - 1);
							string fracDenominator = fractionStr.Substring(fractionBarInd + 1, fractionStr.Length - fractionBarInd - 1);
							if (false == double.TryParse(fracNumerator, out dTmp) ||
								false == double.TryParse(fracDenominator, out dTmp))
								return false;
						}
					}
					else
					{
						//No space was found. Inches could still be a fraction.
						int fractionBarInd = strVal.IndexOf('/');
						if (-1 == fractionBarInd)
						{
							//First case, No fraction bar.
                            if (strInches != "" && '-' == strInches[0])
                                strInches = strInches.Substring(1, strInches.Length - 1);
                            if (false == double.TryParse(strInches, out dTmp))
								return false;
						}
						else
						{
							//Second case, There is a fraction bar.
							if (0 == fractionBarInd || (strInches.Length - 1) == fractionBarInd)
								return false;
							string fracNumerator = strInches.Substring(0, fractionBarInd);
                            if (fracNumerator != "" && '-' == fracNumerator[0])
                                fracNumerator = fracNumerator.Substring(1, fracNumerator.Length - 1);
							string fracDenominator = strInches.Substring(fractionBarInd + 1, strInches.Length - fractionBarInd - 1);
							if (false == double.TryParse(fracNumerator, out dTmp) ||
								false == double.TryParse(fracDenominator, out dTmp))
								return false;
						}
					}
				}
			}
			// Only the syntax has been checked at this point. The numbers are not checked against
			// any range.
			return true;
		}
	}
}
