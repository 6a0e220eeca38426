/*
 * Builds the list of 87K module identifiers and declares two load helpers that return true without
 * reading or changing their arguments. Load87KList works on the class's static supportID list, so
 * each call refills and hands back that one shared instance.
 */
namespace LANNOTRA
{
  using System.Collections.Generic;

  public static partial class OffLineIO
  {

    /// <summary>
    /// Returns true for any input, and leaves io and the three lists unchanged.
    /// </summary>
    private static bool LoadModuleOutputService(CIO io, List<string> cmdTitle, List<string> outputCmdList, List<string> outputRange)
    {
      return true;
    }

    /// <summary>
    /// Likewise returns true without touching io, cmdTitle or inputCmdList.
    /// </summary>
    private static bool LoadModuleInputService(CIO io, List<string> cmdTitle, List<string> inputCmdList)
    {
      return true;
    }

    public static List<string> Load87KList()
    {
      // Clearing first keeps repeated calls from piling up duplicate entries, but a caller still
      // holding an earlier result sees it emptied and refilled.
      supportID.Clear();
      // "Empty" sits at index 0, so the module identifiers start at index 1.
      supportID.Add("Empty");
      supportID.Add("87002");
      supportID.Add("87005");
      supportID.Add("87013");
      supportID.Add("87015");
      supportID.Add("87015P");
      supportID.Add("87016");
      supportID.Add("87017");
      supportID.Add("87017R");
      supportID.Add("87017RC");
      supportID.Add("87017ML");
      supportID.Add("87017A5");
      supportID.Add("87017E5");
      supportID.Add("87017D");
      supportID.Add("87017Z");
      supportID.Add("87018");
      supportID.Add("87018P");
      supportID.Add("87018R");
      supportID.Add("87018Z");
      supportID.Add("87019P");
      supportID.Add("87019R");
      supportID.Add("87019Z");
      supportID.Add("87024");
      supportID.Add("87024D");
      supportID.Add("87024C");
      supportID.Add("87024U");
      supportID.Add("87026P");
      supportID.Add("87028C");
      supportID.Add("87028U");
      supportID.Add("87037");
      supportID.Add("87040");
      supportID.Add("87041");
      supportID.Add("87042");
      supportID.Add("87046");
      supportID.Add("87046W");
      supportID.Add("87051");
      supportID.Add("87052");
      supportID.Add("87053");
      supportID.Add("87053ML");
      supportID.Add("87053A5");
      supportID.Add("87053E5");
      supportID.Add("87054");
      supportID.Add("87055");
      supportID.Add("87057");
      supportID.Add("87057P");
      supportID.Add("87058");
      supportID.Add("87059");
      supportID.Add("87061");
      supportID.Add("87063");
      supportID.Add("87064");
      supportID.Add("87065");
      supportID.Add("87066");
      supportID.Add("87068");
      supportID.Add("87069");
      supportID.Add("87082");
      supportID.Add("87084");
      supportID.Add("87088");
      supportID.Add("87089");
      supportID.Add("87211");
      supportID.Add("87H17");
      // Hands back the field itself, so edits by the caller change supportID for later readers.
      return supportID;
    }
  }
}
