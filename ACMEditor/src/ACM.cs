using System;
using System.Text;
using System.IO;

using Translator;

using System.Collections.Generic;

namespace ACMEditor
{
  /// <summary>
  /// Holds commands in insertion order; export writes them in that order.
  /// </summary>
  public class ACM
  {
    private List<CommandACM> m_Commands;

    public ACM()
    {
      m_Commands = new List<CommandACM>();
    }

    public void AddCommand(CommandACM command)
    {
      m_Commands.Add(command);
    }

    public void ClearCommands()
    {
      m_Commands.Clear();
    }

    public int ExportACM(Stream stream)
    {
      // Must match the encoding chosen in ImportComments, or non-ASCII comments will not read
      // back.
      Encoding enc;
      if (ResourceMngr.getCurrentLanguageStr() == "ja-JP") {
        enc = Encoding.GetEncoding("Shift_JIS");
      }
      else {
        enc = Encoding.UTF8;
      }
      StreamWriter acm = new StreamWriter(stream, enc);

      foreach (CommandACM command in m_Commands)
      {
        command.writeCommands(acm);
      }

      // Closing the writer flushes buffered text and also closes the caller's stream.
      acm.Close();

      return 0;
    }

    public int ExportACM(String filename)
    {
      FileStream file = new FileStream(filename, FileMode.Create, FileAccess.Write);
      int result = ExportACM(file);
      file.Close();
      return result;
    }

    /*
    ;Key
    ;comment 1
    ;comment 2
    ;comment 3
    ;END Key
    */
    // comment: returned list
    public List<string> ImportComments(Stream stream, String key)
    {
      Encoding enc;
      if (ResourceMngr.getCurrentLanguageStr() == "ja-JP") {
        enc = Encoding.GetEncoding("Shift_JIS");
      }
      else {
        enc = Encoding.UTF8;
      }

      List<string> comment = new List<string>();

      StreamReader acm = new StreamReader(stream, enc);
      String line;

      // A key matched anywhere opens a block; lines after its END marker continue the outer scan,
      // so repeated blocks with the same key are appended to one list.
      while((line = acm.ReadLine()) != null)
      {
        if(isCommentLine(ref line))
        {
          if(line == key)
          {
            while((line = acm.ReadLine()) != null)
            {
              // Any non-comment line inside an open block returns null; a block left open at end
              // of stream returns the lines read so far.
              if(isCommentLine(ref line))
              {
                if(line == "END " + key)
                {
                  break;
                }
                else
                {
                  comment.Add(line);
                }
              }
              else
              {
                acm.Close();
                return null;
              }
            }
          }
        }
      }

      acm.Close();
      return comment;
    }

    public List<string> ImportComments(String filename, String key)
    {
      FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
      List<string> result = ImportComments(file, key);
      file.Close();
      return result;
    }

    /// <summary>
    /// Strips leading whitespace, the semicolon and whitespace after it, so "  ;  Key" compares
    /// equal to "Key"; trailing whitespace is kept.
    /// </summary>
    private bool isCommentLine(ref string line)
    {
      line = line.TrimStart();
      if (line.StartsWith(";"))
      {
        line = line.Remove(0, 1);
        line = line.TrimStart();
        return true;
      }
      else
      {
        return false;
      }
    }
  }
}
