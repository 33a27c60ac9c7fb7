/*
 * Wraps a native hole object held by raw pointer and forwards its type, diameter, copy, comparison
 * and assignment to NativeMethods. The wrapper owns that pointer. Dispose(true) deletes the native
 * hole and sets the field to null. Dispose(false) deletes nothing.
 */
namespace Autodesk.RenreDex.Contours
{
    using System;
    using System.Runtime.InteropServices;

    public partial class Hole : IDisposable
    {
        /// <summary>
        /// Native hole this wrapper owns; null once DeleteNative has run.
        /// </summary>
        protected unsafe ASAPI.Hole* m_pNative;

        protected unsafe Hole(ASAPI.Hole* pNative)
        {
            this.m_pNative = pNative;
        }

        /// <summary>
        /// The field is cleared even when it was already null, so a second call never deletes the
        /// same native object twice.
        /// </summary>
        private unsafe void DeleteNative()
        {
            ASAPI.Hole* pHole = this.m_pNative;
            if (pHole != null)
            {
                NativeMethods.Hole_Delete(pHole);
            }
            this.m_pNative = null;
        }

        /// <summary>
        /// Only the managed path (disposing true) frees the native hole; the false path leaves it
        /// untouched.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DeleteNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The native type code is cast by numeric value, e.g. 5 becomes kThreadHole.
        /// </summary>
        public unsafe eHoleType Type =>
            ((eHoleType) NativeMethods.Hole_getType(this.m_pNative));

        public unsafe double Diameter
        {
            get => 
                NativeMethods.Hole_getDiameter(this.m_pNative);
            set
            {
                NativeMethods.Hole_setDiameter(this.m_pNative, value);
            }
        }

        /// <summary>
        /// The native copy is a separate object, and its pointer is passed to GetHole to get the
        /// managed result.
        /// </summary>
        public unsafe Hole GetCopy()
        {
            ASAPI.Hole* pCopy = NativeMethods.Hole_GetCopy(this.m_pNative);
            return GetHole(pCopy);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSameWith(Hole other) => 
            NativeMethods.Hole_Equal(this.m_pNative, other.m_pNative);

        public unsafe void SetFrom(Hole other)
        {
            NativeMethods.Hole_Assign(this.m_pNative, other.m_pNative);
        }

        public unsafe ASAPI.Hole* Native =>
            this.m_pNative;

        public enum eHoleType
        {
            kBlindHole = 4,
            kCounterSunk = 3,
            kHole = 1,
            kPunchMark = 7,
            kSlottedHole = 2,
            kSunkBolt = 6,
            kThreadHole = 5
        }
    }
}
