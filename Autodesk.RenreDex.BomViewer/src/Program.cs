/*
 * Command-line entry point that builds a bill-of-materials report and passes its result back to
 * the kernel. Main extends PATH, installs the add-in locator and reads positional arguments. It
 * then dispatches on the action in args[0] to AsAccess calls that create, design or export the
 * report. After a report is saved, the update object from AsAccess goes either over a named pipe
 * named after this process, or to the parent process's application found in the running object
 * table. Without a recognised action, Main falls back to previewing a template file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Autodesk.RenreDex.DotNetRoots;
using Autodesk.RenreDex.DotNetHelper;
using Autodesk.RenreDex.AstBomReport;

namespace Autodesk.RenreDex.BomViewer
{
  class Program
  {
    // constants definition
    
    // report format
    const int DRAW_TO_WMF = 1;
    
    /// <summary>
    /// Chosen in /p when a detail path is given, and compared again after CreateBomAs to choose the
    /// pipe over the running object table.
    /// </summary>
    const int CREATE_EXTERNAL_BOM = 2;

    const int EXPORT_TO_EXCEL = 3;
    const int EXPORT_TO_HTML = 4;
    const int EXPORT_TO_TXT = 6;

    // show the bom
    const int SHOW_THE_BOM = 1001;

    /// <summary>
    /// Runs Main on a single-threaded apartment, the threading model that Windows Forms requires.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      // These defaults apply when arguments are absent or unparsable: keys -1, location 0, parent
      // process id 0 and empty strings.
      int extractKey = -1;
      int templateKey = -1;
      int templateLocation = 0;
      string templateFullName = "";
      string templateFile = "";
      string modelFullPathName = "";
      bool previewToBomWindow = false;
      bool bAutomaticTest = false;
      bool bSilent = false;
      string detailFullPathName = "";
      string templateRunName = "";

      int parentProcessId = 0;

      // prepare environment
      PrepareEnvironment();

      // prepare the lookup table
      AstAddinsLocator11 astlocator = new AstAddinsLocator11();
      // Installed only after PrepareEnvironment has extended PATH; the second argument picks its
      // value by process bitness.
      astlocator.InstallLocator("SOFTWARE\\Autodesk\\RenreDex\\2015", Program.GetCompilerVersion);

      // Read before AsAccess is created, because both flags go to its constructor.
      parseLastArgument(args, ref bAutomaticTest, ref bSilent);

      // prepare the AstBomReport
      AstBomReport.AsAccess objAsAccess = new AstBomReport.AsAccess(bAutomaticTest, bSilent);

      // Argument layout: action, template folder, template file, template key, location, extract
      // key, detail path or "-", parent process id, and the template run name at index 9. With
      // fewer than three arguments no action runs, and the preview path below is taken.
      if (3 <= args.Length)
      {
        string sAction = args[0];
        templateFullName = args[1];
        templateFile = args[2];

        templateKey = findTemplateKey(args);
        templateLocation = findTemplateLocation(args);
        extractKey = findExtractKey(args);
        detailFullPathName = findDetailFullPathName(args);

        parentProcessId = findParentProcessId(args);
        templateRunName = findTemplateRunName(args);

        // define the global variable kernel dll path name
        modelFullPathName = templateFullName;
        // For example, folder C:\t and file bom.rdf give C:\t\bom.rdf. This combined path becomes
        // FullModelName of updates sent through the running object table, and is the base for the
        // relative document path.
        modelFullPathName = Path.Combine(modelFullPathName, templateFile);

        if (0 == String.Compare("/wmf", sAction, StringComparison.OrdinalIgnoreCase))
        {
          string sKernelPipeConnectionName = "";
          // The pipe name ends in this process's own id; process 4321, for example, gives
          // BOMUPDCREATIONPIPE_4321 under \\.\pipe\.
          sKernelPipeConnectionName = "\\\\.\\pipe\\BOMUPDCREATIONPIPE_" + Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture);

          IAstBomKernelIPCConnection astBomKernelConnection = new AstBomKernelPipeConnection(sKernelPipeConnectionName);
          // Connect's result is not kept; isConnected, checked after CreateBomAs, decides whether
          // the update is sent.
          astBomKernelConnection.Connect();

          int outputFormat = DRAW_TO_WMF;

          // create the report
          objAsAccess.CreateBomAs(extractKey,
                                  templateKey,
                                  (eReportLocation)templateLocation,
                                  templateFullName,
                                  templateFile,
                                  ref outputFormat,
                                  detailFullPathName,
                                  0,
                                  0);

          if (astBomKernelConnection.isConnected())
          {
            DSCROOTSCOMLib.UpdReqDerivedObject derivedObject = objAsAccess.UpdDerivedObject();
            astBomKernelConnection.Send(ref derivedObject);
            astBomKernelConnection.Disconnect();
          }

          // Every recognised action sets this flag, so Main ends by deleting the data source file
          // instead of previewing.
          previewToBomWindow = true;
        }
        else if (0 == String.Compare("/p", sAction, StringComparison.OrdinalIgnoreCase))
        {
          int outputFormat = SHOW_THE_BOM;

          IAstBomKernelIPCConnection astBomKernelConnection = null;
          // A detail path switches this action from showing the BOM to creating an external BOM
          // sent over the pipe.
          if (!string.IsNullOrEmpty(detailFullPathName))
          {
            outputFormat = CREATE_EXTERNAL_BOM;
            string bomKernelPipeConnectionName = "";
            bomKernelPipeConnectionName = "\\\\.\\pipe\\BOMUPDCREATIONPIPE_" + Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture);
            astBomKernelConnection = new AstBomKernelPipeConnection(bomKernelPipeConnectionName);
            astBomKernelConnection.Connect();
          }

          // create the report
          objAsAccess.CreateBomAs(extractKey,
                                  templateKey,
                                  (eReportLocation)templateLocation,
                                  templateFullName,
                                  templateFile,
                                  ref outputFormat,
                                  detailFullPathName,
                                  0,
                                  0);

          // An empty saved path means nothing was saved, and no update is sent by either route.
          string sSavedFilePath = objAsAccess.SavedFilePath;

          if (!string.IsNullOrEmpty(sSavedFilePath))
          {
            DSCROOTSCOMLib.UpdReqDerivedObject derivedObject = objAsAccess.UpdDerivedObject();

            // outputFormat was passed by ref, so this tests its value after CreateBomAs, not only
            // the value set above.
            if(CREATE_EXTERNAL_BOM == outputFormat && null != astBomKernelConnection)
            {
              if (astBomKernelConnection.isConnected())
              {
                astBomKernelConnection.Send(ref derivedObject);
                astBomKernelConnection.Disconnect();
              }
            }
            else
            {
              // Otherwise the update goes to the parent process's application, found by the id
              // from args[7]; when that id is missing, the name searched for ends in 0.
              astBomKernelConnection = new AstBomKernelROTConnection(parentProcessId);
              astBomKernelConnection.Connect();

              if (astBomKernelConnection.isConnected())
              {
                derivedObject.FullModelName = modelFullPathName;
                // Model, relative document path and run name are set before Send, which reads them
                // to call CreateUpdForExternalBom.
                derivedObject.RelativeDocName = getRelativePathForDerivedDoc(modelFullPathName, sSavedFilePath);
                derivedObject.TemplateRunName = templateRunName;
              
                  astBomKernelConnection.Send(ref derivedObject);
                  astBomKernelConnection.Disconnect();
              }
            }
          }
          previewToBomWindow = true;
        }
        else if (0 == String.Compare("/d", sAction, StringComparison.OrdinalIgnoreCase))
        {
          int preview = 0;
          // Repeats while DesignBomAs returns 1, and each saved pass sends its own update over a
          // fresh connection.
          do
          {
            int outputFormat = SHOW_THE_BOM;
            preview = objAsAccess.DesignBomAs(templateKey, (eReportLocation)templateLocation, extractKey, templateFullName, templateFile, ref outputFormat);
            string sSavedFilePath = objAsAccess.SavedFilePath;

            if (!string.IsNullOrEmpty(sSavedFilePath))
            {
              // The run name is taken from AsAccess on each pass, replacing the one read from
              // args[9].
              templateRunName = objAsAccess.TemplateRunName;
              DSCROOTSCOMLib.UpdReqDerivedObject derivedObject = objAsAccess.UpdDerivedObject();

                IAstBomKernelIPCConnection astBomKernelConnection = new AstBomKernelROTConnection(parentProcessId);
                astBomKernelConnection.Connect();

                if (astBomKernelConnection.isConnected())
                {
                  derivedObject.FullModelName = modelFullPathName;
                  derivedObject.RelativeDocName = getRelativePathForDerivedDoc(modelFullPathName, sSavedFilePath);
                  derivedObject.TemplateRunName = templateRunName;
                
                    astBomKernelConnection.Send(ref derivedObject);
                    astBomKernelConnection.Disconnect();
                }
            }
          }
          while (1 == preview);
          previewToBomWindow = true;
        }
        else if (0 == String.Compare("/excel", sAction, StringComparison.OrdinalIgnoreCase))
        {
          int outputFormat = EXPORT_TO_EXCEL;
          objAsAccess.CreateBomAs(extractKey, templateKey, (eReportLocation)templateLocation, templateFullName, templateFile, ref outputFormat, detailFullPathName, 0, 0);
          previewToBomWindow = true;
        }
        else if (0 == String.Compare("/html", sAction, StringComparison.OrdinalIgnoreCase))
        {
          int outputFormat = EXPORT_TO_HTML;
          // Unlike /excel, the HTML and text exports ignore the detail path and pass an empty
          // string.
          objAsAccess.CreateBomAs(extractKey, templateKey, (eReportLocation)templateLocation, templateFullName, templateFile, ref outputFormat, "", 0, 0);
          previewToBomWindow = true;
        }
        else if (0 == String.Compare("/txt", sAction, StringComparison.OrdinalIgnoreCase))
        {
          int outputFormat = EXPORT_TO_TXT;
          objAsAccess.CreateBomAs(extractKey, templateKey, (eReportLocation)templateLocation, templateFullName, templateFile, ref outputFormat, "", 0, 0);
          previewToBomWindow = true;
        }
      }
      
       if (previewToBomWindow)
       {
         objAsAccess.DeleteDataSourceFile();
       }
       else
       {
         // called with custom template
         if (1 == args.Length)
         {
           templateFullName = args[0];
        }
         objAsAccess.PreviewRdf(templateFullName);
       }
    }

    #region private methodes

    #region get arguments
    /// <summary>
    /// Returns an empty string when there are fewer than ten arguments.
    /// </summary>
    static private string findTemplateRunName(string[] args)
    {
      string sTemplateRunName = string.Empty;

      int iIndex = 9;

      if (args.Length > iIndex)
      {
        sTemplateRunName = args[iIndex];
      }

      return sTemplateRunName;
    }

    /// <summary>
    /// Returns 0 when args[7] is absent or is not an integer.
    /// </summary>
    static private int findParentProcessId(string[] args)
    {
      int processId = 0;

      int iIndex = 7;
      
      if(args.Length > iIndex)
      {
        bool bProcessIdOK = int.TryParse(args[iIndex], out processId);
        if(bProcessIdOK)
        {
          return processId;
        }
      }
      
      return 0;
    }

    static private string findDetailFullPathName(string[] args)
    {
      string detailFullPathName = string.Empty;

      // A "-" yields an empty string, as does a missing argument.
      if (args.Length > 6 && args[6] != "-")
      {
        detailFullPathName = args[6];
      }

      return detailFullPathName;
    }

    static private int findTemplateLocation(string[] args)
    {
      int templateLocation;

      // Out-of-range values such as 3 or -1 fall back to 0, as do missing or non-numeric ones.
      if (args.Length > 4 && int.TryParse(args[4], out templateLocation) && (templateLocation >= 0 && templateLocation <= 2))
        return templateLocation;
      return 0;
    }

    static private int findExtractKey(string[] args)
    {
      int extractKey;

      if (args.Length > 5 && int.TryParse(args[5], out extractKey))
        return extractKey;
      return -1;
    }

    static private int findTemplateKey(string[] args)
    {
      int templateKey;

      if (args.Length > 3 && int.TryParse(args[3], out templateKey))
        return templateKey;
      return -1;
    }

    /// <summary>
    /// Only the last argument is read, compared without regard to case, so at most one of the two
    /// flags is set.
    /// </summary>
    static void parseLastArgument(string[] args, ref bool bAutomaticTests, ref bool bSilent)
    {
      if (args.Length == 0)
        return;

      string lastArgument = args[args.Length - 1];

      if (string.Compare("/AutomaticTests", lastArgument, StringComparison.OrdinalIgnoreCase) == 0)
      {
        bAutomaticTests = true;
        return;
      }

      if (string.Compare("/Silent", lastArgument, StringComparison.OrdinalIgnoreCase) == 0)
      {
        bSilent = true;
      }
    }

    #endregion

    /// <summary>
    /// Trace: model C:\m\model.dwg has 14 characters and the extension .dwg, so fullBomName is its
    /// first 9 characters and indexStartOfSuffix is 11. Document C:\m\model\bom.xls contains that
    /// prefix and loses its first 11 characters, giving bom.xls. A document path that does not
    /// contain the prefix gives an empty string.
    /// </summary>
    static string getRelativePathForDerivedDoc(string fullModelName, string fullDocName)
    {
      string sBomExtension = System.IO.Path.GetExtension(fullModelName);
      int iBomExtensionLength = sBomExtension.Length;

      int indexStartOfSuffix = fullModelName.Length - iBomExtensionLength + 1;

      string fullBomName = fullModelName.Substring(0, fullModelName.Length - iBomExtensionLength - 1);

      bool foundPath = fullDocName.Contains(fullBomName);
      string relativePath = "";

      if (foundPath)
        relativePath = fullDocName.Remove(0, indexStartOfSuffix);

      return relativePath;
    }

    /// <summary>
    /// Appends each ';'-separated entry of RenreDexAddPath to this process's PATH unless it
    /// already appears as a substring, ignoring case. Only the process scope changes. It runs
    /// before the add-in locator is installed.
    /// </summary>
    static private void PrepareEnvironment()
    {
      IDictionary aEnv = Environment.GetEnvironmentVariables(EnvironmentVariableTarget.Process);
      string sAddPath = DotNetRoots.AstRegistry.RenreDexAddPath;

      // variable Path is normaly upper case
      string sPathVariableName = "Path";
      // The environment table is looked up by exact key, so "Path" is tried first and then "PATH";
      // if neither exists, PATH is left as it is.
      if (!aEnv.Contains(sPathVariableName))
      {
        sPathVariableName = sPathVariableName.ToUpper(CultureInfo.InvariantCulture);
      }

      if (aEnv.Contains(sPathVariableName))
      {
        string curPath = (string)aEnv[sPathVariableName];

        string[] saAstPaths = sAddPath.Split(new char[] { ';' });
        bool bChanged = false;
        foreach (string curAstPath in saAstPaths)
        {
          // A match anywhere in PATH, even inside a longer entry, counts as present. An empty
          // entry, such as one after a trailing ';', matches at index 0 and is never appended.
          int iRes = curPath.IndexOf(curAstPath, StringComparison.OrdinalIgnoreCase);
          if (-1 == iRes)
          {
            curPath += Path.PathSeparator + curAstPath;
            bChanged = true;
          }
        }

        if (bChanged)
        {
          Environment.SetEnvironmentVariable(sPathVariableName, curPath, EnvironmentVariableTarget.Process);
        }
      }
    }
    #endregion

    #region private properties
    /// <summary>
    /// Chosen by pointer size: 4 bytes means a 32-bit process and gives "9x86"; any other size
    /// gives "9x64".
    /// </summary>
    static string GetCompilerVersion
    {
      get
      {
        if (4 == IntPtr.Size)
        {
          return "9x86";
        }

        return "9x64";
      }
    }
    #endregion
  }
}
