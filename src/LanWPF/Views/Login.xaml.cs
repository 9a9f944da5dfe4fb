/*
 * Login window. Its constructor sets the base address and the JSON Accept header on both static
 * HttpClients. On login it downloads every user, posts the credentials to api/Login, and on a 200
 * reply finds the matching user in the downloaded list. It stores that user in
 * LoggedUser.loggedUser and opens the admin MainWindow or the UserMainWindow depending on whether
 * Role is "Admin". Both target windows are created when Login is constructed.
 */
using LanWPF.Collections;
using lanLib.Models;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows;

namespace LanWPF.Views
{ 
    public partial class Login : Window
    {
        private LoginVM login = new LoginVM();
        private LanWPF.Collections.UsersCollection _users = new LanWPF.Collections.UsersCollection();
        private MainWindow mainWin = new MainWindow();
        private UserMainWindow userMainWin = new UserMainWindow();     

        public Login()
        {
            InitializeComponent();
            // This must happen before either client sends a request, because relative paths such
            // as api/User and api/Login resolve against this address.
            MainWindow.client.BaseAddress = new Uri("http://localhost:54462/");
            MainWindow.client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            UserMainWindow.client.BaseAddress = new Uri("http://localhost:54462/");
            UserMainWindow.client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));        
        }

        private async void AddUser(object sender, RoutedEventArgs e)
        {
            var sign = new AddUserWindow();
            sign.Show();
        }

        public async void LogIn(object sender, RoutedEventArgs e)
        {
            LoginLabel.Content = "Logging in...";
            // The user list is loaded first so that GetUser can resolve the name afterwards. If
            // loading fails, the error is shown and login continues with whatever the collection
            // already holds.
            await GetAllUsers();
            try
            {
                login.UserName = Username.Text;
                login.Password = Password.Text;
              
                HttpResponseMessage response = await MainWindow.client.PostAsJsonAsync($"api/Login/", login);
                // Only status 200 counts as success; any other status, including other 2xx codes,
                // shows the failure text.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // The server's reply body is not read; the user comes from the cached list,
                    // and null means the name was not found there.
                    LoggedUser.loggedUser = GetUser(login.UserName);
                    if (LoggedUser.loggedUser == null)
                    {
                        LoginLabel.Content = "Failed to log in";
                    }
                    else if (LoggedUser.loggedUser.Role == "Admin")
                    {
                        mainWin.Show();
                        Close();
                    }
                    else
                    {
                        LoginLabel.Content = "You are not admin.";
                        userMainWin.Show();
                        Close();
                    }
                }
                else
                {
                    LoginLabel.Content = "Failed to log in";
                }            
            }

            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show(ex.Message);
            }            
        }

        private async Task GetAllUsers()
        {
            try
            {
                HttpResponseMessage response = await MainWindow.client.GetAsync("api/User");
                response.EnsureSuccessStatusCode();

                var users = await response.Content.ReadAsAsync<System.Collections.Generic.IEnumerable<User>>();
                // Hands the fetched users to the collection that GetUser searches.
                _users.CopyFrom(users);              
                               
            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private User GetUser(string userName)
        {
            // Exact, case-sensitive match on UserName; FirstOrDefault yields null when no user
            // matches, which LogIn reports as a failed login.
            return _users.Where(u => u.UserName.Equals(userName)).FirstOrDefault();
        }
    }
}
