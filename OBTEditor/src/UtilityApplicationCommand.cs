using System.Windows;

namespace OBTEditor
{
    /// <summary>
    /// Utility application with a cfg editor. Its resources are not included in the resource text.
    /// </summary>
    public abstract class UtilityApplicationCommand : ApplicationCommand
    {
        public UtilityApplicationCommand(OBT editor, Command parent)
            : base(editor, parent)
        {
            HasCfgEditor  = true;
        }
        public override string validateCommand()
        {
            // Base errors are returned first; the Start check only runs once the base checks pass.
            string err = base.validateCommand();
            if (err != "")
                return err;

            bool start = false;
            foreach (Command c in Commands)
            {
                if (c is StartCommand)
                {
                    start = true;
                    break;
                }
            }
            // A utility application must contain a Start command to validate.
            if (!start)
                return validationError(Translator.ResourceMngr.GetString("VipErrMsg1"));

            return "";
        }
        public override bool canInsert(CommandType cmd)
        { 
            // cannot insert other application inside another
            if (cmd is ApplicationCommandType)
                return false;

            // Save, Stop, Start and Recall may each appear at most once in a utility application.
            if (cmd is SaveCommandType)
                return !findCommandByType(typeof(SaveCommand));

            if (cmd is StopCommandType)
                return !findCommandByType(typeof(StopCommand));

            if (cmd is StartCommandType)
                return !findCommandByType(typeof(StartCommand));

            if (cmd is RecallCommandType)
                return !findCommandByType(typeof(RecallCommand));

            return true;
        }
        protected override string resourcesToString()
        {
            // Returns an empty string so no resource list is written out for utility applications.
            return "";
        }
    }
}
