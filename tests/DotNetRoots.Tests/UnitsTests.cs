/*
 * Tests for Unit objects configured through UnitsSet.SetUnit, which takes a unit type and three
 * codes. Each test checks display text, parsing back to internal values, and validation for
 * lengths, feet-inch, angles, weights, forces and volumes. A Unit fetched with GetUnit keeps its
 * settings after later SetUnit calls on the same type, which is why the test fetches again after
 * each change.
 */
using Autodesk.RenreDex.DotNetRoots.Units;
using Xunit;

public class UnitsTests
{
    [Fact]
    public void SetUnitShowsAndParsesLengthsAnglesAndWeights()
    {
        var units = new UnitsSet();
        units.SetUnit(Unit.eUnitType.kDistance, 3, 3, 3);          // mm, decimal, 0.00
        units.SetUnit(Unit.eUnitType.kDistanceGUI, 1, 1, 12);      // feet, architectural, 1/8
        units.SetUnit(Unit.eUnitType.kAngle, 2008, 2008, 92);      // degrees minutes seconds
        units.SetUnit(Unit.eUnitType.kWeight, 1005, 1010, 121);    // pounds and ounces, 0.0

        Unit mm = units.GetUnit(Unit.eUnitType.kDistance);
        // 1234.5678 rounded to the two decimals of format code 3 gives 1234.57.
        Assert.Equal("1234.57", mm.GetDisplayString(1234.5678, false, false, true, true, ' '));
        Assert.Equal(12.5, mm.GetDoubleValue("12.5"));
        Assert.Equal("mm", mm.Symbol);

        Unit feet = units.GetUnit(Unit.eUnitType.kDistanceGUI);
        Assert.Equal("3'-3 3/8\"", feet.GetDisplayString(1000, false, false, true, false, '-'));
        // 3 feet 3 3/8 in is 39.375 in, which parses to 1000.125 mm, slightly more than the 1000
        // that was displayed.
        Assert.Equal(39.375 * 25.4, feet.GetDoubleValue("3'-3 3/8\""), 6);
        // The other inch representations accept the text they show, and no empty text.
        units.SetUnit(Unit.eUnitType.kDistanceGUI, 1, 2, 3);        // feet, engineering, 0.00
        Unit engineering = units.GetUnit(Unit.eUnitType.kDistanceGUI);
        Assert.True(engineering.IsValid(engineering.GetDisplayString(1000, false, false, true, false, '-')));
        Assert.False(engineering.IsValid(""));
        units.SetUnit(Unit.eUnitType.kDistanceGUI, 20, 5006, 12);   // inches, fractional, 1/8
        // With inches and the fractional code 5006, a bare number with no marks is accepted.
        Assert.True(units.GetUnit(Unit.eUnitType.kDistanceGUI).IsValid("39"));

        Unit angle = units.GetUnit(Unit.eUnitType.kAngle);
        // 45.5125 degrees is 45 degrees plus 0.5125 × 60 = 30.75 minutes, which is 30 minutes and
        // 0.75 × 60 = 45 seconds.
        Assert.Equal("45°30'45\"", angle.GetDisplayString(45.5125, false, false, true, true, ' '));
        Assert.Equal(45.5125, angle.GetDoubleValue("45°30'45\""), 9);
        units.SetUnit(Unit.eUnitType.kAngle, 2008, 2008, 91);       // degrees minutes, 0°00'
        Assert.Equal("45°30'", units.GetUnit(Unit.eUnitType.kAngle).GetDisplayString(45.5, false, false, true, true, ' '));
        Assert.Equal(45.5, units.GetUnit(Unit.eUnitType.kAngle).GetDoubleValue("45°30'"), 9);
        // A negative angle carries its sign on the degrees, also under one degree, and reads back.
        Unit minutes = units.GetUnit(Unit.eUnitType.kAngle);
        Assert.Equal("-0°30'", minutes.GetDisplayString(-0.5, false, false, true, true, ' '));
        Assert.Equal(-0.5, minutes.GetDoubleValue("-0°30'"), 9);
        // -9.5 degrees is shown and parsed back, so the sign survives the round trip for a value
        // above one degree.
        Assert.Equal(-9.5, minutes.GetDoubleValue(minutes.GetDisplayString(-9.5, false, false, true, true, ' ')), 9);

        units.SetUnit(Unit.eUnitType.kAngle, 2005, 2005, 4);        // radians, 0.000
        // 90 degrees is π/2 = 1.5708 radians, shown as 1.571 with three decimals; parsing radians
        // returns degrees, which are the internal unit.
        Assert.Equal("1.571", units.GetUnit(Unit.eUnitType.kAngle).GetDisplayString(90, false, false, true, true, ' '));
        Assert.Equal(90, units.GetUnit(Unit.eUnitType.kAngle).GetDoubleValue("1.5707963267949"), 9);
        units.SetUnit(Unit.eUnitType.kAngle, 2007, 2007, 4);        // gon, 0.000
        // A right angle of 90 degrees is 100 gon.
        Assert.Equal("100.000", units.GetUnit(Unit.eUnitType.kAngle).GetDisplayString(90, false, false, true, true, ' '));

        Unit weight = units.GetUnit(Unit.eUnitType.kWeight);
        // 1000 g is about 35.27 oz, which is 2 lb and 3.27 oz, shown as 3.3 with one decimal.
        Assert.Equal("2 lb 3.3 oz", weight.GetDisplayString(1000, false, false, true, true, ' '));
        Assert.Equal(35.3 * Unit.dFactorOunce2gram, weight.GetDoubleValue("2 lb 3.3 oz"), 6);
        // The leading minus applies to the whole value, pounds and ounces together.
        Assert.Equal(-35.3 * Unit.dFactorOunce2gram, weight.GetDoubleValue("-2 lb 3.3 oz"), 6);

        Assert.True(mm.IsValid("12.5"));
        Assert.False(mm.IsValid("12,5x"));
        Assert.False(weight.IsValid("2 lb x oz"));
        // This Unit was fetched while code 92 was set, so it still reads degrees, minutes and
        // seconds after the switches to radians and gon.
        Assert.True(angle.IsValid("45°30'45\""));
        // Marks that appear out of order are rejected.
        Assert.False(angle.IsValid("30'45°"));
        // Any part may be left out, and so may the last mark.
        Assert.True(angle.IsValid("45°30\"") && angle.IsValid("30'45\""));
        Assert.False(angle.IsValid("45°30'x\""));
        Assert.Equal(45 + 30 / 3600.0, angle.GetDoubleValue("45°30\""), 9);
        // Without its mark, the number after minutes is read as seconds: 30/60 + 45/3600 = 0.5125.
        Assert.Equal(0.5125, angle.GetDoubleValue("30'45"), 9);
        Assert.Equal(30 / 3600.0, angle.GetDoubleValue("30\""), 9);
        Assert.Equal(45.5125, angle.GetDoubleValue("45°30'45"), 9);

        // The plain decimal text of a fractional unit has the digits of its divisor: one for 1/16.
        units.SetUnit(Unit.eUnitType.kDistance, 3, 4, 13);          // mm, fractional, 1/16
        // 0.0005 mm shown with one decimal digit is 0.0.
        Assert.Equal("0.0", units.GetUnit(Unit.eUnitType.kDistance).GetDisplayString(0.0005, false, false, true, true, ' '));
    }

    [Fact]
    public void SetUnitShowsAndParsesForcesAndVolumes()
    {
        var units = new UnitsSet();
        units.SetUnit(Unit.eUnitType.kForce, 3101, 3101, 302);      // kN, 0.00
        units.SetUnit(Unit.eUnitType.kVolume, 5002, 4003, 402);     // cm³, decimal, 0.0

        Unit force = units.GetUnit(Unit.eUnitType.kForce);
        // Internal force is in newtons: 12340 N is 12.34 kN.
        Assert.Equal(("12.34", "kN"), (force.GetDisplayString(12340, false, false, true, true, ' '), force.Symbol));
        Assert.Equal(12340, force.GetDoubleValue("12.34"), 6);

        Unit volume = units.GetUnit(Unit.eUnitType.kVolume);
        // Internal volume is in mm³: 250000 mm³ is 250.0 cm³, and the unit reports power 3.
        Assert.Equal(("250.0", "cm³", 3), (volume.GetDisplayString(250000, false, false, true, true, ' '), volume.Symbol, volume.Power));
        Assert.Equal(250000, volume.GetDoubleValue("250"), 6);
    }
}
