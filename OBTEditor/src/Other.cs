using System.Collections.ObjectModel;

namespace OBTEditor
{
    /// <summary>
    /// Helpers shared by applications in the Other group.
    /// </summary>
    class Other
    {
    public static ObservableCollection<Judgement> commonOtherJudgements(OBT e)
    {
      return new ObservableCollection<Judgement>() {
        new SimpleScpiJudge(e, "SUMMARY", "Summary", "MEAS:RES:SUMM?", "Pass"),
        };
    }

    public static bool isModuleTypesForOtherApplications(Module module)
    {
      // Accepts every module without checking it.
      return true;
    }
    }
}
