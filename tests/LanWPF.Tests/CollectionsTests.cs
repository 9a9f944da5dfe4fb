/*
 * Checks the CopyFrom methods of the LanWPF.Collections types: for every list collection, a second
 * CopyFrom must leave exactly the new items and raise a single Reset notification, and for every
 * Specific...Collection a second CopyFrom must leave only the last item given.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using lanLib.Models;
using LanWPF.Collections;
using Xunit;

namespace LanWPF.Tests
{
    public class CollectionsTests
    {
        // Fills a list collection twice, as a second press of a "Lae ..." button does,
        // and checks that the second load replaces everything with one Reset.
        private static void ReplacesAllWithOneReset<T>(ObservableCollection<T> collection, Action<IEnumerable<T>> copyFrom, T first, T second, T third)
        {
            copyFrom(new[] { first });
            var events = new List<NotifyCollectionChangedAction>();
            // The handler is attached after the first load, so only the second load's
            // notifications are recorded.
            collection.CollectionChanged += (s, e) => events.Add(e.Action);

            copyFrom(new[] { second, third });

            Assert.Equal(new[] { second, third }, collection);
            // An implementation that clears and then adds item by item would record Reset followed
            // by two Add actions, and this check would fail.
            Assert.Equal(new[] { NotifyCollectionChangedAction.Reset }, events);
        }

        [Fact]
        public void ListCollectionsReplaceTheirItemsWithOneReset()
        {
            var games = new GamesCollection();
            ReplacesAllWithOneReset(games, games.CopyFrom, new Game(), new Game(), new Game());
            var genres = new GenreCollection();
            ReplacesAllWithOneReset(genres, genres.CopyFrom, new GameGenre(), new GameGenre(), new GameGenre());
            var users = new UsersCollection();
            ReplacesAllWithOneReset(users, users.CopyFrom, new User(), new User(), new User());
            var teams = new TeamsCollection();
            ReplacesAllWithOneReset(teams, teams.CopyFrom, new Team(), new Team(), new Team());
            var userInTeam = new UserInTeamCollection();
            // This collection holds Team items, not a separate membership type.
            ReplacesAllWithOneReset(userInTeam, userInTeam.CopyFrom, new Team(), new Team(), new Team());
            var contests = new ContestsCollection();
            ReplacesAllWithOneReset(contests, contests.CopyFrom, new Contest(), new Contest(), new Contest());
            var roles = new RoleCollection();
            // Roles are plain strings, and "User" is used for both the first and third item, so
            // after the second load the expected content is "Admin" then "User".
            ReplacesAllWithOneReset(roles, roles.CopyFrom, "User", "Admin", "User");
        }

        [Fact]
        public void SpecificCollectionsHoldJustTheGivenItem()
        {
            Game firstGame = new Game(), game = new Game();
            var specificGame = new SpecificGameCollection();
            specificGame.CopyFrom(firstGame);
            specificGame.CopyFrom(game);
            // The second CopyFrom must replace the first item rather than append to it, so the
            // collection ends with one element, the game passed last.
            Assert.Equal(new[] { game }, specificGame);

            Team firstTeam = new Team(), team = new Team();
            var specificTeam = new SpecificTeamCollection();
            specificTeam.CopyFrom(firstTeam);
            specificTeam.CopyFrom(team);
            Assert.Equal(new[] { team }, specificTeam);

            Contest firstContest = new Contest(), contest = new Contest();
            var specificContest = new SpecificContestCollection();
            specificContest.CopyFrom(firstContest);
            specificContest.CopyFrom(contest);
            Assert.Equal(new[] { contest }, specificContest);
        }
    }
}
