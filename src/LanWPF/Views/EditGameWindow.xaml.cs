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
        private Game uus;

        public EditGameWindow(Game game)
        {
            InitializeComponent();
            uus = game;
            GenreListBox.ItemsSource = _genres;
            GameNameBox.Text = uus.GameName;
            GameDescBox.Text = uus.GameDescription;
        }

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

                AddGameBtn.IsEnabled = false;
                uus.GameName = GameNameBox.Text;
                uus.GameDescription = GameDescBox.Text;
                uus.GameGenreId= Convert.ToInt32(btn.CommandParameter.ToString());

                HttpResponseMessage response = await MainWindow.client.PutAsJsonAsync("api/Games/" + uus.GameId, uus);

                response.EnsureSuccessStatusCode();

            }
            catch (JsonException ex)
            {

                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {

                MessageBox.Show(ex.Message,uus.GameId.ToString());
            }

            this.Close();
        }
    }

}
