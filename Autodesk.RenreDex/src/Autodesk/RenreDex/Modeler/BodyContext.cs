namespace Autodesk.RenreDex.Modeler
{
    /// <summary>
    /// Represents a semantic meaning of a body (for instance "Normal or "Hull").
    /// </summary>
    public class BodyContext
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BodyContext()
        {
        }
        /// <summary>
        /// Represents the kind of context of a body.
        /// </summary>
        public enum eBodyContext
        {
            /// <summary>
            /// Represents the default context.
            /// </summary>
            kNormal = 0,

            /// <summary>
            /// Represents the body without cuts.
            /// </summary>
            kDetailed = 1,

            /// <summary>
            /// Represents the body without notches, shortenings and triangulations.
            /// </summary>
            kHull = 2,

            /// <summary>
            /// Same as Hull but is generated using only one body per plate/beam. Used for performance reasons.
            /// </summary>
            kUnNotched = 3,

            /// <summary>
            /// Represends the body used for 2D Symbol purposes.
            /// </summary>
            kSymbol = 4,

            /// <summary>
            /// Represents a body used for collision check.
            /// </summary>
            kCollision = 5,

            /// <summary>
            /// Represents a body with only exact notches.
            /// </summary>
            kExactDetailing = 6,

            /// <summary>
            /// Represents a body with only exact notches used for overview.
            /// </summary>
            kOverviewDetailing = 7,

            /// <summary>
            /// Same as "OverviewDetailing" but using exact unions (Robust but Slow). This is used for 2D overview drawings purposes.
            /// </summary>
            kOverviewDetailingExact = 8,

            /// <summary>
            /// Same as "Normal" only used by Estimation.
            /// </summary>
            kGTENormal = 9,

            /// <summary>
            /// Represents the body used for NC output (in NC description).
            /// </summary>
            kNC = 10,

            /// <summary>
            /// Represents a tube connection pocket.
            /// </summary>
            kTubeEndDev = 11,

            /// <summary>
            /// Represents a body unnotched for bounding box purposes.
            /// </summary>
            kUnNotchedHullBox = 12


        };

 



    }
}
