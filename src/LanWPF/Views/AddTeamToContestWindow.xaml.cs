/*
 * Lists teams in a bound list box and signs one of them up for the given contest through the
 * shared HTTP client on MainWindow. GetTeams fills the list: it reads every team from api/Team
 * into the collection shown by TeamsBox. AddTeamToContest is a click handler that takes the team
 * id from the clicked button and posts it to that contest's endpoint. HTTP and JSON errors are
 * shown in a message box.
 */
using JsonData.Models;
using lanLib.Models;
using LanWPF.Collections;
using System;
using System.Net.Http.Formatting;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Controls;
using System.Net.Http;
using System.Collections.Generic;

namespace LanWPF.Views
{
    /// <summary>
    /// Interaction logic for AddTeamToContestWindow.xaml
    /// </summary>
    public partial class AddTeamToContestWindow : Window
    {
        private Contest contest;
        public TeamsCollection _teams;

        /// <summary>
        /// The caller's collection is bound as the list's source, so refilling it through GetTeams
        /// updates what the user sees.
        /// </summary>
        public AddTeamToContestWindow(Contest contest, TeamsCollection teams)
        {

            InitializeComponent();
            _teams = teams;
            TeamsBox.ItemsSource = _teams;
            this.contest = contest;
        }

        public async void AddTeamToContest(object sender, RoutedEventArgs e)
        { 
            Button ButTeam= (Button)sender;
            // The clicked button's CommandParameter carries the chosen team's id; with none, the
            // user is asked to pick a team and the window stays open.
            if (ButTeam.CommandParameter == null)
            {
                MessageBox.Show("Palun vali tiim");
                return;
            }
            TeamInContest team = new TeamInContest();
            team.ContestId = contest.ContestId;
            // The id is read from the parameter's text form, so a parameter "7" gives TeamId 7.
            team.TeamId =Convert.ToInt32(ButTeam.CommandParameter.ToString());
            try
            {
                HttpResponseMessage response = await MainWindow.client.PostAsJsonAsync("api/Contest/" + contest.ContestId, team);
                response.EnsureSuccessStatusCode();
            }
            catch (JsonException js)
            {
                MessageBox.Show(js.Message);
            }
            catch (HttpRequestException ht)
            {
                MessageBox.Show(ht.Message);
            }
            // This runs both after a successful post and after a caught error, so a failed request
            // still closes the window once its message is dismissed.
            this.Close();

        }

        
        public async void GetTeams()
        {
            try
            {
                HttpResponseMessage response = await MainWindow.client.GetAsync("api/Team");
                response.EnsureSuccessStatusCode();

                IEnumerable<Team> teams = await response.Content.ReadAsAsync<IEnumerable<Team>>();
                // Hands the teams to the bound collection through CopyFrom.
                _teams.CopyFrom(teams);
            }
            catch (JsonException js)
            {
                MessageBox.Show(js.Message);
            }
            catch (HttpRequestException ht)
            {
                MessageBox.Show(ht.Message);
            }
        } 
    }
}
