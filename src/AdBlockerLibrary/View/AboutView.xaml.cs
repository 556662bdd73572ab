using System.Windows;


namespace AdBlockerLibrary.View
{
	/// <summary>
	/// Interaction logic for AboutView.xaml
	/// </summary>
	public partial class AboutView : Window 
    {
		public AboutView(ViewModel.AboutViewModel aboutViewModel)
		{
			// Set before InitializeComponent, so bindings resolve against the view model when they
			// are created.
			this.DataContext = aboutViewModel;
			this.InitializeComponent();
		}
    }
}
