namespace OBTEditor
{
    /// <summary>
    /// The root of the command tree: it holds the scenario's applications and accepts nothing
    /// else.
    /// </summary>
    public class RootCommand : Command
    {
        public RootCommand(OBT editor)
            : base(editor, null)
        {
            m_CommandTag = "Scenario";
            m_CommandName = "";
        }

        public override bool canInsert(CommandType cmd)
        {
            return cmd is ApplicationCommandType;
        }
    }
}
