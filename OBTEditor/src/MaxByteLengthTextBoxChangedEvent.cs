using System.Text;
using System.Windows.Controls;

namespace OBTEditor
{
    /// <summary>
    /// Keeps the text of the text boxes it is attached to within their MaxLength counted in UTF-8
    /// bytes (the instrument's limit), cutting characters off the end.
    /// </summary>
    public class MaxByteLengthTextBoxChangedEvent
    {
        public void AddTextChangedEventHandler(TextBox textBox)
        {
            textBox.TextChanged += textBox_TextChanged;
        }

        void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox.MaxLength <= 0) return;

            string text = textBox.Text;
            while (Encoding.UTF8.GetByteCount(text) > textBox.MaxLength)
            {
                text = text.Substring(0, text.Length - 1);
            }

            if (text != textBox.Text)
            {
                int caret = textBox.CaretIndex;
                textBox.Text = text;
                textBox.CaretIndex = System.Math.Min(caret, text.Length);
            }
        }
    }
}
