using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
 using System.Xml.Serialization;
using System.Xml.Schema;
using Translator;
using OBTEditor;
using GongSolutions.Wpf.DragDrop;

namespace OBT_GUI.DataContext
{
	internal class AppMode
	{
		public AppMode(string display, string system)
		{
			Display = display;
			System = system;
		}
		public string Display;
		public string System;

		public static string ModeMT9083 = "MT9083_MODE";
		public static string ModeMT1X00 = "MT1X00_MODE";
	}

	public class AppModeMenuItemViewModel
	{
		private readonly ICommand _command;

		public AppModeMenuItemViewModel()
		{
			_command = new AppModeCommandViewModel(Execute);
		}

		public string Header { get; set; }
		public string Tag { get; set; }
		public bool IsChecked { get; set; }
		public object DataContext { get; set; }
		public System.Collections.ObjectModel.ObservableCollection<AppModeMenuItemViewModel> AppModeMenuItems { get; set; }
		public ICommand Command
		{
			get { return _command; }
		}

		private void Execute()
		{
			// Assumes the main window is a MainWindow; the cast throws otherwise.
			MainWindow window = (MainWindow)Application.Current.MainWindow;
			// The setting is saved and the menu rebuilt only when the switch succeeds, so a
			// refused switch leaves the checked item unchanged.
			if (window.SwitchAppMode(Tag))
			{
				Properties.Settings.Default.AppMode = Tag;
				Properties.Settings.Default.Save();

				// DataContext must be an AppModeDataContext; any other value makes ctx null and
				// the next line throws.
				var ctx = DataContext as AppModeDataContext;
				// Setting AppMode rebuilds the whole item list, replacing this item along with its
				// siblings.
				ctx.AppMode = Tag;
			}
		}
	}

	/// <summary>
	/// Always executable, so the CanExecuteChanged accessors do nothing and subscribers are never
	/// notified.
	/// </summary>
	public class AppModeCommandViewModel : ICommand
	{
		private readonly System.Action _action;

		public AppModeCommandViewModel(System.Action action)
		{
			_action = action;
		}

		public void Execute(object o)
		{
			_action();
		}

		public bool CanExecute(object o)
		{
			return true;
		}

		public event EventHandler CanExecuteChanged
		{
			add { }
			remove { }
		}
	}

	internal class AppModeDataContext
	{
		private string m_AppMode;
		/// <summary>
		/// Each entry pairs a resource key for the menu header with the mode tag stored in
		/// settings.
		/// </summary>
		private readonly AppMode[] m_AppModeList = new AppMode[] { 
			new AppMode ("MT1X00Str", "MT1X00_MODE"),
			new AppMode ("MT9083Str", "MT9083_MODE")
		};

		public AppModeDataContext()
		{

			InitAppMode();
		}

		public System.Collections.ObjectModel.ObservableCollection<AppModeMenuItemViewModel> AppModeMenuItems { get; set; }
		private void InitAppMode()
		{
			AppModeMenuItems = new System.Collections.ObjectModel.ObservableCollection<AppModeMenuItemViewModel>();
			// Must follow creating the collection, because the AppMode setter clears and refills
			// it.
			AppMode = Properties.Settings.Default.AppMode;
		}

		public string AppMode
		{
			get { return m_AppMode; }

			set
			{
				m_AppMode = value;
				// Items are rebuilt rather than updated because IsChecked is a plain property that
				// does not notify bindings.
				AppModeMenuItems.Clear();
				foreach (var appMode in m_AppModeList)
					AppModeMenuItems.Add(new AppModeMenuItemViewModel
					{
						Header = ResourceMngr.GetString(appMode.Display),
						Tag = appMode.System,
						IsChecked = appMode.System == m_AppMode,
						DataContext = this
					});
			}
		}
	}
}
