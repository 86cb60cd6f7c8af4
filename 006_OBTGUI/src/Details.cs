using System;

using System.Windows;
using System.Windows.Controls;
using Translator;
using OBTEditor;

namespace OBT_GUI
{
	internal class Details
	{
		public static Object getDetailPage(Command cmd)
		{
			if(cmd is RecallCommand)
			{
				// A recall under a utility application gets its own editor instead of the general
				// recall page.
				if(cmd.Parent is UtilityApplicationCommand)
				{
					return new Applications.Utility.VipEditControl(cmd);
				}
				return new Commands.Recall.RecallPage(cmd);
			}

			if(cmd is ActionCommand)
				return new Commands.Action.ActionPage(cmd);
			if(cmd is JudgeCommand)
				return new Commands.Judge.JudgePage(cmd);
			if(cmd is MessageCommand)
				return new Commands.Message.MessagePage(cmd);
			if(cmd is RequestCommand)
				return new Commands.Request.RequestPage(cmd);
			if(cmd is SaveCommand)
				return new Commands.Save.SavePage(cmd);
			if(cmd is StartCommand)
				return new StartPage(cmd);
			if(cmd is StopCommand)
				return new Commands.StopCommand.StopPage(cmd);

			// Checked after the specific command types, so those match first.
			if(cmd is OBTEditor.ApplicationCommand)
				return new Commands.Application.ApplicationPage(cmd);

			// Command types not listed here get no detail page.
			return null;
		}
	}
}
