/*
 * Numbers seventeen distinct members from 0 to 16, then kDbLast at 17. The five members after
 * kDbLast are aliases that share the values of earlier members, so a switch over this enum cannot
 * list both an alias and the member it copies.
 */
namespace DSCROOTSCOMLib {
	using System.Runtime.InteropServices;
	
	
	public enum eDSN {
		kAstorRules = 0,
		kAstorDetails = 1,
		kAstorBase = 2,
		kAstorProfiles = 3,
		kAstorSettings = 4,
		kAstorControlStructure = 5,
		kAstorBitmaps = 6,
		kAstorProject = 7,
		kAstorCurrentProject = 8,
		kAstorCurrentAddIn = 9,
		kAstorProjectStandards = 10,
		kAstorDetailsBase = 11,
		kAstorKernelEnvironment = 12,
		kAstorJointsCalculation = 13,
		kGTCMapping = 14,
		kAstorGratings = 15,
		kAstorDetailsCurrent = 16,
		kDbLast = 17,
		eConnDefault = kAstorRules,
		eConnUser = kAstorCurrentAddIn,
		eConnProject = kAstorCurrentProject,
		Std = kAstorRules,
		Entities = kAstorSettings,
	}
}
