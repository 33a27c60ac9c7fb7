/*
 * Streams the used objects, tokens and selection of a derived-object update to the kernel over a
 * named pipe. Send first checks the base connection. getUsedObjsAndTokens then copies the COM
 * update into parallel arrays indexed by used object. writeUsedObjsAndTokensToPipe writes those
 * arrays through the inherited m_pipe, in a fixed order that the reader must follow. Nothing is
 * written while the base reports no connection.
 */
using System;

namespace Autodesk.RenreDex.BomViewer
{
  class AstBomKernelPipeConnection : Autodesk.RenreDex.DotNetRoots.AstKernelPipeConnection, IAstBomKernelIPCConnection
  {

  public AstBomKernelPipeConnection(string pipeName) : base(pipeName)
  {
  }

  #region public methodes

  /// <summary>
  /// Does nothing when the base connection is down, and a failed write is not reported back to the
  /// caller.
  /// </summary>
  public void Send(ref DSCROOTSCOMLib.UpdReqDerivedObject updDerivedObject)
  {
    if (isConnected())
    {
      string[] usedObjects;
      string[][] tokens;
      int[] geometryTokensUsed;
      string[] selectionHandles;


      // The out arrays line up by index: slot i of usedObjects, tokens and geometryTokensUsed all
      // describe the same used object, while selectionHandles is sized on its own.
      getUsedObjsAndTokens(ref updDerivedObject, out usedObjects, out tokens, out geometryTokensUsed, out selectionHandles);

      writeUsedObjsAndTokensToPipe(ref usedObjects, ref tokens, ref geometryTokensUsed, ref selectionHandles);
    }
  }

  /// <summary>
  /// Public and static, so a COM update can be flattened without a pipe. A null used object leaves
  /// its slots at their defaults: a null id, a null token array and a geometry flag of 0.
  /// </summary>
  static public void getUsedObjsAndTokens(ref DSCROOTSCOMLib.UpdReqDerivedObject updDerivedObject,
                                      out string[] usedObjects,
                                      out string[][] tokens,
                                      out int[] geometryTokensUsed,
                                      out string[] selectionHandles)
  {
    DSCROOTSCOMLib.UpdReqUsedObj curUpdReqObject;
    string curToken;
    string curObjId;

    int iUsedObjectsNumber = updDerivedObject.UsedObjLength;

    usedObjects = new string[iUsedObjectsNumber];
    tokens = new string[iUsedObjectsNumber][];
    geometryTokensUsed = new Int32[iUsedObjectsNumber];

    for (int objIndex = 0; objIndex < iUsedObjectsNumber; objIndex++)
    {
      curUpdReqObject = updDerivedObject.get_UsedObj(objIndex);
      if (null != curUpdReqObject)
      {

        curObjId = curUpdReqObject.ObjectId;

        string[] curObjTokens;
        int iCurTokensNumber = 0;
        int tokenIndex = 0;

        iCurTokensNumber = curUpdReqObject.TokensLength;
        curObjTokens = new string[iCurTokensNumber];

        for (tokenIndex = 0; tokenIndex < iCurTokensNumber; tokenIndex++)
        {
          curToken = curUpdReqObject.get_token(tokenIndex);
          curObjTokens[tokenIndex] = curToken;
        }

        tokens[objIndex] = curObjTokens;
        usedObjects[objIndex] = curObjId;
        // HasGeometryTokens is kept as an int and written to the pipe as an int.
        geometryTokensUsed[objIndex] = curUpdReqObject.HasGeometryTokens;
      }
    }

    // The counter is reused for the selection count, and selection handles are copied as returned,
    // with no null check.
    iUsedObjectsNumber = updDerivedObject.SelectionLength;

    selectionHandles = new string[iUsedObjectsNumber];

    for (int objIndex = 0; objIndex < iUsedObjectsNumber; objIndex++)
    {
      curObjId = updDerivedObject.get_SelectionObj(objIndex);

      selectionHandles[objIndex] = curObjId;
    }
  }
  #endregion

  #region protected methodes
  /// <summary>
  /// Wire format: the object count, then for each object its id, token count, tokens and geometry
  /// flag, then the selection count and handles. For example, object A with 3 tokens and object B
  /// with none give 2, A, 3, t1, t2, t3, flag, B, 0, flag, then the selection block.
  /// </summary>
  protected void writeUsedObjsAndTokensToPipe(ref string[] usedObjects, ref string[][] tokens, ref int[] geometryTokensUsed, ref string[] selectionHandles)
  {
    // write used objs number
    int iUsedObjectNumber = usedObjects.Length;

    bool bWriteOK = m_pipe.Write(iUsedObjectNumber);

    if (bWriteOK)
    {
      for (int objIndex = 0; objIndex < iUsedObjectNumber; objIndex++)
      {
        string curObjId = usedObjects[objIndex];
        bWriteOK = m_pipe.Write(curObjId);

        int tokenIndex = 0;
        int iTokensNumber = 0;

        // A null token array, as left by a null used object, is written as a count of 0 followed
        // by no tokens.
        iTokensNumber = (null != tokens[objIndex]) ? tokens[objIndex].Length : 0;
        bWriteOK = m_pipe.Write(iTokensNumber);

        for (tokenIndex = 0; tokenIndex < iTokensNumber; tokenIndex++)
        {
          string curToken = tokens[objIndex][tokenIndex];
          bWriteOK = m_pipe.Write(curToken);
        }

        bWriteOK = m_pipe.Write(geometryTokensUsed[objIndex]);
      }

      // Each write in the loop replaces bWriteOK, so this check sees only the last write made;
      // with no used objects it sees the count write.
      if (bWriteOK)
      {
        iUsedObjectNumber = selectionHandles.Length;

        bWriteOK = m_pipe.Write(iUsedObjectNumber);

        if (bWriteOK)
        {
          for (int objIndex = 0; objIndex < iUsedObjectNumber; objIndex++)
          {
            string curObjId = selectionHandles[objIndex];

            bWriteOK = m_pipe.Write(curObjId);
          }
        }
      }
    }

    // Runs even when an early write failed, so whatever was buffered is still flushed.
    m_pipe.FlushBuffers();
  }
  #endregion
  }
}
