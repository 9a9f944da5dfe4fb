/*
 * Edit window for one user: the constructor prefills its text boxes from the given user, and
 * saving copies the field values back onto that user object. It then PUTs the user to
 * api/User/{id} through the shared MainWindow client. JSON and HTTP errors are shown in a message
 * box, and the window closes either way.
 */
using lanLib.Models;
using System;
using System.Net.Http;
using System.Windows;
using Newtonsoft.Json;

namespace LanWPF.Views
{
    public partial class EditUserWindow : Window
    {
        private User newUser;

        public EditUserWindow(User user)
        {
            InitializeComponent();
            newUser = user;
            userName.Text = user.UserName;
            firstName.Text = user.Name;
            lastname.Text = user.LastName;
            skype.Text = user.Skype;
            email.Text = user.Email;
            tel.Text = user.PhoneNr;
        }

        private async void EditUser(object sender, RoutedEventArgs e)
        {
            try
            {
                if (userName.Text != null) newUser.UserName = userName.Text;
                if (lastname.Text != null) newUser.LastName = lastname.Text;
                if (firstName.Text != null) newUser.Name = firstName.Text;
                // A password shorter than 3 characters leaves the stored one unchanged: typing
                // "ab" keeps the old Password, and an empty confirm box then copies it.
                if (password.Text.Length >= 3) newUser.Password = password.Text;
                newUser.ConfirmPassword = conPassword.Text.Length >= 3 ? conPassword.Text : newUser.Password; // At least 3 charecter or match pass
                if (skype.Text != null) newUser.Skype = skype.Text;
                if (email.Text != null) newUser.Email = email.Text;
                if (tel.Text != null) newUser.PhoneNr = tel.Text;

                HttpResponseMessage response = await MainWindow.client.PutAsJsonAsync($"api/User/{newUser.UserId}", newUser);
                // A non-success status throws HttpRequestException, which the handler below turns
                // into a message box.
                response.EnsureSuccessStatusCode();

            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Reached after success or after either caught error; any other exception type escapes
            // this async void handler before closing.
            Close();
        }
    }
}
