using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Input;
using Translator;

namespace OBT_GUI.DataContext
{
	/// <summary>
	/// One entry of the Language menu; executing it switches the program to its language.
	/// </summary>
	public class LanguageMenuItemViewModel
	{
		private readonly ICommand _command;

		public LanguageMenuItemViewModel()
		{
			_command = new AppModeCommandViewModel(Execute);
		}

		public string Header { get; set; }
		/// <summary>Culture name, e.g. "en-US".</summary>
		public string Tag { get; set; }
		public bool IsChecked { get; set; }
		public object DataContext { get; set; }
		public ICommand Command
		{
			get { return _command; }
		}

		private void Execute()
		{
			// Settings first: the language notice makes MainWindow read it for the editor language.
			Properties.Settings.Default.Language = Tag;
			Properties.Settings.Default.Save();
			ResourceMngr.SwitchLanguage(Tag);
			(DataContext as LanguageDataContext).Language = LanguageDataContext.fromSystemToEditorLanguage(Tag);
		}
	}

	/// <summary>
	/// Items of the Language menu. The program keeps the language as a culture name ("en-US",
	/// "ja-JP": Settings.Language, ResourceMngr); the scenario file and the OBT editor keep it as
	/// the two-letter language name ("en", "ja").
	/// </summary>
	internal class LanguageDataContext
	{
		private string m_Language;
		private static readonly string[] m_LanguageList = new string[] { "en-US", "ja-JP" };

		public LanguageDataContext()
		{
			LanguageMenuItems = new ObservableCollection<LanguageMenuItemViewModel>();
			Language = fromSystemToEditorLanguage(Properties.Settings.Default.Language);
		}

		public ObservableCollection<LanguageMenuItemViewModel> LanguageMenuItems { get; set; }

		/// <summary>The checked language, in the editor's form.</summary>
		public string Language
		{
			get { return m_Language; }
			set
			{
				m_Language = value;
				// Rebuilt, like the mode menu, because IsChecked does not notify.
				LanguageMenuItems.Clear();
				foreach (string language in m_LanguageList)
					LanguageMenuItems.Add(new LanguageMenuItemViewModel
					{
						Header = new CultureInfo(language).NativeName,
						Tag = language,
						IsChecked = fromSystemToEditorLanguage(language) == m_Language,
						DataContext = this
					});
			}
		}

		/// <summary>"en-US" gives "en"; an empty or unknown name gives "en".</summary>
		public static string fromSystemToEditorLanguage(string systemLanguage)
		{
			foreach (string language in m_LanguageList)
			{
				if (language == systemLanguage)
				{
					return new CultureInfo(language).TwoLetterISOLanguageName;
				}
			}
			return "en";
		}

		/// <summary>"ja" gives "ja-JP"; an empty or unknown name gives "en-US".</summary>
		public static string fromEditorToSystemLanguage(string editorLanguage)
		{
			foreach (string language in m_LanguageList)
			{
				if (new CultureInfo(language).TwoLetterISOLanguageName == editorLanguage)
				{
					return language;
				}
			}
			return m_LanguageList[0];
		}
	}
}
