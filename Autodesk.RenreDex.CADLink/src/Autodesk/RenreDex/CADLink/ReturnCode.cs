/*
 * Maps each code to a fixed integer. Members without an initializer take the previous value plus
 * one, so kRTREAL is 5001 and kRTLONG is 5010.
 */
namespace Autodesk.RenreDex.CADLink
{
  public enum ReturnCode
  {
    kRTNONE = 5000,
    kRTREAL,
    kRTPOINT,
    kRTSHORT,
    kRTANG,
    kRTSTR,
    kRTENAME,
    kRTPICKS,
    kRTORINT,
    kRT3DPOINT,
    kRTLONG,
    kRTVOID = 5014,
    kRTLB = 5016,
    kRTLE,
    kRTDOTE,
    kRTNIL,
    kRTDXF0,
    kRTT,
    kRTRESBUF = 5023,
    kRTMODELESS = 5027,
    kRTLONG_PTR = 5030,
    /// <summary>
    /// kRTINT64 follows kRTLONG_PTR, so its value is 5031.
    /// </summary>
    kRTINT64,
    kRTNORM = 5100,
    kRTERROR = -5001,
    kRTCAN = -5002,
    kRTREJ = -5003,
    kRTFAIL = -5004,
    kRTKWORD = -5005,
    kRTINPUTTRUNCATED = -5008
  }
}
