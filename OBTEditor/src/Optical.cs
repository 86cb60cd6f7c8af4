using System;
using System.Collections.ObjectModel;

namespace OBTEditor
{
  /// <summary>
  /// Shared helpers for the optical applications.
  /// </summary>
  class Optical
  {
    public static ObservableCollection<Judgement> commonOpticalJudgements(OBT e)
    {
      // The summary query must return "Pass" for the judgement to pass.
      return new ObservableCollection<Judgement>() {
        new SimpleScpiJudge(e, "SUMMARY", "Summary", "MEAS:RES:SUMM?", "Pass"),
        };
    }

    public static bool isOTDRModule(Module module)
    {
      // The match is case-insensitive, so "otdr" also counts; a null ModuleGroup would throw.
      return module.ModuleGroup.Equals("OTDR", StringComparison.OrdinalIgnoreCase);
    }

    public static ObservableCollection<Action> commonOtdrActions(OBT e)
    {
      return new ObservableCollection<Action>() {
        };
    }
  }
}
