/*
 * Binds the main window and its hosted context menu to one MainViewModel, which supplies their
 * commands and open state.
 */
using System.Windows;

using AdBlockerLibrary.ViewModel;


namespace AdBlockerLibrary.View
{
	/// <summary>
	/// Interaction logic for MainView.xaml
	/// </summary>
	public sealed partial class MainView : Window 
    {
		public MainView(MainViewModel mainViewModel)
		{
			DataContext = mainViewModel;
			InitializeComponent();
			HostedMenu.DataContext = mainViewModel;
		}
	}
}
