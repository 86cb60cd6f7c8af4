using System.Globalization;
using System.Threading;
using Translator;
using Xunit;

namespace Translator.Tests
{
    public class ResourceMngrTests
    {
        [Fact]
        public void GetStringGivesEnglishTextAndQuestionMarksForUnknownKey()
        {
            Assert.Equal("Cancel", ResourceMngr.GetString("CancelStr"));
            // The stored "\n" escape comes back as a real line break.
            Assert.Equal("No NMx host name is set." + System.Environment.NewLine + "Set it in Settings > Connection.",
                         ResourceMngr.GetString("RecallErrorMsg2"));
            Assert.Equal("???", ResourceMngr.GetString("NO_SUCH_KEY_ANYWHERE"));
        }

        [Fact]
        public void SwitchLanguageNotifiesObserversAndChangesCurrentLanguage()
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            int calls = 0;
            NotifyHandler handler = () => calls++;
            ResourceMngr.NotifyObservers += handler;
            try
            {
                // Pick a language other than the current one, so the switch really changes
                // something and returns true.
                string other = CultureInfo.CurrentCulture.Name == "ja-JP" ? "en-US" : "ja-JP";
                Assert.True(ResourceMngr.SwitchLanguage(other));
                Assert.Equal(other, ResourceMngr.getCurrentLanguageStr());
                Assert.Equal(1, calls);
                // Switching to the language already in use returns false and raises no
                // notification.
                Assert.False(ResourceMngr.SwitchLanguage(other));
                Assert.Equal(1, calls);
            }
            finally
            {
                // NotifyObservers is static, so the handler must come off or later tests would
                // still call it.
                ResourceMngr.NotifyObservers -= handler;
                // Restore both cultures so later tests start from the original language.
                Thread.CurrentThread.CurrentCulture = saved;
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }
    }
}
