/*
 * Tests the default profile of a class and the gap collection. Height copies a ProfileName into
 * the start of a ProfileDSTVValues block, then reads the DSTV type and H1 for that section before
 * the using block disposes the wrapper. The default test covers the metric, imperial and
 * unknown-class cases, and the gap test checks how LimitTo changes single gaps and the mode.
 */
using Autodesk.RenreDex.Profiles;
using Xunit;

namespace Geometry.Tests
{
    public class ProfilesTests
    {
        /// <summary>
        /// H1 of the section that the name gives, read from the catalogue through a DSTV block named
        /// after it.
        /// </summary>
        private static unsafe double Height(ProfileName name, out ProfileDSTVValues.eDSTVType type)
        {
            using (ProfileDSTVValues dstv = new ProfileDSTVValues())
            {
                // The cast treats the start of the DSTV block's native memory as its profile name,
                // so the values read next belong to that name.
                AstProfName.Assign((AstProfName*)dstv.Native, name.Native);
                type = dstv.DSTVType;
                return dstv.H1;
            }
        }

        [Fact]
        public void DefaultProfileOfAClass()
        {
            ProfileDSTVValues.eDSTVType type;
            ProfileName metric = ProfilesManager.GetDynProfTypeAsDefault("I");
            Assert.Equal(290.0, Height(metric, out type));
            Assert.Equal(ProfileDSTVValues.eDSTVType.kI, type);
            // Passing true gives the same name as the one-argument call.
            Assert.True(metric == ProfilesManager.GetDynProfTypeAsDefault("I", true));
            // No imperial default is defined: the first section of the class in the catalogue.
            Assert.Equal(190.0, Height(ProfilesManager.GetDynProfTypeAsDefault("I", false), out type));
            // An unknown class yields an H1 of zero and an undefined type rather than an
            // exception.
            Assert.Equal(0.0, Height(ProfilesManager.GetDynProfTypeAsDefault("NoSuchClass"), out type));
            Assert.Equal(ProfileDSTVValues.eDSTVType.kUndefined, type);
        }

        [Fact]
        public void GapCollectionLimits()
        {
            ProfileGapCollection gaps = new ProfileGapCollection(10.0);
            Assert.Equal(ProfileGapCollection.eGapMode.kGeneral, gaps.Mode);
            // Inner flange drops to 4 and web to 6, while outer flange stays at 10; once the gaps
            // differ, the mode becomes unequal.
            gaps.LimitTo(4.0, 6.0);
            Assert.Equal(4.0, gaps.GetGap(ProfileGapCollection.eGapMode.kFlangeIn));
            Assert.Equal(6.0, gaps.GetGap(ProfileGapCollection.eGapMode.kWeb));
            Assert.Equal(10.0, gaps.GetGap(ProfileGapCollection.eGapMode.kFlangeOut));
            Assert.Equal(ProfileGapCollection.eGapMode.kUnequal, gaps.Mode);
            // Two values in the constructor give the equal-but-face mode.
            Assert.Equal(ProfileGapCollection.eGapMode.kEqualButFace, new ProfileGapCollection(10.0, 3.0).Mode);
        }
    }
}
