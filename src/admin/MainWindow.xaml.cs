using System.Collections.Generic;
using System.Windows;
using Newtonsoft.Json;

namespace CLEAR.admin
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            xml.LoadConfig();
            new authWindow().ShowDialog();
            if (!app.authDone)
            {
                Close();
                return;
            }
            usersGrid.ItemsSource = JsonConvert.DeserializeObject<List<userData>>(worker.Send("GetUsers", "GetUsers from admin console"));
        }
    }
}
