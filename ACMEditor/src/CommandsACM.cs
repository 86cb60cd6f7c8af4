/*
 * Builds a tab-separated instrument command script: each CommandACM subclass writes its own lines
 * to a StreamWriter through writeCommands. Setup lines go through writeSetupCommand, which calls
 * writeCommand with state 0, CRLF 0 and empty response and filename columns. CommentCommand writes
 * semicolon-prefixed lines, optionally framed by a tag line and an END tag line. RunCommand starts
 * a measurement and then writes state-1 query lines that carry a response value, while SetupOTDR
 * turns the settings of one OTDR object into a fixed sequence of setup commands.
 */
using OTDREditor;
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

namespace ACMEditor
{
  /// <summary>
  /// Commands for ACM and fileHeader
  /// </summary>
  public abstract class CommandACM
  {
    public abstract void writeCommands(StreamWriter writer);

    /// <summary>
    /// Single-parameter form; the value is written exactly as given, with no quoting.
    /// </summary>
    protected void writeSetupCommand(StreamWriter acm, string command, string param)
    {
      writeCommand(acm, 0, command, param, 0, "", "");
    }

    /// <summary>
    /// Joins parameters with commas; a parameter containing a comma, a semicolon or a double quote
    /// is sent as a quoted string (its quotes doubled), so it stays one field.
    /// </summary>
    protected void writeSetupCommand(StreamWriter acm, string command, List<string> paramList) 
    {
      string param = "";
      paramList.ToString();
      for(int i = 0; i < paramList.Count; i++) 
      {
        if(i != 0)
        {
          param += ",";
        }
        // Example: the list ["x", "a,b"] becomes x,"a,b". Each entry must be non-null, because
        // IndexOfAny is called on it directly.
        param += paramList[i].IndexOfAny(new[] { ',', ';', '"' }) < 0 ? paramList[i] : "\"" + paramList[i].Replace("\"", "\"\"") + "\"";
      }
      writeCommand(acm, 0, command, param, 0, "", "");
    }

    /// <summary>
    /// Each line is state, TAB, command (plus a space and param), TAB, CRLF, TAB, response, TAB,
    /// filename, TAB, then CR LF. For example, (1, "INIT?", "", 0, "0", "") writes
    /// "1\tINIT?\t0\t0\t\t" followed by CR LF.
    /// </summary>
    protected void writeCommand(StreamWriter acm, int state, string command, string param, int CRLF, string response, string filename)
    {
      acm.Write(state);
      acm.Write('\t');
      acm.Write(command);

      // An empty param leaves out the separating space, so the command column carries no trailing
      // blank.
      if (param != "")
      {
        acm.Write(" " + param);
      }

      acm.Write('\t');
      acm.Write(CRLF);
      acm.Write('\t');
      acm.Write(response);
      acm.Write('\t');
      acm.Write(filename);
      acm.Write('\t');
      acm.Write("");
      acm.Write("\r\n");
    }
  }

  public class CommentCommand : CommandACM
  {
    /// <summary>
    /// The comment is stored with an empty tag, so it is written as a single ";" line with no
    /// markers.
    /// </summary>
    public CommentCommand(string comment)
    {
      Tag = "";
      Comment = new List<string>() { comment };
    }

    public CommentCommand(string tag, List<string> comment)
    {
      Tag = tag;
      Comment = comment;
    }

    public override void writeCommands(StreamWriter acm)
    {
      // With tag "X" and comments ["a"], the output is ";X", ";a", ";END X", each on its own CR LF
      // line.
      if (Tag != "")
      {
        acm.Write(";" + Tag + "\r\n");
      }
      
      foreach (string item in Comment)
      {
        acm.Write(";");
        acm.Write(item);
        acm.Write("\r\n");
      }

      if (Tag != "")
      {
        acm.Write(";END " + Tag + "\r\n");
      }
    }

    public string Tag { get; set; }
    public List<string> Comment { get; set; }
  }

  public class InitCommand : CommandACM
  {
    public override void writeCommands(StreamWriter writer)
    {
      // The IEEE 488.2 common commands clear the status registers and set the event status enable
      // mask to 1.
      writeCommand(writer, 0, "*CLS", "", 0, "", "");
      writeCommand(writer, 0, "*ESE", "1", 0, "", "");
    }
  }

  public class RunCommand : CommandACM
  {
    public RunCommand(bool auto)
    {
      AutoMode = auto;
    }

    public override void writeCommands(StreamWriter writer)
    {
      // Auto mode sends INIT:AUT in place of a plain INIT.
      if (AutoMode)
      {
        writeCommand(writer, 0, "INIT:AUT", "", 0, "", "");
      }
      else
      {
        writeCommand(writer, 0, "INIT", "", 0, "", "");
      }
      // Both follow-up queries use state 1 and carry the response values "0" and "1" respectively.
      writeCommand(writer, 1, "INIT?", "", 0, "0", "");
      writeCommand(writer, 1, "SENS:TRAC:READY?", "", 0, "1", "");
    }

    public bool AutoMode { get; set; }
  }

  public class SetupOTDR : CommandACM
  {
    public SetupOTDR(OTDR otdr) 
    {
      OTDR = otdr;
    }

    public override void writeCommands(StreamWriter writer)
    {
      writeMeasurementSetup(writer);
    }

    private void writeMeasurementSetup(StreamWriter writer)
    {
      writeSetupCommand(writer, "INST:SEL", "TOP_MENU");
      writeSetupCommand(writer, "INST:STAT", "ON");
      // Any fiber mode other than SM is written as MM.
      writeSetupCommand(writer, "TOPM:UNIT:SEL", OTDR.FiberMode == FiberMode.SM ? "SM" : "MM");
      writeSetupCommand(writer, "INST:SEL", "OTDR_STD");
      writeSetupCommand(writer, "INST:STAT", "ON");
      writeSetupCommand(writer, "SENS:CONC", "0");
      writeSetupCommand(writer, "SENS:LIVC", "0");
      writeSetupCommand(writer, "SENS:HOFF", "0");
      writeSetupCommand(writer, "SENS:VOFF", "0");
      writeSetupCommand(writer, "SENS:ANAL:AUTO", "0");

      // Ten header fields in fixed order; the last is always empty. Any flag other than BC or RC
      // is written as "OT", and any direction other than AB as "1".
      List<string> strings = new List<string>() {
        OTDR.OtdrHeaderFlag == DataFlag.BC ? "BC" : 
          (OTDR.OtdrHeaderFlag == DataFlag.RC ? "RC" : "OT"),
        OTDR.OtdrHeaderCableId,
        OTDR.OtdrHeaderFiberId,
        OTDR.OtdrHeaderCableCode,
        OTDR.OtdrHeaderLocationA,
        OTDR.OtdrHeaderLocationB,
        OTDR.OtdrHeaderDirection == Direction.AB ? "0" : "1",
        OTDR.OtdrHeaderOperator,
        OTDR.OtdrHeaderComment,
        "",
      };
      // The list overload joins the ten fields with commas and quotes any field that contains a
      // comma, semicolon or quote.
      writeSetupCommand(writer, "TRAC:HEAD", strings);
      writeSetupCommand(writer, "SOUR:WAV", OTDR.Wavelength.ToString());
      // Range is divided by 1000 before writing. For example, 2500 is written as "2.5" and 5000 as
      // "5".
      writeSetupCommand(writer, "SOUR:RAN", (OTDR.Range / 1000.0).ToString(CultureInfo.InvariantCulture));
      // A Reso value other than Low, Medium or High produces no SOUR:RES line at all.
      switch (OTDR.Reso)
      {
        case Reso.Low:
          writeSetupCommand(writer, "SOUR:RES", "0");
          break;
        case Reso.Medium:
          writeSetupCommand(writer, "SOUR:RES", "1");
          break;
        case Reso.High:
          writeSetupCommand(writer, "SOUR:RES", "2");
          break;
      }
      writeSetupCommand(writer, "SOUR:PULS", OTDR.PulseWidth.ToString());
      // Enhancement is "1" only when dead-zone setting is on and the dead zone is ER.
      if(OTDR.IsDeadZoneSetting)
      {
        writeSetupCommand(writer, "SOUR:PULS:ENH", OTDR.DeadZone == DeadZone.ER ? "1" : "0");
      }
      else
      {
        writeSetupCommand(writer, "SOUR:PULS:ENH", "0");
      }
      writeSetupCommand(writer, "SOUR:AVER:TIM", OTDR.AvgTime.ToString());
      // Values are formatted with the invariant culture, so the decimal separator is always a period.
      writeSetupCommand(writer, "SENS:FIB:IOR", Convert.ToString(OTDR.IOR, CultureInfo.InvariantCulture));
      writeSetupCommand(writer, "SENS:FIB:BSC", Convert.ToString(OTDR.BSC, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The settings are read each time writeCommands runs, so changes made to the object after
    /// construction appear in the output.
    /// </summary>
    public OTDR OTDR { get; set; }
  }
}
