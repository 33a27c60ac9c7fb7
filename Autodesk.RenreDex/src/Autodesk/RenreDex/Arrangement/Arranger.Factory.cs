namespace Autodesk.RenreDex.Arrangement
{
    public partial class Arranger
    {
        /// <summary>
        /// Wraps a native arranger in the managed class of its type; the wrapper owns (and destroys) the native arranger.
        /// </summary>
        public static unsafe Arranger GetArranger(ASAPI.Arranger* pNative)
        {
            if (pNative == null)
            {
                return null;
            }
            switch ((eArrangerType)NativeApi.Arranger_GetType(pNative))
            {
                case eArrangerType.kCircle:
                    return new CircleArranger(pNative);
                case eArrangerType.kRectangular:
                    return new RectangularArranger(pNative);
                case eArrangerType.kBounded:
                    return new BoundedRectArranger(pNative);
                default:
                    return new Arranger(pNative);
            }
        }
    }
}
