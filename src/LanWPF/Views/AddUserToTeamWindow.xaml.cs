/*
 * Lets the user pick a team and a user and posts a UserInTeam membership record to the server
 * through the HttpClient held on MainWindow. The constructor takes the caller's team collection,
 * starts loading users from api/User and binds both lists; AddUserToTeam reads the two selections,
 * stamps the join time with the local clock, posts the record and closes the window. JSON and HTTP
 * errors are shown in a message box rather than rethrown.
 */
using Newtonsoft.Json;
using lanLib.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using LanWPF.Collections;
using System.Net.Http.Formatting;

namespace LanWPF.Views
{
    /// <summary>
    /// Interaction logic for AddUserToTeamWindow.xaml
    /// </summary>
    public partial class AddUserToTeamWindow : Window
    {
        public TeamsCollection _teams = new TeamsCollection();
        public UsersCollection _users = new UsersCollection();
        public AddUserToTeamWindow(TeamsCollection teams)
        {
            InitializeComponent();
            // The field initializer's empty collection is replaced by the caller's instance, so
            // TeamBox shows the caller's teams and GetTeams would fill that same shared instance.
            _teams = teams;
            // GetUsers is async void and not awaited, so it returns at its first await; UserBox is
            // bound to _users before the users arrive, and that same instance is later passed to
            // CopyFrom.
            GetUsers();
            UserBox.ItemsSource = _users;
            TeamBox.ItemsSource = _teams;
        }
        public async void AddUserToTeam(object sender, RoutedEventArgs e)
        { 
            // Both selections are required because their values are cast to Team and User below.
            if (TeamBox.SelectedValue == null || UserBox.SelectedValue == null)
            {
                MessageBox.Show("Palun vali tiim ja kasutaja");
                return;
            }
            try
            {
                var userInTeam = new UserInTeam();
                Team team = (Team)TeamBox.SelectedValue;
                userInTeam.TeamId = team.TeamId;

                User user = (User)UserBox.SelectedValue;
                userInTeam.UserId = user.UserId;

                userInTeam.JoinTime = DateTime.Now;

                var response = await MainWindow.client.PostAsJsonAsync("api/UserInTeam/", userInTeam);
                // A non-success status throws HttpRequestException, which the handler below
                // reports.
                response.EnsureSuccessStatusCode();
            }
            catch (JsonException jex)
            {
                System.Windows.MessageBox.Show(jex.Message);
            }
            catch (HttpRequestException hex)
            {
                System.Windows.MessageBox.Show(hex.Message);
            }
            // Reached after success and after either handled exception, so the window closes even
            // when the post failed.
            Close();
        }
        public async void GetTeams()
        {
            try
            {
                var response = await MainWindow.client.GetAsync("api/Team");
                response.EnsureSuccessStatusCode();
                var teams = await response.Content.ReadAsAsync<IEnumerable<Team>>();
                _teams.CopyFrom(teams);
            }
            catch (JsonException jex)
            {
                System.Windows.MessageBox.Show(jex.Message);
            }
            catch (HttpRequestException hex)
            {
                System.Windows.MessageBox.Show(hex.Message);
            }
        } 
        public async void GetUsers()
        {
            try
            {
                var response = await MainWindow.client.GetAsync("api/User");
                response.EnsureSuccessStatusCode();
                var users = await response.Content.ReadAsAsync<IEnumerable<User>>();
                _users.CopyFrom(users);
            }
            catch (JsonException jex)
            {
                MessageBox.Show(jex.Message);
            }
            catch (HttpRequestException hex)
            {
                MessageBox.Show(hex.Message);
            }

        }
    }
}
