/*
 * Drives the user's main window. Button handlers fetch games, teams, users and contests from a web
 * API through one shared HttpClient and pass the decoded results into collections that the
 * constructor binds to the lists. Each fetch disables its control, sends a GET to a relative path,
 * throws on a non-success status and reads the body as typed objects. It then re-enables the
 * control in finally. Detail views are filled by a second GET keyed by the selected id or a
 * button's CommandParameter. Other handlers open add and edit windows, and the team-related
 * windows wait for the logged-in user's teams to load before opening.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Net.Http.Formatting;
using System.Collections;
using LanWPF.Views;
using lanLib;
using lanLib.Models;
using LanWPF.Collections;
using Newtonsoft.Json;

namespace LanWPF
{
    /// <summary>
    /// Interaction logic for UserMainWindow.xaml
    /// </summary>
    public partial class UserMainWindow : Window
    {
        /// <summary>
        /// Holds the GameId of the game most recently selected in GamesList; it is also used as the
        /// caption of the error box when loading that game fails.
        /// </summary>
        public int SelectedId;
        /// <summary>
        /// Static, so every window instance sends through the same client; the calls below pass
        /// relative paths, which HttpClient resolves against its BaseAddress.
        /// </summary>
        public static HttpClient client = new HttpClient();

        /// <summary>
        /// These list collections are bound as ItemsSource in the constructor, so refilling them
        /// through CopyFrom updates the matching lists on screen.
        /// </summary>
        private GamesCollection _games = new GamesCollection();
        private UsersCollection _users = new UsersCollection();
        private TeamsCollection _teams = new TeamsCollection();
        /// <summary>
        /// Holds one fetched team and backs the TeamDetails view; _contest does the same for
        /// ContestDetails.
        /// </summary>
        private SpecificTeamCollection _team = new SpecificTeamCollection();
        private ContestsCollection _contests = new ContestsCollection();
        private SpecificContestCollection _contest = new SpecificContestCollection();

        /// <summary>
        /// Bound to GamedetailsBox only once a game is selected, not in the constructor.
        /// </summary>
        private SpecificGameCollection _game = new SpecificGameCollection();

        /// <summary>
        /// Teams returned for the logged-in user; filled by getUsersInTeams and handed to the
        /// team-to-contest and user-to-team windows.
        /// </summary>
        private TeamsCollection _userInTeam = new TeamsCollection();

        public UserMainWindow()
        {
            InitializeComponent();

            // Binding has to come after InitializeComponent, since the named controls exist only
            // once it has run.
            GamesList.ItemsSource = _games;
            UsersList.ItemsSource = _users;
            TeamsList.ItemsSource = _teams;
            TeamDetails.ItemsSource = _team;
            ContestList.ItemsSource = _contests;
            ContestDetails.ItemsSource = _contest;
        }

        private async void GetGames(object sender, RoutedEventArgs e)
        {
            try
            {
                // Disabled for the duration of the request so repeated clicks cannot start
                // overlapping loads; finally turns it back on after success or a caught error.
                btnGetGames.IsEnabled = false;

                HttpResponseMessage response = await client.GetAsync("api/Games");
                // A non-2xx status throws HttpRequestException, which the catch below shows in a
                // message box, leaving _games as it was.
                response.EnsureSuccessStatusCode();

                // ReadAsAsync from System.Net.Http.Formatting deserializes the JSON body into Game
                // objects.
                var games = await response.Content.ReadAsAsync<IEnumerable<Game>>();
                _games.CopyFrom(games);
            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnGetGames.IsEnabled = true;
            }
        }

        private async void GamesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Takes the first selected Game; with nothing selected the handler makes no
                // request.
                var selected = GamesList.SelectedItems.OfType<Game>().ToList();

                if (selected.Any())
                {
                    SelectedId = selected[0].GameId;
                    // Example: selecting a game with GameId 5 requests api/Games/5.
                    HttpResponseMessage response = await client.GetAsync("api/Games/" + SelectedId);
                    response.EnsureSuccessStatusCode();

                    Game game = await response.Content.ReadAsAsync<Game>();
                    _game.CopyFrom(game);
                    GamedetailsBox.ItemsSource = _game;
                }
            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                // The caption shows the id whose request failed.
                MessageBox.Show(ex.Message, SelectedId.ToString());
            }
        }

        private void AddGameWin(object sender, RoutedEventArgs e)
        {
            AddGameWindow addGameWindow = new AddGameWindow();
            // The genre data is requested on the new window before it is shown.
            addGameWindow.GetGenres();
            addGameWindow.Show(); 
        }

        private void EditGameWin(object sender, RoutedEventArgs e)
        {
            // Editing needs a selected game; without one only a prompt is shown.
            if (GamesList.SelectedItem == null)
                MessageBox.Show("Palun vali mäng");
            else
            {
                // FirstOrDefault picks the first Game among the selected items to pass to the edit
                // window.
                EditGameWindow editGameWindow = new EditGameWindow(GamesList.SelectedItems.OfType<Game>().FirstOrDefault());
                editGameWindow.GetGenres();
                editGameWindow.Show();
            }
        }


        private void AddTeamWin(object sender, RoutedEventArgs e)
        {
            AddTeamWindow addTeamWindow = new AddTeamWindow();
            addTeamWindow.GetGames();
            addTeamWindow.Show();
        }

        private async void GetTeams(object sender, RoutedEventArgs e)
        {
            try
            {
                btnGetTeams.IsEnabled = false;

                HttpResponseMessage response = await client.GetAsync("api/Team");
                response.EnsureSuccessStatusCode();

                var teams = await response.Content.ReadAsAsync<IEnumerable<Team>>();
                _teams.CopyFrom(teams);
            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnGetTeams.IsEnabled = true;
            }
        }

        private async void GetSpecificTeam(object sender, RoutedEventArgs e)
        {
            try
            {
                // The clicked Button's CommandParameter supplies the team id appended to the URL,
                // e.g. a parameter of 3 gives api/Team/3.
                Button button = (Button)sender;
                // Disables TeamDetailsBtn while loading; finally re-enables it whatever the
                // outcome.
                TeamDetailsBtn.IsEnabled = false;

                HttpResponseMessage response = await client.GetAsync("api/Team/" + button.CommandParameter.ToString());
                response.EnsureSuccessStatusCode();

                Team team = await response.Content.ReadAsAsync<Team>();
                _team.CopyFrom(team);
               
            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                TeamDetailsBtn.IsEnabled = true;
            }
        }

        private async void GetUsers(object sender, RoutedEventArgs e)
        {
            try
            {
                btnGetUsers.IsEnabled = false;

                HttpResponseMessage response = await client.GetAsync("api/User");
                response.EnsureSuccessStatusCode();

                var users = await response.Content.ReadAsAsync<IEnumerable<User>>();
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
            finally
            {
                btnGetUsers.IsEnabled = true;
            }
        }

        private async void AddUser(object sender, RoutedEventArgs e)
        {
            AddUserWindow addUserWindow = new AddUserWindow();
            addUserWindow.Show();
        }

        private async void EditUser(object sender, RoutedEventArgs e)
        {
            // Edits the user held in LoggedUser.loggedUser rather than a list selection.
            EditUserWindow editUserWindow = new EditUserWindow(LoggedUser.loggedUser);
            editUserWindow.Show();
        }

        private void AddContestWin(object sender, RoutedEventArgs e)
        {
            AddContestWindow addContestWindow = new AddContestWindow();
            addContestWindow.GetGames();
            // Starts the date picker at the current local time.
            addContestWindow.DateAndTimePicker.Value = DateTime.Now;
            addContestWindow.Show();
        }

        private void EditContestWin(object sender, RoutedEventArgs e)
        {
            if (ContestList.SelectedItem == null)
                MessageBox.Show("Palun vali contest");
            else
            {
                EditContestWindow editContestWindow = new EditContestWindow(ContestList.SelectedItems.OfType<Contest>().FirstOrDefault());
                editContestWindow.GetGames();
                editContestWindow.Show();
            }
        }

        /// <summary>
        /// Returns Task rather than void so callers can await it. Errors are shown here and not
        /// rethrown, so callers go on with whatever _userInTeam already held.
        /// </summary>
        private async Task getUsersInTeams()
        {
            try
            {
                // The URL is built from the logged-in user's UserId, e.g. api/UserInTeam/7.
                HttpResponseMessage response = await client.GetAsync("api/UserInTeam/" + LoggedUser.loggedUser.UserId);
                response.EnsureSuccessStatusCode();

                var teams = await response.Content.ReadAsAsync<IEnumerable<Team>>();
                _userInTeam.CopyFrom(teams);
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

        private async void AddTeamToContestWin(object sender, RoutedEventArgs e)
        {
            // Without a selected contest it returns before any request is made.
            if (ContestList.SelectedItem == null)
            {
                MessageBox.Show("Palun vali contest");
                return;
            }
            // Awaited so the window is only created after the user's teams have loaded.
            await getUsersInTeams();
            AddTeamToContestWindow addTeamToContestWindow = new AddTeamToContestWindow(ContestList.SelectedItems.OfType<Contest>().FirstOrDefault(), _userInTeam);
            addTeamToContestWindow.Show();
        }

        private async void AddUserToTeamWin(object sender, RoutedEventArgs e)
        {
            // Same wait as above, so the team list is loaded before the window is created.
            await getUsersInTeams();
            AddUserToTeamWindow addUserToTeam = new AddUserToTeamWindow(_userInTeam);
            addUserToTeam.Show();

        }

        private async void GetContests(object sender, RoutedEventArgs e)
        {
            try
            {
                btnGetContests.IsEnabled = false;

                HttpResponseMessage response = await client.GetAsync("api/Contest");
                response.EnsureSuccessStatusCode();

                var contests = await response.Content.ReadAsAsync<IEnumerable<Contest>>();
                _contests.CopyFrom(contests);
            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnGetContests.IsEnabled = true;
            }
        }

        private async void GetSpecificContest(object sender, RoutedEventArgs e)
        {
            try
            {
                Button button = (Button)sender;
                // Disables the ContestDetails view itself during the request; finally re-enables
                // it.
                ContestDetails.IsEnabled = false;

                // Same id-from-CommandParameter scheme as GetSpecificTeam, against api/Contest.
                HttpResponseMessage response = await client.GetAsync("api/Contest/" + button.CommandParameter.ToString());
                response.EnsureSuccessStatusCode();

                Contest contest = await response.Content.ReadAsAsync<Contest>();
                _contest.CopyFrom(contest);

            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                ContestDetails.IsEnabled = true;
            }
        }
    }
}
