/*
 * Creates a new team from the form and posts it with the shared HTTP client on MainWindow.
 * GetGames loads every game from api/Games into the collection bound to GameListBox. The AddTeam
 * click handler builds a Team from the name and description boxes, the logged-in user and the
 * selected games, then posts it to api/Team. HTTP and JSON errors are shown in a message box.
 */
using JsonData.Models;
using lanLib.Models;
using LanWPF.Collections;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Controls;

namespace LanWPF.Views
{
    /// <summary>
    /// Interaction logic for AddTeamWindow.xaml
    /// </summary>
    public partial class AddTeamWindow : Window
    {
       
       /// <summary>
       /// This collection is the list box's item source, so GetGames filling it shows the games for
       /// selection.
       /// </summary>
       private GamesCollection _games = new GamesCollection();
        public AddTeamWindow()
        {
            InitializeComponent();
            GameListBox.ItemsSource = _games;
        }

        public async void GetGames()
        {
            try
            {
                HttpResponseMessage response = await MainWindow.client.GetAsync("api/Games");
                response.EnsureSuccessStatusCode();

                IEnumerable<Game> games = await response.Content.ReadAsAsync<IEnumerable<Game>>();
                _games.CopyFrom(games);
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

        public async void AddTeam(object sender, RoutedEventArgs e)
        {
            Team team = new Team();
            team.TeamName = TeamNameBox.Text;
            team.Description = TeamDescBox.Text;
            // The new team starts with exactly one member, the logged-in user.
            team.UserId = new int[1] { LoggedUser.loggedUser.UserId };
            team.Game = GameListBox.SelectedItems.OfType<Game>().ToList();
            // GameId runs parallel to Game: two selected games with ids 3 and 5 give GameId {3,
            // 5}, and no selection gives an empty array.
            team.GameId = new int[team.Game.Count];
            // The button is disabled before the request is awaited, so another click cannot post
            // the same team again while it is pending.
            AddTeamBtn.IsEnabled = false;
            for (int i = 0; i < team.Game.Count; i++)
            {
                team.GameId[i] = team.Game[i].GameId;
            }
            try
            {
                HttpResponseMessage response = await MainWindow.client.PostAsJsonAsync("api/Team", team);
               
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
            // The window closes after success and after a caught error alike.
            this.Close();
        }
    }
}
