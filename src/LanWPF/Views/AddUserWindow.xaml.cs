/*
 * Copies the form's text boxes into a new User, posts it as JSON to api/User through the
 * HttpClient held in MainWindow.client, and then closes the window.
 */
using lanLib.Models;
using System.Net.Http;
using System.Windows;
using Newtonsoft.Json;

namespace LanWPF.Views
{
    public partial class AddUserWindow : Window
    {
        public AddUserWindow()
        {
            InitializeComponent();
        }

        private async void AddUser(object sender, RoutedEventArgs e)
        {
            try
            {
                User newUser = new User();
                newUser.UserName = userName.Text;
                newUser.Name = firstName.Text;
                newUser.LastName = lastname.Text;
                newUser.Password = password.Text;
                newUser.ConfirmPassword = conPassword.Text;
                newUser.Skype = skype.Text;
                newUser.Email = email.Text;
                newUser.PhoneNr = tel.Text;

                // The relative path is resolved against the client's base address.
                HttpResponseMessage response = await MainWindow.client.PostAsJsonAsync("api/User", newUser);
                // A non-success status raises HttpRequestException, which the catch below shows in
                // a message box.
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

            // Runs after success or after either caught exception, so the window closes in both
            // cases.
            Close();
        }
    }
}
