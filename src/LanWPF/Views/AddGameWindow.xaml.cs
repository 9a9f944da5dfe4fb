/*
 * Lets the user add a game: GetGenres loads genres from the shared client's api/GameGenre endpoint
 * into the collection behind the list box. AddGame posts a Game built from the text boxes and the
 * clicked button's genre id to api/Games. Request and JSON errors appear in a message box instead
 * of propagating.
 */
using LanWPF.Collections;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using lanLib.Models;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace LanWPF.Views {
    public partial class AddGameWindow : Window {
        GenreCollection _genres = new GenreCollection();

        public AddGameWindow() {
            InitializeComponent();
            // The list box shows this same collection instance, which GetGenres fills later.
            GenreListBox.ItemsSource = _genres;
        }

        public async void GetGenres() {
            try {
                HttpResponseMessage response = await MainWindow.client.GetAsync("api/GameGenre");
                response.EnsureSuccessStatusCode();
                var genre = await response.Content.ReadAsAsync<IEnumerable<GameGenre>>();
                _genres.CopyFrom(genre);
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
        public async void AddGame(object sender, RoutedEventArgs e) {
            Button btn = (Button)sender;
            try {
                // Disabled before the first await, so a second click cannot post again while the
                // request is pending.
                AddGameBtn.IsEnabled = false;
                Game game = new Game();
                game.GameGenreId = Convert.ToInt32(btn.CommandParameter.ToString());
                game.GameName = GameNameBox.Text;
                game.GameDescription = GameDescBox.Text;
                HttpResponseMessage response = await MainWindow.client.PostAsJsonAsync("api/Games", game);
                response.EnsureSuccessStatusCode();
            }
            catch (JsonException ex) {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException h) {
                MessageBox.Show(h.Message);
            }
            // Reached after success and after either caught error, so the window closes whatever
            // the outcome.
            Close();
        }
    }
}
