/*
 * A dialog that changes the logged-in user's password on the server. It checks the new password's
 * length, the old password and that both new entries match. It then fetches every user with
 * GetUsers, picks the one whose login equals settings.login, sets that user's sha1 to the new hash
 * and sends it with UpdateUser. If the update succeeds, it updates the shared settings, saves the
 * config and clears app.needChangePassword, which the login window checks once this dialog closes.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CLEAR.admin
{
    /// <summary>
    /// Логика взаимодействия для changePassword.xaml
    /// </summary>
    public partial class changePassword : Window
    {
        public changePassword()
        {
            InitializeComponent();
        }

        private void updatePassword_Click(object sender, RoutedEventArgs e)
        {
            if (!settings.auth)
                Application.Current.Shutdown();
            

            // A new password of fewer than 3 characters is rejected before any server call.
            if (newPassword1.Password.Length < 3)
            {
                MessageBox.Show("Too short password!");
                return;
            }


            // The old password is compared with the plain text from the last login, not with a
            // hash.
            if (!(oldPassword.Password == settings.localPassword))
            {
                MessageBox.Show("Old password not correct!");
                return;
            }

            if (newPassword1.Password != newPassword2.Password)
                MessageBox.Show("Passwords not match!");

            if (newPassword1.Password == newPassword2.Password)
            {
                string response = worker.Send("GetUsers", "GetUsers from admin console");
                if (response == null)
                {
                    MessageBox.Show("Cannot connect!");
                    return;
                }
                List<userData> users = JsonConvert.DeserializeObject<List<userData>>(response);
                userData currentuser = new userData();

                // If several users match, the last one is kept. With no match, the fresh userData
                // created above is used.
                foreach (userData user in users)
                {
                    if (user.login == settings.login)
                        currentuser = user;
                }
                // Only the hash goes to the server. The plain password is cleared from the record.
                currentuser.password = null;
                currentuser.sha1 = sha1.Hash(newPassword1.Password);
                string result = worker.Send("UpdateUser", JsonConvert.SerializeObject(currentuser));
                // A null result or any reply that contains "Failed" counts as a failure, and the
                // settings stay unchanged.
                if (result != null && !result.Contains("Failed"))
                {
                    settings.localPassword = newPassword1.Password;
                    settings.shaPassword = currentuser.sha1;
                    xml.SaveConfig();
                    MessageBox.Show("Password changed succesfully!");

                    // Clearing needChangePassword tells the login window to close itself rather
                    // than shut the application down.
                    app.authDone = true;
                    app.needChangePassword = false;

                    Close();
                }
                else
                {
                    MessageBox.Show(result ?? "Cannot connect!");
                }
            }
        }
    }
}
