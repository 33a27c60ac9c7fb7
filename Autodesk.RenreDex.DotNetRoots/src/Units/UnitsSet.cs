/*
 * Keeps one Unit object per Unit.eUnitType in a 17-slot array indexed by the enum value. The
 * four-argument SetUnit picks an AstorBase.Instance lookup table by unit type and reads the base
 * unit, conversion factor and symbol for a unit key through GetSystemUnitForKey. It then hands
 * these to the five-argument SetUnit, which picks a Unit subclass from the base unit and
 * representation, applies precision, factor and the regional-settings flag, and stores the result
 * in the slot; the four-argument overload then writes key, representation and symbol onto that
 * stored object. The regional-settings flag is shared state: setting it updates every stored unit,
 * and units built afterwards copy it.
 */
using System.Data;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
namespace Autodesk.RenreDex.DotNetRoots.Units
{
  public class UnitsSet
  {
    public UnitsSet()
    {
    }
    /// <summary>
    /// Copies the 17 slot references, so both sets share the same Unit objects and a change made
    /// through one is seen through the other. The regional-settings flag is not copied: the new set
    /// starts with it false, which affects units it builds later, while the copied units keep their
    /// own setting.
    /// </summary>
    public UnitsSet( UnitsSet other )
    {
      for ( int i = 0; i < 17; i++ )
        m_units[i] = other.m_units[i];
    }

    /// <summary>
    /// Returns null for a slot that was never filled or that SetUnit cleared; an enum value outside
    /// 0 to 16 throws IndexOutOfRangeException.
    /// </summary>
    public Unit GetUnit( Unit.eUnitType ut )
    {
      return m_units[(int)ut];
    }

    public bool UseRegionalSettings
    {
      get { return m_bUseRegionalSettings; }
      // The flag is stored before the loop so that units built later by SetUnit pick it up; empty
      // slots are skipped and get the flag only when they are next built.
      set
      {
        m_bUseRegionalSettings = value;
        foreach(Unit unit in m_units)
        {
          if ( unit != null )
            unit.UseRegionalSettings = value;
        }
      }
    }

    /// <summary>
    /// The factor is FactorToBasis from the UnitsTable row of the basis key times the category
    /// row's Units value, so Units 12 with FactorToBasis 25.4 gives 304.8. If unitKey has no row,
    /// the outputs keep the defaults set below. If only the basis row is missing, the base unit and
    /// symbol come from the category row but the factor stays 1.
    /// </summary>
    void GetSystemUnitForKey( int unitKey, DataTable table, out Unit.eBasisUnit baseUnit, out double dFactor, out string strSymbol )
    {
      baseUnit = Unit.eBasisUnit.kMeter;
      dFactor = 1;
      strSymbol = "";
      // The int key is joined into a DataTable filter expression, giving a numeric match on the
      // Key column; with several matches only the first row is used.
      DataRow[] rows = table.Select( "[Key]=" + unitKey );
      if ( rows.Length > 0 )
      {
        // These casts unbox, so the columns must hold exactly int, double and string; any other
        // stored type, or DBNull, throws InvalidCastException.
        int nBaseKey = (int)rows[0]["BasisUnit"];
        double dFactor1= (double) rows [0]["Units"];
        strSymbol = (string)rows[0]["Symbol"];
        // An enum cast keeps a number that has no named member as it is; such a value later
        // reaches the default branch of the base-unit switch in the other SetUnit.
        baseUnit = (Unit.eBasisUnit)nBaseKey;
        DataRow[] rows1 = AstorBase.Instance.UnitsTable.Select( "[Key]=" + nBaseKey );
        if ( rows1.Length > 0 )
        {
          dFactor = (double)rows1[0]["FactorToBasis"] * dFactor1;
        }
      }
    }

    public void SetUnit( Unit.eUnitType ut, int unitKey,
                          int reprKey, int precisionKey)
    {
      Unit.eBasisUnit baseUnit = Unit.eBasisUnit.kMeter;
      double dFactor = 1;
      string strSymbol = "";
      // A unit type with no case here keeps the meter, 1 and empty-symbol defaults. The other
      // overload then builds a metric distance unit, decimal or fractional-decimal depending on
      // reprKey.
      switch(ut)
      {
        // All five distance kinds read the same distance table; they differ only in which slot
        // receives the result.
        case Unit.eUnitType.kDistance:
        case Unit.eUnitType.kDistanceGUI:
        case Unit.eUnitType.kDistanceHeight:
        case Unit.eUnitType.kSection:
        case Unit.eUnitType.kDistanceM:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfDistanceTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kAngle:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfAngleTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kWeight:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfWeightTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kArea:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfAreaTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kVolume:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfVolumeTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kForce:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfForceTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kMoment:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfMomentTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kWeightPerDistance:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfWeightPerDistanceTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kAreaPerDistance:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfAreaPerDistanceTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kStress:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfStressTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kSectionModulus:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfSectionModulusTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kMomentInertia:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfMomentOfInertiaTable, out baseUnit,out dFactor,out strSymbol);
          break;
        case Unit.eUnitType.kDensity:
          GetSystemUnitForKey(unitKey,AstorBase.Instance.UnitsOfDensityTable, out baseUnit,out dFactor,out strSymbol);
          break;
      }
      SetUnit(ut,baseUnit,(long) precisionKey,(Unit.eSystemRepresentation) reprKey,dFactor);
      // The slot is null when the other overload found no class for the pair, for example a
      // kCircle base with a representation other than the four angle forms. In that case key,
      // representation and symbol are not stored anywhere.
      if (m_units[ (int)ut] != null)
      {
        // These three are set here because the five-argument overload receives neither the raw
        // unit key nor the symbol; a call to that overload alone does not set them.
        m_units[ (int)ut].UnitKey = (Unit.eSystemUnits) unitKey;
        m_units[ (int)ut].ReprKey = (Unit.eSystemRepresentation) reprKey;
        m_units[ (int)ut].Symbol = strSymbol;
      }
    }
  /// <summary>
  /// Builds a new Unit for slot ut and replaces whatever the slot held. The class is chosen by base
  /// unit first and representation second; square, cube and kQuarter bases also get Power 2, 3 or 4
  /// on the chosen class.
  /// </summary>
  public void SetUnit( Unit.eUnitType ut, Unit.eBasisUnit baseUnit, long nPrecisionKey, 
                       Unit.eSystemRepresentation sr, double dFactor )
    {
      Unit newUnit = null;
      long nPrec = 0;
      DataTable table = AstorBase.Instance.UnitsPrecisionTable;
      // A precision key with no row leaves the divisor at 0. Divisor is unboxed as int, so the
      // column must store int.
      DataRow[] rows = table.Select( "[Key]=" + nPrecisionKey );
      if ( rows.Length > 0 )
      {
        nPrec = (int)rows[0]["Divisor"];
      }
      switch ( baseUnit )
      {          
          //Distance
          case Unit.eBasisUnit.kInch:
              //Distance Imperial
              switch ( sr )
              {
                  case Unit.eSystemRepresentation.kArchitectural:
                      newUnit = new UnitFractionalInch();
                      break;
                  case Unit.eSystemRepresentation.kDecimalInch:
                      newUnit = new UnitDecimal();
                      break;
                  case Unit.eSystemRepresentation.kFractionalInch:
                      newUnit = new UnitFractionalDecimal();
                      break;
                  case Unit.eSystemRepresentation.kEngineering:
                  case Unit.eSystemRepresentation.kFractional:
                  default:
                      newUnit = new UnitInch();
                      break;
              }
              break;
              //Area
          case Unit.eBasisUnit.kSquareInch:
              switch ( sr )
              {
                  case Unit.eSystemRepresentation.kSquareArchitectural:
                      newUnit = new UnitFractionalInch();
                      break;
                  case Unit.eSystemRepresentation.kSquareDecimalInch:
                      newUnit = new UnitDecimal();
                      break;
                  case Unit.eSystemRepresentation.kSquareEngineering:
                  case Unit.eSystemRepresentation.kSquareFractional:
                  default:
                      newUnit = new UnitInch();
                      break;
              }
              if ( newUnit != null )
                  newUnit.Power = 2;
              break;
          case Unit.eBasisUnit.kSquareMeter:
              //Area metric
              switch ( sr )
              {
                  case Unit.eSystemRepresentation.kSquareFractional:
                      newUnit = new UnitFractionalDecimal();
                      break;
                  case Unit.eSystemRepresentation.kSquareDecimal:
                  default:
                      newUnit = new UnitDecimal();
                      break;
              }
              if ( newUnit != null )
                  newUnit.Power = 2;
              break;
              //Angle
          case Unit.eBasisUnit.kCircle:
              Unit.eSystemRepresentation esr = sr;
              switch ( esr )
              {
                  case Unit.eSystemRepresentation.kRadianDimension:
                      newUnit = new UnitRadian();
                      break;
                  case Unit.eSystemRepresentation.kDegreeMinSec:
                      newUnit = new UnitGradMinSec();
                      break;
                  case Unit.eSystemRepresentation.kNewDegrees:
                      newUnit = new UnitGon();
                      break;
                  case Unit.eSystemRepresentation.kDecimalDegrees:
                      newUnit = new UnitDegree();
                      break;
              }
              break;
              //Weight
          case Unit.eBasisUnit.kGram:
              //weight metric (kg)
              newUnit = new Unit();
              break;
          case Unit.eBasisUnit.kOunce:
              //weight imperial (lb, oz)
              newUnit = new UnitLbsOunces();
              break;
              //Force
          case Unit.eBasisUnit.kNewtonMm:
              //Force metric - mm
              newUnit = new Unit();
              break;
          case Unit.eBasisUnit.kKiloNewton:
              //Force metric - kN
              newUnit = new Unit();
              break;
          case Unit.eBasisUnit.kKiloNewtonMeter:
              //Moments metric - kNm
              newUnit = new Unit();
              break;
              //Volume
          case Unit.eBasisUnit.kInchCube:
              switch ( sr )
              {
                  case Unit.eSystemRepresentation.kCubeArchitectural:
                      newUnit = new UnitFractionalInch();
                      break;
                  case Unit.eSystemRepresentation.kCubeDecimalInch:
                      newUnit = new UnitDecimal();
                      break;
                  case Unit.eSystemRepresentation.kCubeEngineering:
                  case Unit.eSystemRepresentation.kCubeFractional:
                  default:
                      newUnit = new UnitInch();
                      break;
              }
              if ( newUnit != null )
                  newUnit.Power = 3;
              break;
          case Unit.eBasisUnit.kMeterCube:
              //volume metric
              switch ( sr )
              {
                  case Unit.eSystemRepresentation.kCubeFractional:
                      newUnit = new UnitFractionalDecimal();
                      break;
                  case Unit.eSystemRepresentation.kCubeDecimal:
                  default:
                      newUnit = new UnitDecimal();
                      break;
              }
              if ( newUnit != null )
                  newUnit.Power = 3;
              break;
              //SectionModulus
          case Unit.eBasisUnit.kQuarterInch:
              switch ( sr )
              {
                  case Unit.eSystemRepresentation.kQuarterArchitectural:
                      newUnit = new UnitFractionalInch();
                      break;
                  case Unit.eSystemRepresentation.kQuarterDecimalInch:
                      newUnit = new UnitDecimal();
                      break;
                  case Unit.eSystemRepresentation.kQuarterEngineering:
                  case Unit.eSystemRepresentation.kQuarterFractal:
                  default:
                      newUnit = new UnitInch();
                      break;
              }
              if ( newUnit != null )
                  newUnit.Power = 4;
              break;
          // As with kCircle, there is no default here, so a representation other than
          // kQuarterFractal or kQuarterDecimal yields no unit.
          case Unit.eBasisUnit.kQuarterMeter:
              switch ( sr )
              {
                  case Unit.eSystemRepresentation.kQuarterFractal:
                      newUnit = new UnitFractionalDecimal();
                      break;
                  case Unit.eSystemRepresentation.kQuarterDecimal:
                      newUnit = new UnitDecimal();
                      break;
              }
              if ( newUnit != null )
                  newUnit.Power = 4;
              break;
          case Unit.eBasisUnit.kKilogramPerCubicMeter:
              //Density
              newUnit = new Unit();
              break;
          // kMeter shares the default branch, so every base unit not named above, including an
          // undefined number read from the table, is handled as metric distance.
          case Unit.eBasisUnit.kMeter:
              //Distance Metric
          default: //kDecimal 
              Unit.eSystemRepresentation esr1 = sr;
              switch ( esr1 )
              {
                  case Unit.eSystemRepresentation.kFractional:
                      newUnit = new UnitFractionalDecimal();
                      break;
                  case Unit.eSystemRepresentation.kDecimal:
                  default:
                      newUnit = new UnitDecimal();
                      break;
              }
              break;
        }
        // The regional flag is copied from the set so that a new unit matches the others without
        // another UseRegionalSettings assignment.
        if ( newUnit != null )
        {
          newUnit.PrecisionDivisor = nPrec;
          newUnit.PrecisionKey = nPrecisionKey;
          newUnit.Factor = dFactor;
          newUnit.UseRegionalSettings = m_bUseRegionalSettings;
        }

        // The value is stored even when null, so a failed choice clears the unit the slot held
        // before.
        m_units[ (int)ut] = newUnit;
      }
      private bool m_bUseRegionalSettings;
      /// <summary>
      /// Seventeen slots, matching the copy constructor's loop; every eUnitType used as an index
      /// must lie in 0 to 16.
      /// </summary>
      Unit[] m_units = new Unit[ 17];

    /// <summary>
    /// As in the other typed properties, the getter may return null. The setter ignores a unit
    /// whose UnitKey is below zero, throws NullReferenceException for a null value, and does not
    /// give the stored unit this set's regional-settings flag.
    /// </summary>
    public Unit UnitOfWeight
    {
      get
      {
        return m_units[(int)Unit.eUnitType.kWeight];
      }
      set
      {
        if (value.UnitKey < 0)
          return;
        m_units[(int)Unit.eUnitType.kWeight] = value;
      }
    }

    public Unit UnitOfWeightPerDistance
    {
      get
      {
        return m_units[(int)Unit.eUnitType.kWeightPerDistance];
      }
      set
      {
        if (value.UnitKey < 0)
          return;
        m_units[(int)Unit.eUnitType.kWeightPerDistance] = value;
      }
    }

    public Unit UnitOfAreaPerDistance
    {
      get
      {
        return m_units[(int)Unit.eUnitType.kAreaPerDistance];
      }
      set
      {
        if (value.UnitKey < 0)
          return;
        m_units[(int)Unit.eUnitType.kAreaPerDistance] = value;
      }
    }

    public Unit UnitOfAngle
    {
      get
      {
        return m_units[(int)Unit.eUnitType.kAngle];
      }
      set
      {
        if (value.UnitKey < 0)
          return;
        m_units[(int)Unit.eUnitType.kAngle] = value;
      }
    }

    public Unit UnitOfArea
    {
      get
      {
        return m_units[(int)Unit.eUnitType.kArea];
      }
      set
      {
        if (value.UnitKey < 0)
          return;
        m_units[(int)Unit.eUnitType.kArea] = value;
      }
    }

    /// <summary>
    /// Reads and writes slot 0 directly rather than through an eUnitType value.
    /// </summary>
    public Unit UnitOfDistance
    {
      get
      {
        return m_units[0];
      }
      set
      {
        if (value.UnitKey < 0)
          return;
        m_units[0] = value;
      }
    }

    public Unit UnitOfDistanceM
    {
      get
      {
        return m_units[(int)Unit.eUnitType.kDistanceM];
      }
      set
      {
        if (value.UnitKey < 0)
          return;
        m_units[(int)Unit.eUnitType.kDistanceM] = value;
      }
    }

    public Unit UnitOfDistanceGUI
    {
      get
      {
        return m_units[(int)Unit.eUnitType.kDistanceGUI];
      }
      set
      {
        if (value.UnitKey < 0)
          return;
        m_units[(int)Unit.eUnitType.kDistanceGUI] = value;
      }
    }
  }
}
