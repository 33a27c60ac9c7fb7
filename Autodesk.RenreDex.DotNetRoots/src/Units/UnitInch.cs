using System;
using System.Windows.Markup;


namespace Autodesk.RenreDex.DotNetRoots.Units
{
	/// <summary>
	/// Class that represents a Decimal Unit Inch.
	/// </summary>
	internal class UnitInch : UnitInchBase
    {
		/// <summary>
		/// Returns the Display String for the given value
		/// </summary>
		/// <param name="dValue">The double to display as a string</param>
		/// <param name="bTrimRight">If trailing whitespaces to be trimmed</param>
		/// <returns>The string that was converted by the unit</returns>
		public override string GetDisplayString(double dValue, bool bTrimRight, bool bTrimLeft, bool bSupressZeroFeet, bool bSupressZeroInch, char cSeparator)
		{
			string str = "";
            string separator = "";
            if (' ' == cSeparator)
                separator = " ";
            else
                separator = "-";

			long lFeet = 0;
			// Dividing by the inch factor raised to Power gives inches, or square inches when
			// Power is 2.
			double dTmp = dValue / System.Math.Pow(dFactorInch2mm, Power);
			long lDecimalPrecision = PrecisionDivisor == 0 ? 0 : (long)System.Math.Log10(PrecisionDivisor);
			str = string.Format("{0:F" + lDecimalPrecision + "}", dTmp);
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

			str  = " " + str + '\"';

			// Normalize splits the value into whole feet and the remaining inches.
			Normalize(ref lFeet, ref dTmp);
			if(lFeet != 0)
			{
				double dInchPrecision = PrecisionDivisor != 0 ? (double)PrecisionDivisor : 1;
				double dLittleValue = 1.0 / dInchPrecision;
				// Inches smaller than one precision step are dropped, and inches within one step
				// of 12 are carried into the next foot. With divisor 100, 3' 11.995" shows as 4'.
				if( System.Math.Abs( dTmp ) < dLittleValue )
				{
					str = string.Format("{0}'",lFeet);
				}
				else
				{
					if( System.Math.Abs( 12.0 - dTmp ) < dLittleValue )
						str = string.Format("{0}'",lFeet+1);
					else
					{
						str = string.Format("{0}'",lFeet);
						if(0 != dTmp || false == bSupressZeroInch)
							str += separator;

                        string str2 = "";
						str2 = string.Format("{0:F" + lDecimalPrecision + "}", (dTmp));
						try
						{
							if (0 == double.Parse(str2))
							{
								if (false == bSupressZeroInch)
									str = str + str2 + '\"';
							}
							else
								str = str + str2 + '\"';
						}
						catch (Exception)
						{
							str = str + str2 + '\"';
						}
					}
				}
			}
			else
			{
				// Values within 0.001 inch of zero use the fixed zero spellings below, based on
				// the suppress flags.
				if( System.Math.Abs(dTmp) > 0.001 )
				{
					if( false == bSupressZeroFeet )
					{
						str = "0'";
						str += separator;
					}
					string str2 = "";
					str2 = string.Format("{0:F" + lDecimalPrecision + "}", dTmp);
					try
					{
						if (0 == double.Parse(str2))
						{
							if (true == bSupressZeroInch)
								str2 = "";
							else
								str2 = "0.0\"";
						}
						else
						{
							str = "";
							str2 = str2 + '\"';
						}
					}
					catch (Exception)
					{
						str = "";
					}
					str += str2;

				}
				else
				{
					if(bSupressZeroFeet)
					{
						if(bSupressZeroInch)
							str = "0\"";
						else
							str = "0.0'";
					}
					else
					{
						if(bSupressZeroInch)
							str = "0'";
						else
						{
							str = "0.0'";
							str += separator;
							str += "0.0\"";
						}
					}
				}
			}
			//If Trim right if required then Trim
			if(bTrimRight)
				TrimStringRight(ref str);

			// The square marker is appended after trimming.
			if(2 == Power)
				str += " ²";

			return str;
		}

		/// <summary>
		/// Return if the string is valid for the unit inch
		/// </summary>
		/// <param name="strVal">The string to be tested for validity</param>
		/// <returns>True if the string is valid</returns>
		public override bool IsValid(string strVal)
		{
            strVal = strVal.TrimStart();
            strVal = strVal.TrimEnd();
			// Empty text is not a valid value. For areas, the trailing " ²" is removed before parsing.
			if (0 == strVal.Length)
				return false;
			if (strVal.Length > 2 && 2 == Power && strVal.EndsWith("²"))
			{
				strVal = strVal.Substring(0, strVal.Length - 1).TrimEnd();
			}

			int indexOfFeet = strVal.IndexOf("\'");
			int indexOfInches = strVal.IndexOf("\"");
			if (indexOfFeet > -1)	//There are feet involved.
			{
                string strFeet = strVal.Substring(0, indexOfFeet);
                if (strFeet != "" && '-' == strFeet[0])
                    strFeet = strFeet.Substring(1, strFeet.Length - 1);
				double dTmp = 0.0;
				if(strFeet.Length != 0 && false == double.TryParse(strFeet, out dTmp))
					return false;
				string strInches;
				// handle both cases - with and without space after the feet marker (')
				if( indexOfFeet + 1 < strVal.Length && strVal[indexOfFeet + 1] == ' ' )
					strInches = strVal.Substring(indexOfFeet+1, strVal.Length - indexOfFeet - 1);
				else
					strInches = strVal.Substring(indexOfFeet+1,  strVal.Length - indexOfFeet - 1);

				//remove the inches marking, if it exists
				if(strInches.Length > 0 && strInches[strInches.Length-1] == '\"')
				{
					strInches = strInches.Substring(0, strInches.Length - 1);
				}
				
				if( strInches.Length != 0 && false == double.TryParse(strInches, out dTmp) )
					return false;
			}
			else
			{
				string strInches = "";
				// Without a feet mark, text that does not end with an inch mark leaves strInches
				// empty, so TryParse fails and the text is rejected.
				if( (strVal[strVal.Length - 1]) =='\"')
				{
					strInches = strVal.Substring(0, strVal.Length-1);
				}
				double dTmp = 0.0;
				if(false == double.TryParse(strInches, out dTmp))
					return false;
			}
			return true;
		}
	}
}
