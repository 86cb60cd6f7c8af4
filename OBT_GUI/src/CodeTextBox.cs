using System.Windows.Controls;
using System.Windows.Input;

namespace OBT_GUI
{
    public class CodeTextBox : TextBox
    {
        public CodeTextBox()
        {
            // Tab inserts this many spaces instead of moving focus.
            TabSize = 4;
        }

        public int TabSize { get; set; }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {

            if (e.Key == Key.Tab)
            {
                string tab = new string(' ', TabSize);
                int caretIndex = this.CaretIndex;

                // Inserts at the caret without replacing any selected text, then puts the caret
                // after the spaces, e.g. caret 10 with TabSize 4 becomes 14.
                this.Text = this.Text.Insert(caretIndex, tab);
                this.CaretIndex = caretIndex + TabSize;

                // Marking the key handled stops WPF from moving focus to the next control.
                e.Handled = true;
            }
        }
    }
}
