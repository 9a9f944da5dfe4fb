/*
 * Lets the user change an existing game. The constructor shows its name and description and binds
 * the genre list to a collection that GetGenres fills from api/GameGenre. EditGame writes the
 * edited text and the genre id from the clicked button's CommandParameter back onto the game,
 * sends it with PUT to api/Games/{id}, and closes the window.
 */
using LanWPF.Collections;
using lanLib.Models;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Net.Http;

using System.Windows;
using System.Windows.Controls;


namespace LanWPF.Views
{
    public partial class EditGameWindow : Window
    {
        private GenreCollection _genres = new GenreCollection();
        private Game newGame;

        public EditGameWindow(Game game)
        {
            InitializeComponent();
            newGame = game;
            GenreListBox.ItemsSource = _genres;
            GameNameBox.Text = newGame.GameName;
            GameDescBox.Text = newGame.GameDescription;
        }

        /// <summary>
        /// The genre list stays empty until this is called, and each call replaces its contents
        /// with the server's genres.
        /// </summary>
        public async void GetGenres()
        {
            try
            {

                HttpResponseMessage response = await MainWindow.client.GetAsync("api/GameGenre");

                response.EnsureSuccessStatusCode();

                var genres = await response.Content.ReadAsAsync<IEnumerable<GameGenre>>();

                _genres.CopyFrom(genres);
                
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

        public async void EditGame(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            try
            {

                // Disabled before the request, so a second click cannot send another PUT while
                // this one is pending.
                AddGameBtn.IsEnabled = false;
                newGame.GameName = GameNameBox.Text;
                newGame.GameDescription = GameDescBox.Text;
                newGame.GameGenreId= Convert.ToInt32(btn.CommandParameter.ToString());

                HttpResponseMessage response = await MainWindow.client.PutAsJsonAsync("api/Games/" + newGame.GameId, newGame);

                response.EnsureSuccessStatusCode();

            }
            catch (JsonException ex)
            {

                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {

                // The game id is shown as the message box caption.
                MessageBox.Show(ex.Message,newGame.GameId.ToString());
            }

            this.Close();
        }
    }

}
