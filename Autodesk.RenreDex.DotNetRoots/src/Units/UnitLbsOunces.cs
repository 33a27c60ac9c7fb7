using System;
using System.Windows.Markup;


namespace Autodesk.RenreDex.DotNetRoots.Units
{
	/// <summary>
	/// Represents the Lbs and Ounces Unit.
	/// </summary>
	internal class UnitLbsOunces : Unit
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
			long Lbs = 0;

			//For large factors the value is shown with the unit's symbol.
			if( Factor > 90000.0 )
			{
				str = GetDisplayString(dValue, bTrimRight);
			}
			else
			{
				double dTmp = dValue / dFactorOunce2gram;
				double dPrecision;
				long lDecimalPrecision = PrecisionDivisor == 0 ? 0 : (long)System.Math.Log10(PrecisionDivisor);
				str = string.Format("{0:F" + lDecimalPrecision + "}", dTmp);

                try
                {
                    if (0.0 == double.Parse(str))
                        str = str.TrimStart('-');
                }
                catch (Exception)
                {
                }

				str = " " + str;

				//Get the pounds...
				Normalize(ref Lbs, ref dTmp);

				dPrecision = (double)PrecisionDivisor;
				// With divisor 10, the drop threshold is 0.05 - 0.1, which is negative, so ounces
				// are never dropped. The carry window is 0.05 oz below 16.
				double dLittleValue = 1.0/(2*PrecisionDivisor);
				double dLittleLittleValue = 1.0/PrecisionDivisor;

				if (Lbs != 0)
				{
					// A zero divisor here makes the thresholds infinite, unlike the guarded Log10
					// above.
					if( System.Math.Abs(dTmp) < dLittleValue-dLittleLittleValue	)
					{
						str = string.Format("{0} lb",Lbs);
					}
					else if( System.Math.Abs( 16.0 - dTmp ) < dLittleValue )
					{
						str = string.Format("{0} lb",Lbs+1);
					}
					else
					{
						str = string.Format("{0} lb ", Lbs);
						string str2 = string.Format("{0:F" + lDecimalPrecision + "}", dTmp);
						try
						{
							if (0.0 == double.Parse(str2))
							{
								str2 = str2.TrimStart('-');

							}
						}
						catch (Exception)
						{
						}
						str = str + (str2) + " oz";
					}
				}
				else
				{
					// Under one pound, an amount close to 16 oz is shown as "1 lb". Note that the
					// ounce text has no space before "oz".
					if (System.Math.Abs(dTmp) > dLittleValue-dLittleLittleValue)
					{
						if( System.Math.Abs( 16.0 - dTmp) < dLittleValue )
						{
							str = string.Format("{0} lb", Lbs+1);
						}
						else
						{
							str = string.Format("{0:F" + lDecimalPrecision + "}", dTmp);
							try
							{
								if (0.0 == double.Parse(str))
								{
									str = str.TrimStart('-');

								}
							}
							catch (Exception)
							{
							}
							str = str + ("oz");
						}
					}
				}

				//If Trim right if required then Trim
				if(bTrimRight)
					TrimStringRight(ref str);

			}
			return str;
		}

		/// <summary>
		/// Return if the string is valid as the point unit
		/// </summary>
		/// <param name="strVal">The string to be tested for validity</param>
		/// <returns>True if the string is valid</returns>
		public override bool IsValid(string strVal)
		{
			bool bRet = true;
			strVal  = strVal.TrimStart();
			strVal = strVal.TrimEnd();

			int iLbs = strVal.IndexOf("lb");
			int iOunces = strVal.IndexOf("oz");

			// Pounds must come before ounces. Zero values and non-integer pounds are rejected.
			if (iOunces > -1 && iLbs > iOunces)
			{
				//Lbs must come before Ounces
				return false;
			}

			if (iLbs > -1)
			{
				//Some pounds are present
				string spounds = strVal.Substring(0, iLbs);
				{
					try
					{
						long lbspart = Int64.Parse(spounds);
						if( 0 == lbspart )
							return false;
					}
					catch( Exception )
					{
						return false;
					}
				}
				if( iOunces > -1 )
				{
					// Subtracting 2 drops the "lb", so "2 lb 3 oz" yields " 3 ". When "oz"
					// immediately follows "lb" the text is empty.
					string soun = strVal.Substring(iLbs+2, iOunces-iLbs-2);
					try
					{
						double dExtraOunces = Double.Parse(soun);
						if( 0 == dExtraOunces )
							return false;
					}
					catch( Exception )
					{
						return false;
					}

				}
			}
			else
			{
				string soun = iOunces > -1 ? strVal.Substring(0, iOunces) : strVal;
				try
				{
					double dExtraOunces = Double.Parse(soun);
					if( 0 == dExtraOunces )
						return false;
				}
				catch( Exception )
				{
					return false;
				}
			}

			return bRet;
		}

        public override double GetDoubleValue(string str)
        {
            double dValue = 0;
            double dTmp = 0;
            double dLbs =0.0, dOunces = 0.0;
            GetLbsOunces(str, ref dLbs, ref dOunces);
            // 1 lb 8 oz gives 24 oz, which is then converted to grams.
            dTmp = dLbs < 0 ? (dLbs * 16 - System.Math.Abs(dOunces)) : (dLbs * 16 + dOunces);
            dValue = dTmp * dFactorOunce2gram;
            return dValue;
           
        }

		#region Helpers
		private string GetDisplayString(double dValue, bool bTrimRight)
		{
			string s = "";

			long lDecimalPrecision = PrecisionDivisor == 0 ? 0 : (long)System.Math.Log10(PrecisionDivisor);
			s = string.Format("{0:F" + lDecimalPrecision + "}", dValue / this.Factor);

			//Change it to internation number format. eg. 111.000.111,1234 (German),
			//111,000,111.1234 (default)
			SetInternationalNumberFormat(ref s);

			//If Trim right if required then Trim
			if(bTrimRight)
				TrimStringRight(ref s);

			string sym = Symbol;

			if (sym.Length > 0)
				s = string.Format("{0} {1}", s, sym);

			return s;
		}

		private void Normalize(ref long Lbs, ref double pOunces)
		{
			double dTmpOunces =	Lbs < 0 ? (Lbs*16 - System.Math.Abs(pOunces)) : (Lbs*16 + pOunces);

			double dTmp = dTmpOunces * dFactorOunce2gram;

			// 453.59232 g per pound is hard-coded here rather than taken from 16 *
			// dFactorOunce2gram.
			Lbs = (long)(dTmp / 453.59232);

			if (0 != Lbs)
			{
				// The ounces are returned as a magnitude when there are whole pounds; the sign
				// remains on Lbs.
				pOunces = System.Math.Abs((double)dTmp)/dFactorOunce2gram - System.Math.Abs((double)Lbs * 16);
			}
			else
			{
				pOunces = dTmp/dFactorOunce2gram;
			}
		}

		/// <summary>
		/// Text that cannot be parsed in either part is read as 0. Text with no unit is read as
		/// ounces.
		/// </summary>
		private void GetLbsOunces(string str, ref double Lbs, ref double Ounces)
		{
            str = str.TrimStart();
            str = str.TrimEnd();

			Lbs = 0.0;
			Ounces = 0.0;

			int index = str.IndexOf("lb");
			if ( index > -1)
			{
				string strlbs = str.Substring(0, index);
				try
				{
					Lbs = Double.Parse(strlbs);
				}
				catch (Exception)
				{
					Lbs = 0;
				}

				str = str.Substring(index+2, str.Length - index - 2);
			}

			index = str.IndexOf("oz");
			if (index > -1)
			{
				str = str.Substring(0, index);
			}

			try
			{
				Ounces = Double.Parse(str);
			}
			catch (Exception)
			{
				Ounces = 0;
			}
		}
		#endregion Helpers

	}
}
