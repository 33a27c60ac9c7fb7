namespace Autodesk.RenreDex.Contours
{
    public partial class Hole
    {
        /// <summary>
        /// Wraps a native hole in the managed class of its type; the wrapper owns (and deletes) the native hole.
        /// </summary>
        public static unsafe Hole GetHole(ASAPI.Hole* pNative)
        {
            if (pNative == null)
            {
                return null;
            }
            switch ((eHoleType)NativeMethods.Hole_getType(pNative))
            {
                case eHoleType.kSlottedHole:
                    return new SlottedHole(pNative);
                case eHoleType.kCounterSunk:
                case eHoleType.kThreadHole:
                case eHoleType.kSunkBolt:
                case eHoleType.kBlindHole:
                    return new ExtendedHole(pNative);
                default:
                    return new Hole(pNative);
            }
        }
    }
}
