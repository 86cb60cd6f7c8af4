/*
 * Writes a message command as one CRLF-terminated, tab-separated line: a leading 0, then the text
 * after "$MESSAGE=".
 */
using System.IO;

namespace ACMEditor
{
    public class MessageCommand : CommandACM
    {
        public MessageCommand(string message)
        {
            Message = message;
        }

        public override void writeCommands(StreamWriter acm)
        {
            acm.Write(0);
            acm.Write('\t');
            acm.Write("$MESSAGE="+Message);
            // These four tabs leave four empty fields after the message.
            acm.Write('\t');
            acm.Write('\t');
            acm.Write('\t');
            acm.Write('\t');
            acm.Write("\r\n");
        }

        public string Message { get; set; }
    }
}
