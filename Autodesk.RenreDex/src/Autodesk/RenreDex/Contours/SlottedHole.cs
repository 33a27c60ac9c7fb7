/*
 * Extends the hole wrapper with slot length and direction, read and written through the shared
 * native pointer cast to the slotted-hole type. Its disposal adds no work of its own and defers to
 * Hole.
 */
namespace Autodesk.RenreDex.Contours
{
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class SlottedHole : Hole
    {
        /// <summary>
        /// The pointer must refer to a native slotted hole, since every property casts it to that
        /// type without checking.
        /// </summary>
        public unsafe SlottedHole(ASAPI.Hole* pNative) : base(pNative)
        {
        }

        private void DisposeManaged()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        public unsafe double SlotLength
        {
            get => 
                NativeMethods.SlottedHole_getSlotLength((ASAPI.SlottedHole*) this.m_pNative);
            set
            {
                NativeMethods.SlottedHole_setSlotLength((ASAPI.SlottedHole*) this.m_pNative, value);
            }
        }

        /// <summary>
        /// Converted to and from the native enum by numeric value, e.g. kYAxis reaches the native
        /// side as 2.
        /// </summary>
        public unsafe eDirection SlotDirection
        {
            get => 
                ((eDirection) NativeMethods.SlottedHole_getSlotDirection((ASAPI.SlottedHole*) this.m_pNative));
            set
            {
                NativeMethods.SlottedHole_setSlotDirection((ASAPI.SlottedHole*) this.m_pNative, (ASAPI.SlottedHole.eDirection) value);
            }
        }

        public enum eDirection
        {
            kArcAlong = 0,
            kXAxis = 1,
            kYAxis = 2
        }
    }
}
