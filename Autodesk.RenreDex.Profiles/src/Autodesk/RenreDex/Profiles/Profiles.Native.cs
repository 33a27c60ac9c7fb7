/*
 * Implements the native side of the profile classes. Blocks are requested from
 * Native_PInvokes.Alloc at the sizeof of their struct and released with Marshal.FreeHGlobal, and a
 * name's two keys are written and read through Native_PInvokes. Catalogue values come from ODBC
 * queries on the AstorProfiles connection string, each opening its own connection. A default name
 * is looked up in ProfileClassDefaults, with a scan of the type class definitions as fallback. Gap
 * collections are five doubles followed by an int mode that CreateNative and LimitTo recompute
 * from those values.
 */
using System;
using System.Data;
using System.Data.Odbc;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;

namespace Autodesk.RenreDex.Profiles
{
	// The private native helpers of the profile classes: native blocks of the sizes the structs
	// declare, names and DSTV data looked up in the profile catalogue (AstorProfiles), gaps computed
	// from their five values.

	public partial class ProfilesManager
	{
		/// <summary>
		/// The default defined for the class in ProfileClassDefaults; else the first section of the
		/// first section class that ProfileTypeClassDefinition gives the class; else an empty
		/// (invalid) name. nReserved is 0 from every caller.
		/// </summary>
		private static ProfileName GetDynProfTypeAsDefault(string strClassName, bool bMetric, int nReserved)
		{
			// Both keys start empty, so when neither lookup succeeds the name is set from two
			// empty strings.
			string classKey = string.Empty, sectionKey = string.Empty;
			using (OdbcConnection connection = new OdbcConnection(AstorProfiles.Instance.ConnectionString))
			{
				// The class name and metric flag are bound to the ? placeholders in the order they
				// are added, since ODBC binds by position and not by the @ names.
				OdbcCommand command = new OdbcCommand("SELECT [TypeNameText], [SectionName] FROM [ProfileClassDefaults] WHERE [ClassName] = ? AND [Metric] = ?", connection);
				command.Parameters.AddWithValue("@ClassName", strClassName);
				command.Parameters.AddWithValue("@Metric", bMetric);
				connection.Open();
				using (OdbcDataReader reader = command.ExecuteReader())
				{
					// Only the first matching row is read; any further matches are ignored.
					if (reader.Read())
					{
						classKey = reader.GetString(0);
						sectionKey = reader.GetString(1);
					}
				}
			}
			// The fallback runs whenever the section key is empty, also when a defaults row exists
			// but holds an empty SectionName; its class key then stays unless a row below replaces
			// it.
			if (sectionKey.Length == 0)
			{
				AstorProfiles profiles = AstorProfiles.Instance;
				foreach (DataRow row in profiles.getProfileTypeClassDefinitionTable().Rows)
				{
					// IsNull guards the string cast, which a DBNull value would fail; == is
					// ordinal and case-sensitive, so a class name that differs only in case is
					// skipped.
					if (row.IsNull(1) || (string)row[1] != strClassName)
						continue;
					// The section table name comes from the row's TypeName; a type with no table
					// or an empty one is passed over and the scan goes on to the next row.
					DataTable sections = profiles.getSectionsTable(profiles.getSectionTableName(row["TypeName"].ToString()));
					if (sections != null && sections.Rows.Count > 0)
					{
						classKey = row["TypeName"].ToString();
						sectionKey = sections.Rows[0]["SectionName"].ToString();
						break;
					}
				}
			}
			ProfileName result = new ProfileName();
			unsafe
			{
				// Writes both keys into the new name's native block; the returned ProfileName
				// belongs to the caller.
				Native_PInvokes.AstProfNameSet(result.Native, classKey, sectionKey);
			}
			return result;
		}
	}

	public partial class ProfileName
	{
		private static unsafe AstProfName* CreateNative()
		{
			// ReleaseNative later hands this block to Marshal.FreeHGlobal.
			return (AstProfName*)Native_PInvokes.Alloc(sizeof(AstProfName));
		}

		private static unsafe AstProfName* CreateNative(AstProfName* source)
		{
			// A new block receives a copy of source through AstProfName.Assign, and source is left
			// as it was.
			AstProfName* name = CreateNative();
			AstProfName.Assign(name, source);
			return name;
		}

		/// <summary>
		/// 1 when both keys match.
		/// </summary>
		private static unsafe int IsEqualNative(AstProfName* name, AstProfName* other)
		{
			string classKey, sectionKey, otherClassKey, otherSectionKey;
			Native_PInvokes.AstProfNameGet(name, out classKey, out sectionKey);
			Native_PInvokes.AstProfNameGet(other, out otherClassKey, out otherSectionKey);
			// Keys are compared with string ==, ordinal and case-sensitive: ("A", "B") against
			// ("A", "B") gives 1, against ("a", "B") gives 0.
			return classKey == otherClassKey && sectionKey == otherSectionKey ? 1 : 0;
		}

		private static unsafe void AssignNative(AstProfName* target, AstProfName* source)
		{
			AstProfName.Assign(target, source);
		}

		private unsafe void ReleaseNative()
		{
			// Destroy runs before the free so the name's contents are released while its block
			// still exists; the null check makes a second call do nothing.
			if (m_pNative != null)
			{
				AstProfName.Destroy(m_pNative);
				System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNative);
			}
			m_pNative = null;
		}
	}

	public partial class ProfileType
	{
		/// <summary>
		/// A plain struct assignment copies every byte of source into target.
		/// </summary>
		private static unsafe void AssignNative(AstProfTypeEx* target, AstProfTypeEx* source)
		{
			*target = *source;
		}

		private unsafe void ReleaseNative()
		{
			// The block is freed without a Destroy call, unlike ProfileName's.
			if (m_pNative != null)
				System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNative);
			m_pNative = null;
		}
	}

	public partial class ProfileCalcValues
	{
		private static unsafe AstProfCalcVal* CreateNative()
		{
			return (AstProfCalcVal*)Native_PInvokes.Alloc(sizeof(AstProfCalcVal));
		}

		private unsafe void ReleaseNative()
		{
			if (m_pNative != null)
				System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNative);
			m_pNative = null;
		}
	}

	public partial class ProfileSectionValues
	{
		private static unsafe AstProfSectVal* CreateNative()
		{
			return (AstProfSectVal*)Native_PInvokes.Alloc(sizeof(AstProfSectVal));
		}

		private unsafe void ReleaseNative()
		{
			if (m_pNative != null)
				System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNative);
			m_pNative = null;
		}
	}

	/// <summary>
	/// The native DSTV block begins with the name of its profile; every value is read from the
	/// catalogue's DSTVValues row of that profile (0 when there is none).
	/// </summary>
	public partial class ProfileDSTVValues
	{
		private static unsafe AstProfTypeDSTVValues* CreateNative()
		{
			return (AstProfTypeDSTVValues*)Native_PInvokes.Alloc(sizeof(AstProfTypeDSTVValues));
		}

		private unsafe void ReleaseNative()
		{
			if (m_pNative != null)
			{
				// The name at the front of the block is destroyed first, then the whole block is
				// freed.
				AstProfName.Destroy((AstProfName*)m_pNative);
				System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNative);
			}
			m_pNative = null;
		}

		private static unsafe object Catalogue(AstProfTypeDSTVValues* values, string column)
		{
			string classKey, sectionKey;
			// The two keys of the name at the start of the block select the DSTVValues row.
			Native_PInvokes.AstProfNameGet((AstProfName*)values, out classKey, out sectionKey);
			using (OdbcConnection connection = new OdbcConnection(AstorProfiles.Instance.ConnectionString))
			{
				// A column name can't be an ODBC parameter, so it is placed in the SQL text;
				// Value's accessors and MapDSTV pass fixed names.
				OdbcCommand command = new OdbcCommand("SELECT [" + column + "] FROM [DSTVValues] WHERE [TypeNameText] = ? AND [SectionName] = ?", connection);
				command.Parameters.AddWithValue("@TypeNameText", classKey);
				command.Parameters.AddWithValue("@SectionName", sectionKey);
				connection.Open();
				object value = command.ExecuteScalar();
				// ExecuteScalar gives null when no row matches and DBNull when the column is
				// empty; both come back as null.
				return value == null || value is DBNull ? null : value;
			}
		}

		private static unsafe double Value(AstProfTypeDSTVValues* values, string column)
		{
			object value = Catalogue(values, column);
			return value == null ? 0.0 : Convert.ToDouble(value);
		}

		private static unsafe int MapDSTV(AstProfTypeDSTVValues* values)
		{
			object value = Catalogue(values, "DSTVType");
			// A missing row or an empty DSTVType gives kUndefined.
			return value == null ? (int)eDSTVType.kUndefined : Convert.ToInt32(value);
		}

		/// <summary>
		/// Each accessor opens its own connection and runs one query, so reading all of these
		/// values costs one query per value.
		/// </summary>
		private static unsafe double DSTVHeight(AstProfTypeDSTVValues* v) { return Value(v, "H1"); }
		private static unsafe double DSTVHeightFl(AstProfTypeDSTVValues* v) { return Value(v, "H2"); }
		private static unsafe double DSTVHeightFlWe(AstProfTypeDSTVValues* v) { return Value(v, "H3"); }
		private static unsafe double DSTVWidthFl(AstProfTypeDSTVValues* v) { return Value(v, "B1"); }
		private static unsafe double DSTVWidthFlOut(AstProfTypeDSTVValues* v) { return Value(v, "B2"); }
		private static unsafe double DSTVWidthFlIn(AstProfTypeDSTVValues* v) { return Value(v, "B3"); }
		private static unsafe double DSTVThickWe(AstProfTypeDSTVValues* v) { return Value(v, "TS"); }
		private static unsafe double DSTVThickFl(AstProfTypeDSTVValues* v) { return Value(v, "T1"); }
		private static unsafe double DSTVThickFlIn(AstProfTypeDSTVValues* v) { return Value(v, "TG"); }
		private static unsafe double DSTVC(AstProfTypeDSTVValues* v) { return Value(v, "C"); }
		private static unsafe double DSTVR1(AstProfTypeDSTVValues* v) { return Value(v, "R1"); }
		private static unsafe double DSTVR2(AstProfTypeDSTVValues* v) { return Value(v, "R2"); }
		private static unsafe double DSTVR3(AstProfTypeDSTVValues* v) { return Value(v, "R3"); }
		private static unsafe double DSTVK(AstProfTypeDSTVValues* v) { return Value(v, "K"); }
		private static unsafe double DSTVF1(AstProfTypeDSTVValues* v) { return Value(v, "F1"); }
		private static unsafe double DSTVF2(AstProfTypeDSTVValues* v) { return Value(v, "F2"); }
		private static unsafe double DSTVF3(AstProfTypeDSTVValues* v) { return Value(v, "F3"); }
		private static unsafe double DSTVAngleS(AstProfTypeDSTVValues* v) { return Value(v, "ALPHA_S"); }
		private static unsafe double DSTVAngleG(AstProfTypeDSTVValues* v) { return Value(v, "ALPHA_G"); }
		private static unsafe double DSTVEy(AstProfTypeDSTVValues* v) { return Value(v, "EY"); }
		private static unsafe double DSTVEz(AstProfTypeDSTVValues* v) { return Value(v, "EZ"); }
		private static unsafe double DSTVA(AstProfTypeDSTVValues* v) { return Value(v, "A"); }
		private static unsafe double DSTVG(AstProfTypeDSTVValues* v) { return Value(v, "G"); }
		private static unsafe double DSTVH(AstProfTypeDSTVValues* v) { return Value(v, "GH"); }
		private static unsafe double DSTVU(AstProfTypeDSTVValues* v) { return Value(v, "U"); }
		private static unsafe double DSTVW1(AstProfTypeDSTVValues* v) { return Value(v, "W1"); }
		private static unsafe double DSTVW2(AstProfTypeDSTVValues* v) { return Value(v, "W2"); }
		private static unsafe double DSTVW3(AstProfTypeDSTVValues* v) { return Value(v, "W3"); }
	}

	/// <summary>
	/// Native block: general, face, outer flange, inner flange and web gap, then the mode.
	/// </summary>
	public partial class ProfileGapCollection
	{
		/// <summary>
		/// Indices into the five doubles at the start of the block.
		/// </summary>
		private const int General = 0, Face = 1, FlangeOut = 2, FlangeIn = 3, Web = 4;

		private static unsafe AstProfGapCollection* CreateNative(double dGeneral)
		{
			// SetMode inside the five-value call yields kEqual for a nonzero dGeneral, all five
			// being equal, or kNone for 0; the next line overwrites that with kGeneral or kNone,
			// e.g. dGeneral = 3 ends as kGeneral.
			AstProfGapCollection* gaps = CreateNative(dGeneral, dGeneral, dGeneral, dGeneral, dGeneral);
			*(int*)((double*)gaps + 5) = (int)(dGeneral == 0.0 ? eGapMode.kNone : eGapMode.kGeneral);
			return gaps;
		}

		private static unsafe AstProfGapCollection* CreateNative(double dGeneral, double dFace)
		{
			// Outer flange, inner flange and web take the general gap, e.g. (2, 5) leaves all
			// three at 2 and SetMode picks kEqualButFace.
			return CreateNative(dGeneral, dFace, dGeneral, dGeneral, dGeneral);
		}

		private static unsafe AstProfGapCollection* CreateNative(double dGeneral, double dFace, double dFlOut, double dFlIn, double dWeb)
		{
			// The block is treated as five doubles followed by an int, so it is filled through a
			// double pointer.
			double* gaps = (double*)Native_PInvokes.Alloc(sizeof(AstProfGapCollection));
			gaps[General] = dGeneral; gaps[Face] = dFace; gaps[FlangeOut] = dFlOut; gaps[FlangeIn] = dFlIn; gaps[Web] = dWeb;
			// SetMode runs last so the mode describes the five values just written.
			SetMode(gaps);
			return (AstProfGapCollection*)gaps;
		}

		/// <summary>
		/// Mode that the five values make: none, equal (with or without a different face gap) or
		/// unequal (with or without a face gap other than the general one).
		/// </summary>
		private static unsafe void SetMode(double* gaps)
		{
			eGapMode mode;
			// Checks go in order with exact equality: all zero gives kNone; then outer flange, web
			// and inner flange equal gives an equal mode judged against the web; else an unequal
			// mode judged against the general gap, e.g. (1, 1, 1, 2, 1) has inner flange 2, so it
			// is unequal, and face 1 equals general 1, giving kUnequal.
			if (gaps[General] == 0.0 && gaps[Face] == 0.0 && gaps[FlangeOut] == 0.0 && gaps[FlangeIn] == 0.0 && gaps[Web] == 0.0)
				mode = eGapMode.kNone;
			else if (gaps[FlangeOut] == gaps[Web] && gaps[Web] == gaps[FlangeIn])
				mode = gaps[Face] == gaps[Web] ? eGapMode.kEqual : eGapMode.kEqualButFace;
			else
				mode = gaps[Face] == gaps[General] ? eGapMode.kUnequal : eGapMode.kUnequalAndFace;
			*(int*)(gaps + 5) = (int)mode;
		}

		/// <summary>
		/// The inner flange and web gaps become no longer than the straight lengths given.
		/// </summary>
		private static unsafe void LimitTo(AstProfGapCollection* native, double dFlIn, double dWeb)
		{
			double* gaps = (double*)native;
			// E.g. an inner flange gap of 10 with dFlIn 6 becomes 6, while a gap already below its
			// limit stays.
			gaps[FlangeIn] = Math.Min(gaps[FlangeIn], dFlIn);
			gaps[Web] = Math.Min(gaps[Web], dWeb);
			// The mode is recomputed, so a kGeneral block of all 3 limited to (2, 5) becomes inner
			// flange 2, web 3 and mode kUnequal, since face 3 still equals general 3.
			SetMode(gaps);
		}

		/// <summary>
		/// The gap of the kind asked for (general, face, flange or web); 0 in mode kNone and the
		/// general gap in mode kGeneral or for another kind.
		/// </summary>
		private static unsafe double GetGap(AstProfGapCollection* native, int kind)
		{
			double* gaps = (double*)native;
			// kNone and kGeneral answer before kind is looked at; every other mode returns the gap
			// chosen by kind.
			switch ((eGapMode)GetMode(native))
			{
				case eGapMode.kNone: return 0.0;
				case eGapMode.kGeneral: return gaps[General];
			}
			// kind is read as an eGapMode value, so callers pass kFace, kFlangeOut, kFlangeIn or
			// kWeb; any other value gives the general gap.
			switch ((eGapMode)kind)
			{
				case eGapMode.kFace: return gaps[Face];
				case eGapMode.kFlangeOut: return gaps[FlangeOut];
				case eGapMode.kFlangeIn: return gaps[FlangeIn];
				case eGapMode.kWeb: return gaps[Web];
				default: return gaps[General];
			}
		}

		private static unsafe int GetMode(AstProfGapCollection* native)
		{
			// Five doubles take 40 bytes, so the mode int is read at byte offset 40.
			return *(int*)((double*)native + 5);
		}

		private unsafe void ReleaseNative()
		{
			if (m_pNative != null)
				System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)m_pNative);
			m_pNative = null;
		}
	}
}
