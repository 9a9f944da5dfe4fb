/*
 * Lets the user change an existing contest. The constructor fills the name, time and prize fields
 * from the given contest and binds the game picker to a collection that GetGames fills from
 * api/Games. EditContest copies the field values back onto that contest and takes the game id from
 * the clicked button's CommandParameter. It then sends the contest with PUT to api/Contest/{id}
 * and closes the window.
 */
using LanWPF.Collections;
using lanLib.Models;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System;
using System.Collections.Generic;

namespace LanWPF.Views
{
    public partial class EditContestWindow : Window
    {
        private GamesCollection _games = new GamesCollection();
        private Contest newContest;

        public EditContestWindow( Contest contest)
        {
            InitializeComponent();
            newContest = contest;
            ContestGameBox.ItemsSource = _games;
            ContestNameBox.Text = contest.ContestName;
            DateAndTimePicker.Value = contest.ContestTime;
            PrizeBox.Text = contest.FirstPrize;
        }

        /// <summary>
        /// Until this runs the game picker is empty. It replaces the collection's contents with the
        /// server's games and preselects the first one, leaving the selection null when none come
        /// back.
        /// </summary>
        public async void GetGames()
        {
            try
            {

                HttpResponseMessage response = await MainWindow.client.GetAsync("api/Games");

                response.EnsureSuccessStatusCode();

                var games = await response.Content.ReadAsAsync<IEnumerable<Game>>();

                _games.CopyFrom(games);
                ContestGameBox.SelectedItem = _games.FirstOrDefault();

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

        public async void EditContest(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            // Returns before anything is changed when no time is chosen or the button carries no
            // game id.
            if (DateAndTimePicker.Value == null || btn.CommandParameter == null)
            {
                MessageBox.Show("Palun vali mäng ja aeg");
                return;
            }
            try
            {
                newContest.ContestName = ContestNameBox.Text;
                var dateAndTime = DateAndTimePicker.Value;
                // The one picked value is stored as both the contest's time and its date.
                newContest.ContestTime = dateAndTime.Value;
                newContest.ContestDate = dateAndTime.Value;
                newContest.FirstPrize = PrizeBox.Text;
                // The CommandParameter must be numeric text: a game id of "7" becomes 7.
                newContest.GameId = Convert.ToInt32(btn.CommandParameter.ToString());

                HttpResponseMessage response = await MainWindow.client.PutAsJsonAsync("api/Contest/" + newContest.ContestId, newContest);

                response.EnsureSuccessStatusCode();

            }
            catch (JsonException ex )
            {

                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {

                MessageBox.Show(ex.Message);
            }

            // Runs after a successful PUT and after a shown error alike, so the window closes
            // either way.
            this.Close();
        }
    }
}
