// Stand-in for the running-object table of ole32.dll (COM, not on this machine), compiled into
// DotNetRoots: a registry of named objects of this process. The host stand-in registers its application
// object under a file moniker's name; the BOM viewer enumerates the names and gets the object, as it
// does on the real table.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace Autodesk.RenreDex.DotNetRoots
{
    public static class Ole32
    {
        private static readonly RunningObjectTable s_rot = new RunningObjectTable();

        public static IRunningObjectTable GetRunningObjectTable(int reserved)
        {
            return s_rot;
        }

        public static IBindCtx CreateBindCtx(int reserved)
        {
            return new BindCtx();
        }

        /// <summary>
        /// A moniker whose display name is the given name.
        /// </summary>
        public static IMoniker CreateFileMoniker(string name)
        {
            return new NameMoniker(name);
        }

        private class RunningObjectTable : IRunningObjectTable
        {
            private readonly Dictionary<int, KeyValuePair<IMoniker, object>> m_entries = new Dictionary<int, KeyValuePair<IMoniker, object>>();
            private int m_nextCookie = 1;

            /// <summary>
            /// The grfFlags argument is ignored here, while ole32 honours flags such as keeping the
            /// object alive. A second object under the same name is added as a separate entry.
            /// </summary>
            public int Register(int grfFlags, object punkObject, IMoniker pmkObjectName)
            {
                lock (m_entries)
                {
                    m_entries.Add(m_nextCookie, new KeyValuePair<IMoniker, object>(pmkObjectName, punkObject));
                    return m_nextCookie++;
                }
            }

            /// <summary>
            /// An unknown cookie is ignored silently here, whereas ole32 reports an
            /// invalid-argument error for it.
            /// </summary>
            public void Revoke(int dwRegister)
            {
                lock (m_entries)
                    m_entries.Remove(dwRegister);
            }

            public int GetObject(IMoniker pmkObjectName, out object ppunkObject)
            {
                // Entries are matched by comparing display-name strings. Ole32 instead compares
                // monikers through their own equality and hash methods.
                string name = nameOf(pmkObjectName);
                lock (m_entries)
                    foreach (KeyValuePair<IMoniker, object> entry in m_entries.Values)
                        if (nameOf(entry.Key) == name)
                        {
                            ppunkObject = entry.Value;
                            return 0;
                        }
                ppunkObject = null;
                return MK_E_UNAVAILABLE;
            }

            public void EnumRunning(out IEnumMoniker ppenumMoniker)
            {
                lock (m_entries)
                {
                    List<IMoniker> monikers = new List<IMoniker>();
                    foreach (KeyValuePair<IMoniker, object> entry in m_entries.Values)
                        monikers.Add(entry.Key);
                    ppenumMoniker = new EnumMoniker(monikers);
                }
            }

            /// <summary>
            /// These three members throw here, though ole32 implements them.
            /// </summary>
            public int IsRunning(IMoniker pmkObjectName) { throw new NotSupportedException(); }
            public void NoteChangeTime(int dwRegister, ref FILETIME pfiletime) { throw new NotSupportedException(); }
            public int GetTimeOfLastChange(IMoniker pmkObjectName, out FILETIME pfiletime) { throw new NotSupportedException(); }

            private const int MK_E_UNAVAILABLE = unchecked((int)0x800401E3);

            private static string nameOf(IMoniker moniker)
            {
                string name;
                moniker.GetDisplayName(null, null, out name);
                return name;
            }
        }

        private class EnumMoniker : IEnumMoniker
        {
            private readonly List<IMoniker> m_monikers;
            private int m_next;

            public EnumMoniker(List<IMoniker> monikers)
            {
                m_monikers = monikers;
            }

            /// <summary>
            /// Hands out up to celt monikers; S_OK (0) when all asked for came, else S_FALSE (1).
            /// </summary>
            public int Next(int celt, IMoniker[] rgelt, IntPtr pceltFetched)
            {
                int fetched = 0;
                while (fetched < celt && m_next < m_monikers.Count)
                    rgelt[fetched++] = m_monikers[m_next++];
                if (pceltFetched != IntPtr.Zero)
                    System.Runtime.InteropServices.Marshal.WriteInt32(pceltFetched, fetched);
                return fetched == celt ? 0 : 1;
            }

            public void Reset()
            {
                m_next = 0;
            }

            /// <summary>
            /// Skip and Clone throw in this stub; ole32's moniker enumerators support both.
            /// </summary>
            public int Skip(int celt) { throw new NotSupportedException(); }
            public void Clone(out IEnumMoniker ppenum) { throw new NotSupportedException(); }
        }

        private class NameMoniker : IMoniker
        {
            private readonly string m_name;

            public NameMoniker(string name)
            {
                m_name = name;
            }

            public void GetDisplayName(IBindCtx pbc, IMoniker pmkToLeft, out string ppszDisplayName)
            {
                ppszDisplayName = m_name;
            }

            /// <summary>
            /// Only the constructor and GetDisplayName work in this moniker. Every other member
            /// throws, unlike a real ole32 file moniker, which supports comparison, hashing,
            /// binding and composition.
            /// </summary>
            public void GetClassID(out Guid pClassID) { throw new NotSupportedException(); }
            public int IsDirty() { throw new NotSupportedException(); }
            public void Load(IStream pStm) { throw new NotSupportedException(); }
            public void Save(IStream pStm, bool fClearDirty) { throw new NotSupportedException(); }
            public void GetSizeMax(out long pcbSize) { throw new NotSupportedException(); }
            public void BindToObject(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riidResult, out object ppvResult) { throw new NotSupportedException(); }
            public void BindToStorage(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riid, out object ppvObj) { throw new NotSupportedException(); }
            public void Reduce(IBindCtx pbc, int dwReduceHowFar, ref IMoniker ppmkToLeft, out IMoniker ppmkReduced) { throw new NotSupportedException(); }
            public void ComposeWith(IMoniker pmkRight, bool fOnlyIfNotGeneric, out IMoniker ppmkComposite) { throw new NotSupportedException(); }
            public void Enum(bool fForward, out IEnumMoniker ppenumMoniker) { throw new NotSupportedException(); }
            public int IsEqual(IMoniker pmkOtherMoniker) { throw new NotSupportedException(); }
            public void Hash(out int pdwHash) { throw new NotSupportedException(); }
            public int IsRunning(IBindCtx pbc, IMoniker pmkToLeft, IMoniker pmkNewlyRunning) { throw new NotSupportedException(); }
            public void GetTimeOfLastChange(IBindCtx pbc, IMoniker pmkToLeft, out FILETIME pFileTime) { throw new NotSupportedException(); }
            public void Inverse(out IMoniker ppmk) { throw new NotSupportedException(); }
            public void CommonPrefixWith(IMoniker pmkOther, out IMoniker ppmkPrefix) { throw new NotSupportedException(); }
            public void RelativePathTo(IMoniker pmkOther, out IMoniker ppmkRelPath) { throw new NotSupportedException(); }
            public void ParseDisplayName(IBindCtx pbc, IMoniker pmkToLeft, string pszDisplayName, out int pchEaten, out IMoniker ppmkOut) { throw new NotSupportedException(); }
            public int IsSystemMoniker(out int pdwMksys) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The bind context the viewer passes to GetDisplayName; nothing is bound through it here.
        /// </summary>
        private class BindCtx : IBindCtx
        {
            public void RegisterObjectBound(object punk) { throw new NotSupportedException(); }
            public void RevokeObjectBound(object punk) { throw new NotSupportedException(); }
            public void ReleaseBoundObjects() { throw new NotSupportedException(); }
            public void SetBindOptions(ref BIND_OPTS pbindopts) { throw new NotSupportedException(); }
            public void GetBindOptions(ref BIND_OPTS pbindopts) { throw new NotSupportedException(); }
            public void GetRunningObjectTable(out IRunningObjectTable pprot) { throw new NotSupportedException(); }
            public void RegisterObjectParam(string pszKey, object punk) { throw new NotSupportedException(); }
            public void GetObjectParam(string pszKey, out object ppunk) { throw new NotSupportedException(); }
            public void EnumObjectParam(out IEnumString ppenum) { throw new NotSupportedException(); }
            public int RevokeObjectParam(string pszKey) { throw new NotSupportedException(); }
        }
    }
}
