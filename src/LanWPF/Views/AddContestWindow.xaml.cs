/*
 * Loads the list of games from the web API into a collection bound to the game box, then builds a
 * contest from the form fields and posts it. Nothing here calls GetGames, so the game list stays
 * empty until a caller does. AddContest takes the game id from the clicked button's
 * CommandParameter, not from the box's selection. HTTP and JSON errors are shown in a message box.
 */
using LanWPF.Collections;
using lanLib.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Net.Http.Headers;

namespace LanWPF.Views {
    /// <summary>
    /// Interaction logic for AddContestWindow.xaml
    /// </summary>
    public partial class AddContestWindow : Window {
        GamesCollection _games = new GamesCollection();

        public AddContestWindow() {
            InitializeComponent();
            // The box stays bound to this one collection instance, and GetGames refills it in
            // place.
            ContestGameBox.ItemsSource = _games;
        }

        public async void GetGames() {
            try {
                HttpResponseMessage response = await MainWindow.client.GetAsync("api/Games");
                response.EnsureSuccessStatusCode();
                var games = await response.Content.ReadAsAsync<IEnumerable<Game>>();
                _games.CopyFrom(games);
                // Selects the first game, or nothing when the list is empty.
                ContestGameBox.SelectedItem = _games.FirstOrDefault();
            }
            catch (JsonException ex) {
                MessageBox.Show(ex.Message);
                return;
            }
            catch (HttpRequestException h) {
                MessageBox.Show(h.Message);
                return;
            }
        }
        public async void AddContest(object sender, RoutedEventArgs e) {
            Button btn = (Button)sender;
            // Both a picked time and a game id on the button are required; otherwise the user is
            // told and nothing is sent.
            if (DateAndTimePicker.Value == null || btn.CommandParameter == null) {
                MessageBox.Show("Palun vali mäng ja aeg");
                return;
            }
            try {
                Contest contest = new Contest();
                contest.ContestName = ContestNameBox.Text;
                DateTime time = (DateTime)DateAndTimePicker.Value;
                contest.ContestTime = time;
                // The single picked value fills both the time and the date field.
                contest.ContestDate = time;
                contest.FirstPrize = PrizeBox.Text;
                contest.GameId = Convert.ToInt32(btn.CommandParameter.ToString());
                HttpResponseMessage response = await MainWindow.client.PostAsJsonAsync("api/Contest", contest);
                response.EnsureSuccessStatusCode();
            }
            catch (JsonException ex) {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException h) {
                MessageBox.Show(h.Message);
            }
            // Runs after success and after a shown HTTP or JSON error alike, so the window also
            // closes when the post fails.
            Close();
        }
    }
}
