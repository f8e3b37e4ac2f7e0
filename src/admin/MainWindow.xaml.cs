/*
 * When the window loads, it reads the saved config and shows the login dialog modally. If
 * app.authDone is still false after that, the window closes. Otherwise it asks the server for all
 * users and binds the deserialized list to the grid.
 */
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
            string users = worker.Send("GetUsers", "GetUsers from admin console");
            // Send returns null on any connection or protocol failure.
            if (users == null)
                MessageBox.Show("Cannot connect!");
            else
                usersGrid.ItemsSource = JsonConvert.DeserializeObject<List<userData>>(users);
        }
    }
}
