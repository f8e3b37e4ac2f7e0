/*
 * A login window that fills its fields from the shared settings. On Connect it parses the address,
 * hashes the password and asks the server for the user's rights with a GetRights call. Entry needs
 * a response with no "Failed" whose canEditUsers parses true. If the hash also matches one fixed
 * value, the user must first finish the changePassword dialog, or the application shuts down. On
 * success the handler sets settings.auth and app.authDone and closes the window. Exceptions
 * outside address parsing are logged and shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using DeviceId;
using Newtonsoft.Json;

namespace CLEAR.admin
{
    /// <summary>
    /// Логика взаимодействия для authWindow.xaml
    /// </summary>
    public partial class authWindow : Window
    {
        public authWindow()
        {            
            InitializeComponent();
            // The flag is cleared on every opening, so only a successful Connect sets it again.
            settings.auth = false;
            adressBox.Text = settings.ip + ":" + settings.port.ToString();
            loginBox.Text = settings.login;
            // A saved hash takes priority. When there is none, the plain password from this
            // session is used, but only if app.shapassword is false.
            if (settings.shaPassword != null && settings.savePassword == true)
            {
                passwordBox.Password = settings.shaPassword;
            }
            else
            {
                if (settings.localPassword != null && app.shapassword == false)
                    passwordBox.Password = settings.localPassword;
            }


        }

        private void savePassword_Checked(object sender, RoutedEventArgs e)
        {
            settings.savePassword = true;
        }

        private async void ConnectBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    // The address must be host:port, so "host:8080" gives ip "host" and port 8080.
                    // A missing colon throws IndexOutOfRangeException and a non-numeric port
                    // throws FormatException. Both are caught below without logging, and any parts
                    // after a second colon are ignored.
                    string[] adress = adressBox.Text.Split(':');
                    settings.ip = adress[0];
                    settings.port = Convert.ToInt32(adress[1]);
                }
                catch (Exception)
                {
                    MessageBox.Show("adress not correct!");
                    return;
                }

                settings.login = loginBox.Text;
                string localpassword = passwordBox.Password;
                settings.localPassword = localpassword;
                // The box may be prefilled with the saved hash. When save-password is on and the
                // text still equals that hash, the text is kept as it is. Otherwise the typed text
                // is hashed with sha1 and uppercased, so the saved hash is not hashed a second
                // time.
                settings.shaPassword = settings.savePassword && localpassword == settings.shaPassword ? localpassword : sha1.Hash(localpassword).ToUpper();

                string response = worker.Send("GetRights", "GetRights from admin console");
                Logs.Write("AU", response, "INFO", "");
                // A null response is treated as a failed connection.
                if (response == null)
                    MessageBox.Show("Cannot connect!");
                else
                {
                    // A reply that contains "Failed" is shown to the user word for word.
                    if (!response.Contains("Failed"))
                    {
                        var user = JsonConvert.DeserializeObject<userRights>(response);
                        // A null flag gives false. A string other than true or false throws
                        // FormatException, which reaches the outer catch.
                        if (Convert.ToBoolean(user.canEditUsers))
                        {

                            // A match with this fixed hash forces a password change before entry.
                            // The auth flag is set first because the dialog shuts the application
                            // down when auth is false.
                            if (settings.shaPassword == "2131B3BB7DF5EB2D7153205B1397774635970030")
                            {
                                settings.auth = true;
                                app.needChangePassword = true;
                                Hide();
                               
                                MessageBox.Show("Need change password!");

                                changePassword change = new changePassword();
                                change.ShowDialog();

                                // The dialog clears needChangePassword only after an update
                                // succeeds, so closing the dialog any other way ends the
                                // application.
                                if (app.needChangePassword)
                                {
                                    Application.Current.Shutdown();
                                }
                                else
                                {
                                    this.Close();
                                }
                                
                            }
                            else
                            {
                                settings.auth = true;
                                xml.SaveConfig();
                                app.authDone = true;
                                this.Close();
                            }


                                   
                        }
                        else
                        {
                            MessageBox.Show("Not have rights!");

                        }
                    }
                    else
                    {
                        MessageBox.Show(response);
                    }


                }
            }
            catch (Exception ex)
            {
                // The exception is logged with its stack trace and its message is also shown to
                // the user.
                Logs.Write("auth", ex.Message, "ERROR", ex.StackTrace);
                MessageBox.Show(ex.Message);
            }

        }

        private void passwordBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }
    }
}
