using System;
using System.Data;
using System.Globalization;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;

namespace Autodesk.RenreDex.DotNetRoots.Units
{
    /// <summary>
    /// Base class for internal metric system
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Several names here share one numeric value, so a value converted back to a name may come
        /// out under any of them; compare by number, not by name.
        /// </summary>
        public enum eBasisUnit : int
        {
            kMeter = 5,
            kInch = 20,
            kGram = 1009,
            kOunce = 1010,
            kCircle = 2000,
            kSquareMeter = 3005,
            kSquareInch = 3020,
            kKiloNewton = 3101,
            kKip = 3202,
            kKiloNewtonMeter = 3201,
            kKipFoot = 3202,
            kNewtonMm = 3300,
            kKSI = 3101,
            kGramPerMeter = 4000,
            kOuncePerFoot = 4002,
            kSquareMilimeterPerMeter = 4100,
            kSquareInchPerFoot = 4103,
            kMeterCube = 5003,
            kInchCube = 5004,
            kQuarterMeter = 5103,
            kQuarterInch = 5104,
            kKilogramPerCubicMeter = 7001,
        }

        /// <summary>
        /// enumeration of available units
        /// </summary>
        public enum eSystemUnits : int
        {
            /// <summary>
            /// Foot
            /// </summary>
            kFoot = 1,
            /// <summary>
            /// Mile
            /// </summary>
            kMile = 2,
            /// <summary>
            /// Millimeter
            /// </summary>
            kMillimeter = 3,
            /// <summary>
            /// Centimeter
            /// </summary>
            kCentimeter = 4,
            /// <summary>
            /// Meter
            /// </summary>
            kMeter = 5,
            /// <summary>
            /// Kilometer
            /// </summary>
            kKilometer = 6,
            /// <summary>
            /// Microinch
            /// </summary>
            kMicroinch = 7,
            /// <summary>
            /// Mils
            /// </summary>
            kMil = 8,
            /// <summary>
            /// Yard
            /// </summary>
            kYard = 9,
            /// <summary>
            /// Angstroms
            /// </summary>
            kAngstrom = 10,
            /// <summary>
            /// Nanometers
            /// </summary>
            kNanometer = 11,
            /// <summary>
            /// Microns
            /// </summary>
            kMicron = 12,
            /// <summary>
            /// Decimeters
            /// </summary>
            kDecimeter = 13,
            /// <summary>
            /// Dekameters
            /// </summary>
            kDekameter = 14,
            /// <summary>
            /// Hectometers
            /// </summary>
            kHectometer = 15,
            /// <summary>
            /// Gigameters
            /// </summary>
            kGigameter = 16,
            /// <summary>
            /// Astronomical Units
            /// </summary>
            kAstronomicalUnit = 17,
            /// <summary>
            /// Light Years
            /// </summary>
            kLightYear = 18,
            /// <summary>
            /// Parsecs
            /// </summary>
            kParsec = 19,
            /// <summary>
            /// Inch
            /// </summary>
            kInch = 20,
            /// <summary>
            /// Kilogram
            /// </summary>
            kKg = 1002,
            /// <summary>
            /// MetricTon
            /// </summary>
            kMetricTon = 1003,
            /// <summary>
            /// Pound
            /// </summary>
            kPound = 1005,
            /// <summary>
            /// Ton
            /// </summary>
            kTon = 1006,
            /// <summary>
            /// Stone
            /// </summary>
            kStone = 1007,
            /// <summary>
            /// Gram
            /// </summary>
            kGram = 1009,
            /// <summary>
            /// Ounce
            /// </summary>
            kOunce = 1010,
            /// <summary>
            /// PoundDecimal
            /// </summary>
            kPoundDecimal = 1011,
            /// <summary>
            /// Radians
            /// </summary>
            kRadian = 2005,
            /// <summary>
            /// Degrees
            /// </summary>
            kDegree = 2006,
            /// <summary>
            /// Gradians
            /// </summary>
            kGon = 2007,
            /// <summary>
            /// DegreeMinSec
            /// </summary>
            kDegreeMinSec = 2008,
            /// <summary>
            /// Square foot
            /// </summary>
            kSquareFoot = 3001,
            /// <summary>
            /// Square mile
            /// </summary>
            kSquareMile = 3002,
            /// <summary>
            /// Square millimeter
            /// </summary>
            kSquareMillimeter = 3003,
            /// <summary>
            /// Square centimeter
            /// </summary>
            kSquareCentimeter = 3004,
            /// <summary>
            /// Square meter
            /// </summary>
            kSquareMeter = 3005,
            /// <summary>
            /// Square kilometer
            /// </summary>
            kSquareKilometer = 3006,
            /// <summary>
            /// Square microinch
            /// </summary>
            kSquareMicroinch = 3007,
            /// <summary>
            /// Square mil
            /// </summary>
            kSquareMil = 3008,
            /// <summary>
            /// Square yard
            /// </summary>
            kSquareYard = 3009,
            /// <summary>
            /// Square Angstroms
            /// </summary>
            kSquareAngstrom = 3010,
            /// <summary>
            /// Square nanometers
            /// </summary>
            kSquareNanometer = 3011,
            /// <summary>
            /// Square microns
            /// </summary>
            kSquareMicron = 3012,
            /// <summary>
            /// Square decimeters
            /// </summary>
            kSquareDecimeter = 3013,
            /// <summary>
            /// Square dekameters
            /// </summary>
            kSquareDecameter = 3014,
            /// <summary>
            /// Square hectometers
            /// </summary>
            kSquareHectometer = 3015,
            /// <summary>
            /// Square gigameters
            /// </summary>
            kSquareGigameter = 3016,
            /// <summary>
            /// Square Astronomical Units
            /// </summary>
            kSquareAstronomicalUnit = 3017,
            /// <summary>
            /// Square Light Years
            /// </summary>
            kSquareLightYear = 3018,
            /// <summary>
            /// Square Parsecs
            /// </summary>
            kSquareParsec = 3019,
            /// <summary>
            /// Square Inch
            /// </summary>
            kSquareInch = 3020,
            /// <summary>
            /// Newton
            /// </summary>
            kNewton = 3100,
            /// <summary>
            /// KiloNewton
            /// </summary>
            kKiloNewton = 3101,
            /// <summary>
            /// Kip
            /// </summary>
            kKip = 3102,
            /// <summary>
            /// Decanewton
            /// </summary>
            kdaNewton = 3103,
            /// <summary>
            /// Kilogram force (KgF)
            /// </summary>
            kKilogramForce = 3104,
            /// <summary>
            /// Ton force (TF)
            /// </summary>
            kTonForce = 3105,
            /// <summary>
            /// NewtonMillimeter
            /// </summary>
            kNewtonMillimeter = 3200,
            /// <summary>
            /// Kilonewton meter
            /// </summary>
            kKiloNewtonMeter = 3201,
            /// <summary>
            /// KipFoot
            /// </summary>
            kKipFt = 3202,
            /// <summary>
            /// DaNewtonMeter
            /// </summary>
            kDaNewtonMeter = 3203,
            /// <summary>
            /// KgfMeter
            /// </summary>
            kKilogramforceMeter = 3204,
            /// <summary>
            /// TonforceMeter
            /// </summary>
            kTonforceMeter = 3205,
            /// <summary>
            /// N/Mm
            /// </summary>
            kNewtonMm = 3300,
            /// <summary>
            /// Kips
            /// </summary>
            kKips = 3301,
            /// <summary>
            /// TonPerSquareMeter 
            /// </summary>
            kTonPerSquareMeter = 3302,
            /// <summary>
            /// KilogramPerSquareMeter
            /// </summary>
            kKilogramPerSquareMeter = 3303,
            /// <summary>
            /// KilogramPerSquareMillimeter
            /// </summary>
            kKilogramPerSquareMillimeter = 3304,
            /// <summary>
            /// KilogramPerSquareCentimeter
            /// </summary>
            kKilogramPerSquareCentimeter = 3305,
            /// <summary>
            /// Bar
            /// </summary>
            kBar = 3306,
            /// <summary>
            /// daN/m^2
            /// </summary>
            kdaNewtonPerSquareMeter = 3307,
            /// <summary>
            /// daN/cm^2
            /// </summary>
            kdaNewtonPerSquareCentimeter = 3308,
            /// <summary>
            /// daN/mm^2
            /// </summary>
            kdaNewtonPerSquareMilimeter = 3309,
            /// <summary>
            /// Pa (Pascal)
            /// </summary>
            kPascal = 3310,
            /// <summary>
            /// kN/m^2
            /// </summary>
            kkilNewtonPerSquareMeter = 3311,
            /// <summary>
            /// MPa (MegaPascal)
            /// </summary>
            kmegaPascal = 3312,
            /// <summary>
            /// GramPerMeter
            /// </summary>
            kGramPerMeter = 4000,
            /// <summary>
            /// Kilogram per meter
            /// </summary>
            kKgPerMeter = 4001,
            /// <summary>
            /// OuncePerFoot
            /// </summary>
            kOuncePerFoot = 4002,
            /// <summary>
            /// PoundPerFoot
            /// </summary>
            kPoundPerFoot = 4003,
            /// <summary>
            /// kSquareMilimeterPerMeter
            /// </summary>
            kSquareMilimeterPerMeter = 4100,
            /// <summary>
            /// kSquareCentimeterPerMeter
            /// </summary>
            kSquareCentimeterPerMeter = 4101,
            /// <summary>
            /// kSquareMeterPerMeter
            /// </summary>
            kSquareMeterPerMeter = 4102,
            /// <summary>
            /// kSquareInchPerFoot
            /// </summary>
            kSquareInchPerFoot = 4103,
            /// <summary>
            /// kSquareFootPerFoot
            /// </summary>
            kSquareFootPerFoot = 4104,
            /// <summary>
            /// kCubicMillimeter
            /// </summary>
            kMillimeterCube = 5001,
            /// <summary>
            /// kCubicCentimeter
            /// </summary>
            kCentimeterCube = 5002,
            /// <summary>
            /// kCubicMeter
            /// </summary>
            kMeterCube = 5003,
            /// <summary>
            /// kCubicInch
            /// </summary>
            kInchCube = 5004,
            /// <summary>
            /// kQuarterMillimeter
            /// </summary>
            kQuarterMillimeter = 5101,
            /// <summary>
            /// kQuarterCentimeter
            /// </summary>
            kQuarterCentimeter = 5102,
            /// <summary>
            /// kQuarterMeter
            /// </summary>
            kQuarterMeter = 5103,
            /// <summary>
            /// kQuarterInch
            /// </summary>
            kQuarterInch = 5104,
            /// <summary>
            /// kKilogramPerCubicMeter
            /// </summary>
            kKilogramPerCubicMeter = 7001,
            /// <summary>
            /// kOuncePerCubicInch
            /// </summary>
            kOuncePerCubicInch = 7002,
            /// <summary>
            /// kPoundPerCubicInch
            /// </summary>
            kPoundPerCubicInch = 7003,
            /// <summary>
            /// kCubicFoot
            /// </summary>
            kCubicFoot = 8001,
            /// <summary>
            /// kCubicMile
            /// </summary>
            kCubicMile = 8002,
            /// <summary>
            /// kCubicMillimeter
            /// </summary>
            kCubicMillimeter = 8003,
            /// <summary>
            /// kCubicCentimeter
            /// </summary>
            kCubicCentimeter = 8004,
            /// <summary>
            /// kCubicMeter
            /// </summary>
            kCubicMeter = 8005,
            /// <summary>
            /// kCubicKilometer
            /// </summary>
            kCubicKilometer = 8006,
            /// <summary>
            /// kCubicMicroinch
            /// </summary>
            kCubicMicroinch = 8007,
            /// <summary>
            /// kCubicMil
            /// </summary>
            kCubicMil = 8008,
            /// <summary>
            /// kCubicYard
            /// </summary>
            kCubicYard = 8009,
            /// <summary>
            /// kCubicAngstrom
            /// </summary>
            kCubicAngstrom = 8010,
            /// <summary>
            /// kCubicNanometer
            /// </summary>
            kCubicNanometer = 8011,
            /// <summary>
            /// kCubicMicron
            /// </summary>
            kCubicMicron = 8012,
            /// <summary>
            /// kCubicDecimeter
            /// </summary>
            kCubicDecimeter = 8013,
            /// <summary>
            /// kCubicDecamter
            /// </summary>
            kCubicDecamter = 8014,
            /// <summary>
            /// kCubicHectometer
            /// </summary>
            kCubicHectometer = 8015,
            /// <summary>
            /// kCubicInch
            /// </summary>
            kCubicInch = 8016,
        }

        /// <summary>
        /// enumeration of available representations of each unit type
        /// </summary>
        public enum eSystemRepresentation : int
        {
            kDefault = 0,
            kArchitectural = 1,
            kEngineering = 2,
            kDecimal = 3,
            kFractional = 4,
            kDecimalInch = 5,
            // weight
            kGram = 1009,
            kLbsOunces = 1010,
            // angle
            kRadianDimension = 2005,
            kDecimalDegrees = 2006,
            kNewDegrees = 2007,
            kDegreeMinSec = 2008,
            // surface
            kSquareArchitectural = 3001,
            kSquareEngineering = 3002,
            kSquareDecimal = 3003,
            kSquareFractional = 3004,
            kSquareDecimalInch = 3005,
            //volume
            kCubeArchitectural = 4001,
            kCubeEngineering = 4002,
            kCubeDecimal = 4003,
            kCubeFractional = 4004,
            kCubeDecimalInch = 4005,
            kQuarterArchitectural = 5001,
            kQuarterEngineering = 5002,
            kQuarterDecimal = 5003,
            kQuarterFractal = 5004,
            kQuarterDecimalInch = 5005,
            // distance
            kFractionalInch = 5006,
        };

        /// <summary>
        /// NewUnits list
        /// </summary>
        public enum eUnitType : int
        {
            kDistance = 0,
            kAngle = 1,
            kWeight = 2,
            kDistanceGUI = 3,
            kArea = 4,
            kVolume = 5,
            kForce = 6,
            kMoment = 7,
            kWeightPerDistance = 8,
            kAreaPerDistance = 9,
            kStress = 10,
            kSectionModulus = 11,
            kMomentInertia = 12,
            kDistanceHeight = 13,
            kSection = 14,
            kDensity = 15,
            kDistanceM = 16,
            kLast = 17
        }

        /// <summary>
        /// Raised to Power wherever it is used, so square inches convert with 25.4 * 25.4 = 645.16.
        /// </summary>
        public const double dFactorInch2mm = 25.4;
        public const double dFactorOunce2gram = 28.34952;
        /// <summary>
        /// Decimal displays show floor(Log10(divisor)) digits: 2 gives 0 digits, 100 gives 2, 1000
        /// gives 3. The fractional display uses this value directly as the fraction denominator.
        /// </summary>
        protected long m_nPrecisionDivisor = 2;  // 2 - for 1/2" distance unit
        private eSystemUnits m_nUnitKey = eSystemUnits.kMeter; // AS internal key for basic unit
        private eSystemRepresentation m_nReprKey; // AS internal key for representation
        private long m_nPrecisionKey; // AS internal key for distance precision (e.g 32th foot == 2)
        /// <summary>
        /// Display text is the internal value divided by Factor, and parsed text is multiplied by
        /// Factor. With 25.4, an internal 50.8 shows as 2 and "2" parses back to 50.8.
        /// </summary>
        private double m_dFactor = 1.0; // Conversion factor between AS internal unit and unit (e.g for inches this would be 25.4)
        private int m_nPower = 1;       // power of factor (e.g. when it is necessary to calculate area than Power is 2 and dFactor * dFactor is value)
        private bool m_bUseRegionalSettings = false;
        private bool m_bUseCosmeticDefaults = false;
        private string m_strSymbol = "";

        public long PrecisionDivisor { get { return m_nPrecisionDivisor; } set { m_nPrecisionDivisor = value; } }

        /// <summary>
        /// Units Precision key
        /// </summary>
        public virtual long PrecisionKey { get { return m_nPrecisionKey; } set { m_nPrecisionKey = value; } }

        public double Factor { get { return m_dFactor; } set { m_dFactor = value; } }

        public int Power { get { return m_nPower; } set { m_nPower = value; } }

        public bool UseRegionalSettings { get { return m_bUseRegionalSettings; } set { m_bUseRegionalSettings = value; } }

        public string Symbol { get { return m_strSymbol; } set { m_strSymbol = value; } }

        public bool UseCosmeticDefaults { get { return m_bUseCosmeticDefaults; } set { m_bUseCosmeticDefaults = value; } }
        /// <summary>
        /// Length unit Key
        /// </summary>
        public eSystemUnits UnitKey
        {
            get
            {
                return m_nUnitKey;
            }
            set
            {
                // Keys of zero or below are ignored, so the previous unit stays. setKeys writes
                // the field directly and skips this check.
                if ((int)value > 0) m_nUnitKey = value;
            }
        }

        /// <summary>
        /// Current representation of units
        /// </summary>
        public eSystemRepresentation ReprKey
        {
            get
            {
                return m_nReprKey;
            }
            set
            {
                m_nReprKey = value;
            }
        }

        public Unit()
        { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">
        /// reference to object to be copied
        /// </param>
        public Unit(Unit other)
        {
            // Symbol and UseCosmeticDefaults are not copied; a copy starts with an empty symbol
            // and cosmetic defaults off.
            m_nUnitKey = other.m_nUnitKey;
            m_nReprKey = other.m_nReprKey;
            m_nPrecisionDivisor = other.m_nPrecisionDivisor;
            m_nPrecisionKey = other.m_nPrecisionKey;
            m_dFactor = other.m_dFactor;
            m_nPower = other.m_nPower;
            m_bUseRegionalSettings = other.m_bUseRegionalSettings;
        }

        /// <summary>
        /// Set all unit keys and divisor at once
        /// </summary>
        /// <param name="unitKey">
        /// AS internal unit key
        /// </param>
        /// <param name="reprKey">
        /// AS internal unit representation key 
        /// (decimal, architectural, engineering etc.)
        /// </param>
        /// <param name="precKey">
        /// AS internal precision key
        /// </param>
        public void setKeys(int unitKey, int reprKey, int precKey)
        {
            m_nUnitKey = (eSystemUnits)unitKey;
            m_nReprKey = (eSystemRepresentation)reprKey;
            // The divisor is looked up only when the precision key changes. Passing the same key
            // again never reloads the divisor.
            if (m_nPrecisionKey != precKey)
            {
                m_nPrecisionKey = precKey;
                DataTable dt = AstorBase.Instance.UnitsPrecisionTable;
                DataRow[] foundRows;
                // If no row matches, the previous divisor is kept. The Divisor column must hold
                // Int32 values, or the unboxing cast throws.
                foundRows = dt.Select("[Key]=" + m_nPrecisionKey.ToString());
                if (foundRows.Length > 0)
                    PrecisionDivisor = (int)foundRows[0]["Divisor"];
            }
        }

        /// <summary>
        /// Gets all three keys together
        /// </summary>
        public void getKeys(out int unitKey, out int reprKey, out int precKey)
        {
            unitKey = (int)m_nUnitKey;
            reprKey = (int)m_nReprKey;
            precKey = (int)m_nPrecisionKey;
        }


        /// <summary>
        /// Obtains basis unit for given unittype
        /// </summary>
        /// <param name="ut">
        /// Which unit type to get basis
        /// for
        /// </param>
        /// <returns>
        /// AST id of a basis unit
        /// </returns>
        public long GetBasisUnit(eUnitType ut)
        {
            // Stays -1 when no row matches, and for angle, density and every other type that has
            // no table here.
            long nBasis = -1;
            switch (ut)
            {
                // All distance-like types resolve through the distance table by the current unit
                // key.
                case eUnitType.kDistance:
                case eUnitType.kDistanceGUI:
                case eUnitType.kDistanceHeight:
                case eUnitType.kSection:
                case eUnitType.kDistanceM:
                    {
                        DataTable dt = AstorBase.Instance.UnitsOfDistanceTable;
                        DataRow[] foundRows;
                        foundRows = dt.Select("[Key]=" + ((int)m_nUnitKey).ToString());
                        if (foundRows.Length > 0)
                            nBasis = (int)foundRows[0]["BasisUnit"];
                        break;
                    }
                case eUnitType.kWeight:
                    {
                        DataTable dt = AstorBase.Instance.UnitsOfWeightTable;
                        DataRow[] foundRows;
                        foundRows = dt.Select("[Key]=" + (int)m_nUnitKey);
                        if (foundRows.Length > 0)
                            nBasis = (int)foundRows[0]["BasisUnit"];
                        break;
                    }
                case eUnitType.kArea:
                    {
                        DataTable dt = AstorBase.Instance.UnitsOfAreaTable;
                        DataRow[] foundRows;
                        foundRows = dt.Select("[Key]=" + (int)m_nUnitKey);
                        if (foundRows.Length > 0)
                            nBasis = (int)foundRows[0]["BasisUnit"];
                        break;
                    }
                case eUnitType.kAngle:
                    {
                        break;
                    }
                case eUnitType.kDensity:
                    {
                        break;
                    }
                default:
                    break;
            }

            return nBasis;
        }

        /// <summary>
        /// Sets correct number format according to AS data and regional settings.
        /// </summary>
        /// <param name="strNum">
        /// Number to be formated
        /// </param>
        public void SetInternationalNumberFormat(ref string strNum)
        {
            // Only active with regional settings; otherwise the text is left as given. "N"
            // formatting uses the culture's default digit count and group separators, so it
            // replaces the digits chosen from the precision. In en-US, "3.1415" becomes "3.14" and
            // "1234" becomes "1,234.00".
            if (true == this.m_bUseRegionalSettings)
            {
                double dVal = 0.0;
                NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
                string strOut = "";
                // Parsing uses the current culture, so a string built with another decimal
                // separator may fail and be written back unchanged.
                if (double.TryParse(strNum, out dVal))
                    strOut = string.Format(nfi, "{0:N}", dVal);
                else
                    strOut = string.Format(nfi, "{0:N}", strNum);
                strNum = strOut;
            }
        }

        /// <summary>
        /// Converts string to two double values (denominator and divisor)
        /// </summary>
        /// <param name="str">
        /// String of type "16/5"
        /// </param>
        /// <param name="dDenominator">
        /// out value
        /// </param>
        /// <param name="dDivisor">
        /// out value
        /// </param>
        /// <returns>
        /// true when successful
        /// </returns>        
        public bool GetFractionalValues(string str, out double dDenominator, out double dDivisor)
        {
            bool retVal = false;
            dDenominator = 0.0;
            dDivisor = 0.0;
            // integers or reals not allowed
            if (str.IndexOf('.') > -1 ||
                str.IndexOf(',') > -1) return retVal;
            int ix = str.IndexOf('/');
            // The slash must exist and must not be the first character.
            if (ix < 1) return retVal;
            retVal = true;
            int nLen = str.Length;
            string stNumerator = str.Substring(0, ix);
            stNumerator = stNumerator.TrimStart();
            stNumerator = stNumerator.TrimEnd();
            string stDenominator = str.Substring(ix + 1, nLen - ix - 1);
            int nWhiteChar = stNumerator.IndexOf(' ');
            int nDash = stNumerator.IndexOf('-');
            // A dash at position 0 is the sign of the whole part, not the separator.
            if (nDash == 0)
                nDash = stNumerator.IndexOf('-', 1);

            string intStr = "";
            int nBreakChar = 0;
            if (nWhiteChar > 0)
            {
                if (nDash > 0)
                    nBreakChar = nWhiteChar < nDash ? nWhiteChar : nDash;
                else
                    nBreakChar = nWhiteChar;
            }
            else if (nDash > 0)
            {
                nBreakChar = nDash;
            }
            if (nBreakChar > 0)
            {
                intStr = stNumerator.Substring(0, nBreakChar);
                stNumerator = stNumerator.Substring(nBreakChar + 1, stNumerator.Length - nBreakChar - 1);
            }

            long nVal = 0;
            if (intStr != "")
            {
                try
                {
                    nVal = long.Parse(intStr);
                }
                catch (Exception)
                { retVal = false; }
            }
            try
            {
                dDenominator = double.Parse(stNumerator);
            }
            catch (Exception)
            {
                dDenominator = 0.0;
                retVal = false;
            }
            try
            {
                dDivisor = double.Parse(stDenominator);
            }
            catch (Exception)
            {
                dDivisor = 0.0;
                retVal = false;
            }

            // The whole part is folded into the numerator with the whole part's sign: -1 and 3/4
            // give -(3) + (-1 * 4) = -7.
            if (nVal != 0)
            {
                if (nVal < 0)
                    dDenominator = -dDenominator;
                dDenominator = dDenominator + (nVal * dDivisor);
            }
            else
            {
                // With no whole part, a negative divisor moves its sign to the numerator: "3/-4"
                // gives -3 and 4.
                if (dDivisor < -0.001)
                {
                    dDivisor = -dDivisor;
                    dDenominator = -dDenominator;
                }
            }

            // The divisor must also parse as a whole number; "3/1e2" passes double.Parse but fails
            // here.
            if (retVal == true)
            {
                try
                {
                    long nDiv = long.Parse(stDenominator);
                }
                catch (Exception)
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns 10^k for the smallest k from 1 to 6 with 10^k &gt;= 10 * dPrecision, and never
        /// more than 10^6. For precision 16 the loop checks 10 and 100, then stops at 1000.
        /// </summary>
        public double GetBasis10(double mantiza, double dPrecision)
        {
            double retVal = 1;
            bool bFinish = false;
            while (false == bFinish)
            {
                double d10;
                d10 = Math.Pow(10.0, retVal);
                // 10e-6 is maximal accuracy
                if (d10 < dPrecision * 10 && retVal < 6)
                    retVal += 1;
                else
                {
                    bFinish = true;
                    retVal = Math.Pow(10.0, retVal);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Calculates int and rest
        /// </summary>
        public double Modf(double dX, out double intVal)
        {
            // Truncates toward zero. Modf(-2.5) sets intVal to -2 and returns -0.5.
            if (dX < 0)
                intVal = Math.Ceiling(dX);
            else
                intVal = Math.Floor(dX);
            return dX - intVal;
        }

        /// <summary>
        /// Calculates modulus on doubles
        /// </summary>
        public double Fmod(double dX, double dY)
        {
            // Truncating division makes the result keep the sign of dX: Fmod(-7, 3) = -1, Fmod(7,
            // 3) = 1. dY = 0 yields NaN.
            double intpart = dX / dY;
            if (intpart < 0)
                intpart = Math.Ceiling(intpart);
            else
                intpart = Math.Floor(intpart);
            double prod = intpart * dY;
            return dX - prod;
        }

        /// <summary>
        /// Calculates greatest common divisor 
        /// </summary>
        public long GCD(long a, long b)
        {
            // GCD(0, 0) returns 0, so callers must not divide by it unchecked. The sign of the
            // result follows the % operator on the inputs.
            if (a == 0)
                return b;
            if (b == 0)
                return a;
            if (Math.Abs(a) > Math.Abs(b))
                return GCD(a % b, b);
            return GCD(a, b % a);
        }

        /// <summary>
        /// Trailing zeros and then trailing dots are removed only when a decimal separator is
        /// present, so "100" stays "100" and "2.500" becomes "2.5".
        /// </summary>
        public void TrimStringRight(ref string strVal)
        {
            bool isDecimal = false;
            if (this.m_bUseRegionalSettings)
            {
                NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
                string sep = nfi.NumberDecimalSeparator;
                isDecimal = strVal.IndexOf(sep) > -1;
            }
            else
                isDecimal = strVal.IndexOf(',') > -1 || strVal.IndexOf('.') > -1;

            if (isDecimal == true)
            {
                strVal = strVal.TrimEnd(new char[] { '0' });
                strVal = strVal.TrimEnd(new char[] { '.' });
            }
        }

        /// <summary>
        /// Any nonzero nTrimRight means trim. Without cosmetic defaults, zero feet and zero inches
        /// are suppressed and the separator is a blank.
        /// </summary>
        public virtual string GetDisplayString(double dValue, int nTrimRight)
        {
            bool bTrimRight = nTrimRight == 0 ? false : true;
            int bSuppressZeroFeet = 1;
            int bSuppressZeroInch = 1;
            int bShowMinusBetweenFeetAndInch = 0;
            char cSep = ' ';

            if (this.m_bUseCosmeticDefaults == true)
            {
                bSuppressZeroFeet = AstorSettings.Instance.GetDefaultInt("C40_SuppressZeroFeet");
                bSuppressZeroInch = AstorSettings.Instance.GetDefaultInt("C40_SuppressZeroInch");
                bShowMinusBetweenFeetAndInch = AstorSettings.Instance.GetDefaultInt("C40_ShowMinusBetweenFeetAndInch");
                if (bShowMinusBetweenFeetAndInch != 0)
                    cSep = '-';
            }
            // Left trimming is never requested from here.
            return GetDisplayString(dValue, bTrimRight, false, bSuppressZeroFeet == 0 ? false : true, bSuppressZeroInch == 0 ? false : true, cSep);
        }

        public virtual string GetDisplayString(double dValue, bool bTrimRight, bool bTrimLeft,
            bool bSupressZeroFeet, bool bSupressZeroInch, char cSeparator)
        {
            string retVal = "";

            // return the strings of numbers separated by dots
            // EXAMPLE: 3.1415 (where '.' acutally means '.' or ',')
            // implement this condition only for integer decimal representation
            long n = PrecisionDivisor == 0 ? 0 : (long)Math.Log10(PrecisionDivisor);
            retVal = string.Format("{0:F" + n + "}", dValue / Factor);
            try
            {
                // Rounding a tiny negative value gives text such as "-0.00". Parsing it back
                // detects the zero so the stray minus can be dropped.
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

        public virtual double GetDoubleValue(string str)
        {
            double dVal = 0.0;
            try
            {
                dVal = double.Parse(str);
            }
            catch (Exception)
            { dVal = 0.0; }
            // Unparsable text becomes 0, which cannot be told apart from an entered zero.
            return dVal * Factor;
        }

        public virtual bool IsValid(string strVal)
        {
            bool result = true;
            strVal = strVal.TrimStart();
            strVal = strVal.TrimEnd();
            try
            {
                // Zero counts as invalid, the same as non-numeric text.
                if (double.Parse(strVal) == 0.0)
                    result = false;
            }
            catch
            {
                result = false;
            }
            return result;
        }
    };
}
