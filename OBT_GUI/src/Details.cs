using System;
using OBTEditor;
using OBT_GUI.Commands.Recall;
using OBT_GUI.Commands.Action;
using OBT_GUI.Commands.Judge;
using OBT_GUI.Commands.Request;
using OBT_GUI.Commands.Message;
using OBT_GUI.Commands.Save;
using OBT_GUI.Commands.StopCommand;
using OBT_GUI.Commands.Application;
using OBT_GUI.Applications.Utility;

namespace OBT_GUI
{
    /// <summary>
    /// allow for a method to retrieve the detail page per command
    /// </summary>
    class Details
    {
        /// <summary>
        /// Maps a command to its detail page by runtime type and returns null for any type not
        /// listed.
        /// </summary>
        public static System.Object getDetailPage(Command cmd)
        {

            System.Object page = null;

            
            // Recall commands under a UtilityApplicationCommand get a different editor than
            // ordinary recalls, so the parent type decides the page.
            if (cmd is RecallCommand)
            {
                ApplicationCommand potentialUtilityParent = cmd.Parent as ApplicationCommand;
                if (potentialUtilityParent is UtilityApplicationCommand)
                {
                    page = new VipEditControl(cmd);  
                }
                else
                {
                    page = new RecallPage((RecallCommand)cmd);
                }                          
            }
            else if (cmd is ActionCommand)
            {
                page = new ActionPage((ActionCommand)cmd);
            }
            else if (cmd is JudgeCommand)
            {
                page = new JudgePage((JudgeCommand)cmd);
            }
            else if (cmd is MessageCommand)
            {
                page = new MessagePage((MessageCommand)cmd);
            }
            else if (cmd is RequestCommand)
            {
                page = new RequestPage((RequestCommand)cmd);
            }
            else if (cmd is SaveCommand)
            {
                page = new SavePage((SaveCommand)cmd);
            }
            else if (cmd is StartCommand)
            {
                page = new StartPage((StartCommand)cmd);
            }
            else if (cmd is StopCommand)
            {
                page = new StopPage((StopCommand)cmd);
            }
            else if (cmd is ApplicationCommand)
            {
                page = new ApplicationPage((ApplicationCommand) cmd);
            }
            return page;
        }

    }
}
