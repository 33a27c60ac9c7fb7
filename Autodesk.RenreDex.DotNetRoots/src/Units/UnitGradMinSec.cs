using System;
using System.Windows.Markup;


namespace Autodesk.RenreDex.DotNetRoots.Units
{
	/// <summary>
	/// Class that represents an angle Unit shown in degrees, minutes and seconds.
	/// </summary>
	internal class UnitGradMinSec : Unit
    {
		/// <summary>
		/// Returns the Display String for the given value
		/// </summary>
		/// <param name="dValue">The double to display as a string</param>
		/// <param name="bTrimRight">If trailing whitespaces to be trimmed</param>
		/// <returns>The string that was converted by the unit</returns>
        public override string GetDisplayString(double dValue, bool bTrimRight, bool bTrimStart, bool bSupressZeroFeet, bool bSupressZeroInch, char cSeparator)
		{
			string str = "";

			//First normalize the angle value
			double dNewValue = Fmod(dValue, 360);

			//Then break it into degree, minute and seconds
			bool bMinus = false;
			if(dNewValue < 0)
				bMinus = true;
			double dAbsNewValue = System.Math.Abs(dNewValue);
			double dHideNSec = Fmod(dAbsNewValue, 1.0);
			dAbsNewValue -= dHideNSec;
			double dNSec = dHideNSec * 60.0;
			dHideNSec = Fmod(dNSec, 1.0);
			dNSec -= dHideNSec;
			double dNewNSeconds = dHideNSec * (60.0);

			long lPrecision = PrecisionDivisor;
			string degreeSep = "°";		//Degree

			// Only the degree part carries the sign, and minutes and seconds stay positive. Case 0
			// formats dNewValue, which keeps its own sign.
			if (bMinus)
				dAbsNewValue *= -1;

			switch (lPrecision)
			{
				case 0:		//Degrees
				{
                    str = string.Format("{0:F0}", dNewValue);                    
                    // we need to trim "-0"
                    try
                    {
                        if (0 == double.Parse(str))
                            str = str.TrimStart('-');
                    }
                    catch (Exception)
                    {
                    }
                    str += degreeSep;
					break;
				}
				case 60:		//Degree, minute
				{
                    str = string.Format("{0:F0}", dAbsNewValue);
                    // we need to trim "-0"
                    try
                    {
                        if (0 == double.Parse(str))
                            str = str.TrimStart('-');
                    }
                    catch (Exception)
                    {
                    }
                    string str2 = string.Format("{0:F0}",dNSec);
                    // we need to trim "-0"
                    try
                    {
                        if (0 == double.Parse(str2))
                            str2 = str2.TrimStart('-');
                    }
                    catch (Exception)
                    {
                    }
					str = str + degreeSep + str2 + '\'';
					break;
				}
				case 3600:		// Degree, minute, second
				{
					string strextra;
                    str = string.Format("{0:F0}",dAbsNewValue);
                    // we need to trim "-0"
                    try
                    {
                        if (0 == double.Parse(str))
                            str = str.TrimStart('-');
                    }
                    catch (Exception)
                    {
                    }
                    string str2 = string.Format("{0:F0}", dNSec);
                    // we need to trim "-0"
                    try
                    {
                        if (0 == double.Parse(str2))
                            str2 = str2.TrimStart('-');
                    }
                    catch (Exception)
                    {
                    }
                    strextra = string.Format("{0:F0}",dNewNSeconds);
					// we need to trim "-0"
					try
					{
						if (0 == double.Parse(strextra))
							strextra = strextra.TrimStart('-');
					}
					catch (Exception)
					{
					}

					str = str + degreeSep + str2 + '\'' + strextra + '\"';
					break;
				}
				default:	//Degree, minute, 1/PrecisionDivisor;second
				{
                    int digits = 0;
                    long div = PrecisionDivisor;
					// Counts how many times the divisor divides by 60. 3600*60 gives 3 steps, so
					// after subtracting 2 the seconds get 1 decimal.
					for(;;)
					{
						if (div <= 1)
							break;
						div /= 60;
						digits++;
					}
					digits = digits > 2 ? digits - 2 : 0;

                    str = string.Format("{0:F0}",dAbsNewValue);
                    // we need to trim "-0"
                    try
                    {
                        if (0 == double.Parse(str))
                            str = str.TrimStart('-');
                    }
                    catch (Exception)
                    {
                    }
                    string str2 = string.Format("{0:F0}", dNSec);
                    // we need to trim "-0" 
                    try
                    {
                        if (0 == double.Parse(str2))
                            str2 = str2.TrimStart('-');
                    }
                    catch (Exception)
                    {
                    }
                    string str3 = string.Format("{0:F" + digits + "}", dNewNSeconds);
					// we need to trim "-0" 
					try
					{
						if( 0 == double.Parse(str3) )
							str3 = str3.TrimStart('-');
					}
					catch(Exception)
					{
					}
					
					str = str + degreeSep + str2 + '\'' + str3 + '\"';
					break;
				}
			}

			// Under one degree the degree part is 0, so a shown minute or second carries the sign.
			if (bMinus && str[0] != '-' && str.IndexOfAny("123456789".ToCharArray()) > -1)
				str = "-" + str;

			//If Trim right if required then Trim
			if(bTrimRight)
				TrimStringRight(ref str);

			return str;
		}

        public override double GetDoubleValue(string str)
        {
            double dValue = 0;
 			// Minutes and seconds are truncated to whole numbers and the sign applies to all parts.
 			// So "-10°30'" gives -10 - 0.5 = -10.5.
 			int nDeg = 0;
			int nMin = 0;
			int nSec = 0;
            str = str.TrimStart();
            str = str.TrimEnd();
            GetDegMinSec(str, out nDeg, out nMin, out nSec);
			dValue = nDeg + nMin/60.0 + nSec/3600.0;
            return dValue;
        }
        
        /// <summary>
		/// Return if the string is valid for the unit
		/// </summary>
		/// <param name="strVal">The string to be tested for validity</param>
		/// <returns>True if the string is valid</returns>
		public override bool IsValid(string strVal)
		{
			// The marks must appear in the order degree, minute, second. Zero parts are rejected.
			strVal = strVal.TrimStart();
			strVal = strVal.TrimEnd();

			int idegree = strVal.IndexOf('°');
			int iminute = strVal.IndexOf('\'');
			int isecond = strVal.IndexOf('"');

			if (idegree > -1)
			{
				//Degree has to be the first
				if ((iminute > -1 && idegree > iminute) || (isecond > -1 && idegree > isecond))
					return false;
			}

			if (iminute > -1 && isecond > -1 && iminute > isecond)
			{
				return false;
			}

			if (idegree > -1)
			{
				//degree
				string str = strVal.Substring(0, idegree);
				if (str == "")
				{
					return false;
				}

				try
				{
					int idegvalue = Int32.Parse(str);
					if(idegvalue == 0 )
						return false;
				}
				catch(Exception )
				{
					return false;
				}
				
				if (iminute > -1)
				{
					//degree minute
					string dstr = strVal.Substring(idegree+1, iminute-idegree -1) ;
                    try
                    {
                        int iminuteval = Int32.Parse(dstr);
                        if (iminuteval == 0)
                        {
                            return false;
                        }
                    }
                    catch (Exception)
                    {
						return false;
					}
					if (isecond > -1)
					{					// similar to 45°50'1"
						string mstr = strVal.Substring(iminute+1, isecond-iminute-1 ) ;

						try
						{
							double dsecondvalue = Double.Parse(mstr);
							if (dsecondvalue == 0)
							{
								return false;
							}
						}
						catch (Exception)
						{
							return false;
						}
					}
				}
				else
				{
					if (isecond > -1)
					{
						// similar to -45°1"
						string mstr = strVal.Substring(idegree+1, isecond-idegree-1) ;

						try
						{
							double dsecondvalue = Double.Parse(mstr);
							if (dsecondvalue == 0)
							{
								return false;
							}
						}
						catch (Exception)
						{
							return false;
						}
					}
				}

			}
			else
			{
				if (iminute > -1)
				{
					//min
					string istr = strVal.Substring(0, iminute);
					if (istr == "")
					{
						return false;
					}
					try
					{
						int iminuteval = Int32.Parse(istr);
						if( iminuteval == 0 )
							return false;
					}
					catch(Exception )
					{
						return false;
					}

					if (isecond > -1)
					{
						// similar to 45'1"
						string str = strVal.Substring(iminute+1, isecond-iminute-1 ) ;

						try
						{
							double dsecondvalue = Double.Parse(str);
							if (dsecondvalue == 0)
							{
								return false;
							}
						}
						catch (Exception)
						{
							return false;
						}
					}
				}
				else
				{
					if (isecond > -1)
					{
						// similar to 2"
						string str = strVal.Substring(0, isecond);
						if (str == "")
						{
							return false;
						}

						try
						{
							double dsecondvalue = Double.Parse(str);
							if (dsecondvalue == 0)
							{
								return false;
							}
						}
						catch (Exception)
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		#region Helpers
		private void GetDegMinSec(string str, out int nDeg, out int nMin, out int nSec)
		{
			bool bMinus = false;
			nDeg = 0;
			nMin = 0;
			nSec = 0;
            str = str.TrimStart();
			// All three parts are negated at the end, so GetDoubleValue's sum keeps the sign.
			if (str.Length > 0 && str[0] == '-')
			{
				bMinus = true;
                str = str.TrimStart('-');
			}
			string degree = "";
			string minutes = "";
			string second = "";

			int idegree = str.IndexOf('°');
            if (idegree < 0)
            {
                // A lowercase 'd' is accepted as a substitute degree mark.
                idegree = str.IndexOf('d');
            }
			int iminutes = str.IndexOf('\'');
			int isecond = str.IndexOf('"');

			// Text that starts with the degree mark has no degree value, so all three parts stay
			// 0.
			if (idegree == 0)
				return;
			if (idegree < 0)
			{
				//degree is not present: minute'second"
				if (iminutes < 0)
				{
					//second"
					if (isecond < 0)
					{
						//if degree, minute and second is not present it is considered as degree
						try
						{
							// With no marks at all, the whole text is read as degrees, truncated
							// to an integer.
							nDeg = (int)Double.Parse(str);
						}
						catch (Exception)
						{
						}
					}
					else
					{
						try
						{
							nSec = (int)Double.Parse(str.Substring(0, isecond));
						}
						catch (Exception)
						{
						}
					}
				}
				else
				{
					//minute
					minutes = str.Substring(0, iminutes);
					minutes = minutes.TrimStart();
					try
					{
						nMin = (int)Double.Parse(minutes);
					}
					catch (Exception)
					{
					}

					// When the seconds mark is missing, the seconds text runs to the end.
					if (isecond < 0)
						isecond = str.Length;

					if (isecond > iminutes)
					{
						second = str.Substring(iminutes + 1, isecond - iminutes - 1);
						second = second.TrimStart();
						//second
						try
						{
							nSec = (int)Double.Parse(second);
						}
						catch (Exception)
						{
						}
					}
				}
			}
			else if (iminutes < 0)
			{
				if (isecond < 0)
				{
					iminutes = str.Length - 1;
					degree = str.Substring(0, idegree);
					degree = degree.TrimStart();
					//degree
					try
					{
						nDeg = (int)Double.Parse(degree);
					}
					catch (Exception)
					{
					}
				}
				else if (isecond > idegree)
				{
					degree = str.Substring(0, idegree);
					//degree
					try
					{
						nDeg = (int)Double.Parse(degree);
					}
					catch (Exception)
					{
					}

					second = str.Substring(idegree + 1, isecond - idegree - 1);
					second = second.TrimStart();

					//Second
					try
					{
						nSec = (int)Double.Parse(second);
					}
					catch (Exception)
					{
					}
				}
			}
			else
			{
				degree = str.Substring(0, idegree);
				degree.TrimStart();
				//degree
				try
				{
					nDeg = (int)Double.Parse(degree);
				}
				catch (Exception)
				{
				}

				if (isecond < 0)
					isecond = str.Length;

				if (iminutes > idegree)
				{
					minutes = str.Substring(idegree + 1, iminutes - idegree - 1);
					minutes = minutes.TrimStart();
					//minute
					try
					{
						nMin = (int)Double.Parse(minutes);
					}
					catch (Exception)
					{
					}

					if (isecond > iminutes)
					{
						second = str.Substring(iminutes + 1, isecond - iminutes - 1);
						second = second.TrimStart();
						//second
						try
						{
							nSec = (int)Double.Parse(second);
						}
						catch (Exception)
						{
						}
					}
				}
			}
			if (bMinus)
			{
				nDeg = nDeg * (-1);
				nMin = nMin * (-1);
				nSec = nSec * (-1);
			}

			return;
		}
		#endregion Helpers

    }
}
