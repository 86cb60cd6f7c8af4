/*
 * Turns a file name into a save command, passing it with the TRAC:STOR:SOR code to the inherited
 * command writer.
 */
using System;
using System.IO;

namespace ACMEditor
{
    public class SaveCommand : CommandACM
    {
        public SaveCommand(string filename)
        {
            FileName = filename;
        }

        public override void writeCommands(StreamWriter writer)
        {
            string filename = FileName;
            // The check ignores case: "trace" becomes "trace.sor", while "Trace.SOR" is kept as it
            // is.
            if (!filename.ToLower().EndsWith(".sor"))
                filename += ".sor";
            writeCommand(writer, 0, "TRAC:STOR:SOR", filename, 1, "", filename);
        }

        public string FileName { get; set; }
    }
}
