using System.Text;

namespace OBTEditor.Applications.Optical
{
    public abstract class OtdrApplicationCommand : ApplicationCommand
    {
        public OtdrApplicationCommand(OBT editor, Command parent) : base(editor, parent)
        {
            HasCfgEditor = true;
        }

        /// <summary>
        /// An OTDR step is valid only if the base checks pass and at most one module is selected.
        /// </summary>
        public override string validateCommand()
        {
            string errs = base.validateCommand();
            if (errs != "")
            {
                return errs;
            }

            int count = countSelectedResources();
            if (count > 1)
            {
                return validationError(Translator.ResourceMngr.GetString("OneModuleError"));
            }

            return "";
        }

        /// <summary>
        /// No application command may be nested inside this step, and it may hold at most one Save,
        /// Stop, Start and Recall command. Any other command type is allowed.
        /// </summary>
        public override bool canInsert(CommandType cmd)
        {
            if (cmd is ApplicationCommandType)
            {
                return false;
            }
            else if(cmd is SaveCommandType)
            {
                return !findCommandByType(typeof(SaveCommand));
            }
            else if(cmd is StopCommandType)
            {
                return !findCommandByType(typeof(StopCommand));
            }
            else if(cmd is StartCommandType)
            {
                return !findCommandByType(typeof(StartCommand));
            }
            else if(cmd is RecallCommandType)
            {
                return !findCommandByType(typeof(RecallCommand));
            }
            return true;
        }
    }
}
