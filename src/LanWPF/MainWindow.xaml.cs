/*
 * Drives the main WPF window, which reads and changes games, users, teams and contests through an
 * HTTP JSON API and opens child windows for add, edit and assign actions. The constructor binds
 * observable collections to list controls, and each click or selection handler sends a request
 * through the one shared HttpClient and hands the decoded models to a collection's CopyFrom, so
 * the bound lists refresh. Fetch handlers disable their trigger control while the request is
 * pending and re-enable it in finally. Decoding and HTTP failures are shown in a message box
 * rather than rethrown.
 */
using LanWPF.Collections;
using LanWPF.Views;
using lanLib.Models;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Controls;

namespace LanWPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Id of the most recently targeted game or user, written by game selection, DeleteGame and
        /// Deleteuser and shown as the caption of their HTTP error boxes.
        /// </summary>
        public int SelectedId;
        /// <summary>
        /// Each collection below is created once and kept for the window's lifetime; handlers
        /// refill them through CopyFrom instead of swapping ItemsSource, so bindings made in the
        /// constructor stay valid.
        /// </summary>
        readonly GamesCollection _games = new GamesCollection();
        readonly UsersCollection _users = new UsersCollection();
        readonly TeamsCollection _teams = new TeamsCollection();
        readonly SpecificTeamCollection _team = new SpecificTeamCollection();
        readonly ContestsCollection _contests = new ContestsCollection();
        readonly SpecificContestCollection _contest = new SpecificContestCollection();
        readonly SpecificGameCollection _game = new SpecificGameCollection();
        /// <summary>
        /// Being static, one client is shared by every MainWindow and by any code that reads
        /// MainWindow.client. Requests use relative paths such as "api/Games", which HttpClient
        /// resolves against its BaseAddress.
        /// </summary>
        public static HttpClient client = new HttpClient();
        public MainWindow()
        {
            // Named controls are only assigned inside InitializeComponent, so the ItemsSource
            // bindings must come after it. _game is not bound here; GamesList_SelectionChanged
            // binds it on first selection.
            InitializeComponent();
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
                btnGetGames.IsEnabled = false;
                // EnsureSuccessStatusCode turns any non-2xx status into an HttpRequestException,
                // which the second catch reports.
                HttpResponseMessage response = await client.GetAsync("api/Games");
                response.EnsureSuccessStatusCode();
                // ReadAsAsync decodes the body with Json.NET, so malformed JSON surfaces as a
                // JsonException. Only these two exception types are handled; any other escapes the
                // async void handler.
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
                // With several rows selected, only the first Game is fetched; an empty selection,
                // for example after the list is refilled, sends no request.
                var selectedItems = GamesList.SelectedItems.OfType<Game>().ToList();
                if (selectedItems.Any())
                {
                    SelectedId = selectedItems[0].GameId;
                    // The id is concatenated into the path: a game with GameId 7 is requested as
                    // "api/Games/7".
                    HttpResponseMessage response = await client.GetAsync("api/Games/" + SelectedId.ToString());
                    response.EnsureSuccessStatusCode();
                    var game = await response.Content.ReadAsAsync<Game>();
                    _game.CopyFrom(game);
                    // Reassigned on every selection although _game is the same object each time,
                    // so binding it here only has an effect the first time.
                    GamedetailsBox.ItemsSource = _game;
                }
            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                // The caption shows SelectedId, so the failing game id is visible, for example
                // "7".
                MessageBox.Show(ex.Message, SelectedId.ToString());
            }
        }

        private void AddGameWin(object sender, RoutedEventArgs e)
        {
            var addGameWindow = new AddGameWindow();
            // GetGenres is called on the new window before Show, so its work starts before the
            // window is displayed.
            addGameWindow.GetGenres();
            addGameWindow.Show();
        }

        private void EditGameWin(object sender, RoutedEventArgs e)
        {
            // SelectedItem is null when nothing is chosen; the prompt and early return keep a null
            // Game from reaching EditGameWindow.
            if (GamesList.SelectedItem == null)
            {
                MessageBox.Show("Palun vali mäng");
                return;
            }
            var editGameWindow = new EditGameWindow(GamesList.SelectedItems.OfType<Game>().FirstOrDefault());
            editGameWindow.GetGenres();
            editGameWindow.Show();
        }

        private async void DeleteGame(object sender, RoutedEventArgs e)
        {
            try
            {
                // The selection check sits inside try, so the finally still re-enables
                // deletegamebtn after the early return.
                if (GamesList.SelectedItem == null)
                {
                    MessageBox.Show("Palun vali mäng");
                    return;
                }
                deletegamebtn.IsEnabled = false;
                var selectedItems = GamesList.SelectedItems.OfType<Game>().ToList();
                SelectedId = selectedItems[0].GameId;
                HttpResponseMessage response = await client.DeleteAsync("api/Games/" + SelectedId.ToString());
                response.EnsureSuccessStatusCode();
                // The decoded result is discarded; this await only makes a body that is not valid
                // JSON for Game raise JsonException.
                await response.Content.ReadAsAsync<Game>();
                // The list is reloaded by calling the async void GetGames without awaiting it, so
                // the refresh runs on its own and deletegamebtn can be re-enabled before the new
                // list arrives.
                GetGames(sender, e);
            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show(ex.Message, SelectedId.ToString());
            }
            finally
            {
                deletegamebtn.IsEnabled = true;
            }
        }

        private void AddTeamWin(object sender, RoutedEventArgs e)
        {
            var addTeamWindow = new AddTeamWindow();
            addTeamWindow.GetGames();
            addTeamWindow.Show();
        }

        private void AddUserToTeamWin(object sender, RoutedEventArgs e)
        {
            // The dialog receives a fresh TeamsCollection, not _teams, so teams it loads do not
            // appear in this window's TeamsList.
            var addUserToTeamWindow = new AddUserToTeamWindow(new TeamsCollection());
            addUserToTeamWindow.GetTeams();
            addUserToTeamWindow.Show();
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
            {var button = (Button)sender;
                TeamDetailsBtn.IsEnabled = false;
                HttpResponseMessage response = await client.GetAsync("api/Team/"+button.CommandParameter.ToString());
                response.EnsureSuccessStatusCode();
                var team = await response.Content.ReadAsAsync<Team>();
                // The single Team goes into _team, which feeds the TeamDetails list bound in the
                // constructor.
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

        private async void Deleteuser(object sender, RoutedEventArgs e)
        {
            try
            {
                if (UsersList.SelectedItem == null)
                {
                    MessageBox.Show("Palun vali Kasutaja");
                    return;
                }
                // deletegamebtn, not a user-specific control, is disabled here and re-enabled in
                // finally.
                deletegamebtn.IsEnabled = false;
                var selectedItems = UsersList.SelectedItems.OfType<User>().ToList();
                // Only the first selected user is deleted, and its id goes into SelectedId for the
                // error caption below.
                SelectedId = selectedItems[0].UserId;
                HttpResponseMessage response = await client.DeleteAsync("api/User/"+SelectedId.ToString());
                response.EnsureSuccessStatusCode();
                await response.Content.ReadAsAsync<User>();
                // As with games, the refresh is started without awaiting it.
                GetUsers(sender, e);
            }
            catch (JsonException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show(ex.Message, SelectedId.ToString());
            }
            finally
            {
                deletegamebtn.IsEnabled = true;
            }
        }

        private async void Assignrole(object sender, RoutedEventArgs e)
        {
            if (UsersList.SelectedItem == null)
            {
                MessageBox.Show("Palun vali Kasutaja");
                return;
            }
            // The null check above ensures a selection exists; only the UserId, not the whole
            // User, is passed to the role window.
            var user = UsersList.SelectedItems.OfType<User>().FirstOrDefault();
            var assignroleWindow = new AssignRoleWindow(user.UserId);
            assignroleWindow.GetRoles();
            assignroleWindow.Show();
        }

        private async void AddUser(object sender, RoutedEventArgs e)
        {
            // The window is opened with no data loaded beforehand, unlike the game, team and
            // contest dialogs.
            var addUserWindow = new AddUserWindow();
            addUserWindow.Show();
        }

        private async void EditUser(object sender, RoutedEventArgs e)
        {
            if (UsersList.SelectedItem == null)
            {
                MessageBox.Show("Palun vali Kasutaja");
                return;
            }
            // The chosen User object itself is passed in, so the edit window starts from the
            // values already listed here.
            var editUserWindow = new EditUserWindow(UsersList.SelectedItems.OfType<User>().FirstOrDefault());
            editUserWindow.Show();
        }

        private void AddContestWin(object sender, RoutedEventArgs e)
        {
            var addContestWindow = new AddContestWindow();
            addContestWindow.GetGames();
            // The date picker is given the current local time as its starting value before the
            // window is shown.
            addContestWindow.DateAndTimePicker.Value = DateTime.Now;
            addContestWindow.Show();
        }

        private void EditContestWin(object sender, RoutedEventArgs e)
        {
            if (ContestList.SelectedItem == null)
            {
                MessageBox.Show("Palun vali contest");
                return;
            }
            var editContestWindow = new EditContestWindow(ContestList.SelectedItems.OfType<Contest>().FirstOrDefault());
            editContestWindow.GetGames();
            editContestWindow.Show();
        }

        private void AddTeamToContestWin(object sender, RoutedEventArgs e)
        {
            if (ContestList.SelectedItem == null)
            {
                MessageBox.Show("Palun vali contest");
                return;
            }
            // The chosen contest is passed along with a fresh TeamsCollection, so the dialog's
            // team list is separate from _teams.
            var addTeamToContestWindow = new AddTeamToContestWindow(ContestList.SelectedItems.OfType<Contest>().FirstOrDefault(),new TeamsCollection());
            addTeamToContestWindow.GetTeams();
            addTeamToContestWindow.Show();
        }

        private async void GetContests(object sender, RoutedEventArgs e)
        {
            try
            {
                btnGetContests.IsEnabled = false;
                HttpResponseMessage response = await client.GetAsync("api/Contest");
                response.EnsureSuccessStatusCode();
                var contests = await response.Content.ReadAsAsync<IEnumerable<Contest>>();
                // The Contest list replaces ContestList's contents through the bound _contests
                // collection.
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
                var button = (Button)sender;
                // The ContestDetails list itself is disabled while loading, not the clicked
                // button, and is re-enabled in finally.
                ContestDetails.IsEnabled = false;
                // As with teams, the id comes from the button's CommandParameter: a parameter of 5
                // requests "api/Contest/5".
                HttpResponseMessage response = await client.GetAsync("api/Contest/" + button.CommandParameter.ToString());
                response.EnsureSuccessStatusCode();
                var contest = await response.Content.ReadAsAsync<Contest>();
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
