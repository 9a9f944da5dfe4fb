// Stand-in for the LAN party server that LanWPF talks to at http://localhost:54462/:
// the routes the client calls, over the lanLib models, with its data kept in memory.
using JsonData.Models;
using lanLib.Models;
using Microsoft.AspNetCore.Mvc;

var games = new List<Game>();
var genres = new List<GameGenre>
{
    new GameGenre { GameGenreId = 1, GenreName = "FPS" },
    new GameGenre { GameGenreId = 2, GenreName = "MOBA" },
    new GameGenre { GameGenreId = 3, GenreName = "RTS" },
    new GameGenre { GameGenreId = 4, GenreName = "Sport" },
};
var roles = new[] { "Admin", "User" };
var users = new List<User>
{
    new User { UserId = 1, UserName = "admin", Password = "admin", Name = "Admin", Role = "Admin", Created = DateTime.Now },
};
var teams = new List<Team>();
var contests = new List<Contest>();
var teamsInContests = new List<TeamInContest>();

var app = WebApplication.CreateBuilder(args).Build();

app.MapGet("api/Games", () => games);
app.MapGet("api/Games/{id}", (int id) => games.Find(g => g.GameId == id) is Game game ? Results.Ok(game) : Results.NotFound());
app.MapPost("api/Games", (Game game) =>
{
    game.GameId = games.Select(g => g.GameId).DefaultIfEmpty().Max() + 1;
    games.Add(game);
    return Results.Created("api/Games/" + game.GameId, game);
});
app.MapPut("api/Games/{id}", (int id, Game game) =>
{
    int index = games.FindIndex(g => g.GameId == id);
    if (index < 0) return Results.NotFound();
    game.GameId = id;
    games[index] = game;
    return Results.Ok(game);
});
app.MapDelete("api/Games/{id}", (int id) =>
{
    Game game = games.Find(g => g.GameId == id);
    if (game == null) return Results.NotFound();
    games.Remove(game);
    return Results.Ok(game);
});

app.MapGet("api/GameGenre", () => genres);

app.MapGet("api/User", () => users);
app.MapPost("api/User", (User user) =>
{
    if (user.ConfirmPassword != user.Password) return Results.BadRequest("Paroolid ei klapi");
    user.UserId = users.Select(u => u.UserId).DefaultIfEmpty().Max() + 1;
    user.Created = DateTime.Now;
    user.Role ??= "User";
    users.Add(user);
    return Results.Created("api/User/" + user.UserId, user);
});
app.MapPut("api/User/{id}", (int id, User user) =>
{
    if (user.ConfirmPassword != user.Password) return Results.BadRequest("Paroolid ei klapi");
    int index = users.FindIndex(u => u.UserId == id);
    if (index < 0) return Results.NotFound();
    user.UserId = id;
    users[index] = user;
    return Results.Ok(user);
});
app.MapDelete("api/User/{id}", (int id) =>
{
    User user = users.Find(u => u.UserId == id);
    if (user == null) return Results.NotFound();
    users.Remove(user);
    return Results.Ok(user);
});

app.MapGet("api/Login", () => roles);
app.MapPost("api/Login", (LoginVM login) =>
    users.Any(u => u.UserName == login.UserName && u.Password == login.Password) ? Results.Ok() : Results.Unauthorized());

app.MapPut("api/Role/{id}", (int id, [FromBody] string role) =>
{
    if (!roles.Contains(role)) return Results.BadRequest("Sellist rolli pole");
    User user = users.Find(u => u.UserId == id);
    if (user == null) return Results.NotFound();
    user.Role = role;
    return Results.Ok(user);
});

app.MapGet("api/Team", () => teams);
app.MapGet("api/Team/{id}", (int id) => teams.Find(t => t.TeamId == id) is Team team ? Results.Ok(team) : Results.NotFound());
app.MapPost("api/Team", (Team team) =>
{
    team.TeamId = teams.Select(t => t.TeamId).DefaultIfEmpty().Max() + 1;
    team.UserId ??= new int[0];
    team.GameId ??= new int[0];
    team.Game = games.Where(g => team.GameId.Contains(g.GameId)).ToList();
    teams.Add(team);
    return Results.Created("api/Team/" + team.TeamId, team);
});

app.MapPost("api/UserInTeam", (UserInTeam userInTeam) =>
{
    Team team = teams.Find(t => t.TeamId == userInTeam.TeamId);
    if (team == null || !users.Any(u => u.UserId == userInTeam.UserId)) return Results.NotFound();
    if (!team.UserId.Contains(userInTeam.UserId)) team.UserId = team.UserId.Append(userInTeam.UserId).ToArray();
    return Results.Ok(userInTeam);
});
app.MapGet("api/UserInTeam/{userId}", (int userId) => teams.Where(t => t.UserId.Contains(userId)));

app.MapGet("api/Contest", () => contests);
app.MapGet("api/Contest/{id}", (int id) => contests.Find(c => c.ContestId == id) is Contest contest ? Results.Ok(contest) : Results.NotFound());
app.MapPost("api/Contest", (Contest contest) =>
{
    contest.ContestId = contests.Select(c => c.ContestId).DefaultIfEmpty().Max() + 1;
    contests.Add(contest);
    return Results.Created("api/Contest/" + contest.ContestId, contest);
});
app.MapPut("api/Contest/{id}", (int id, Contest contest) =>
{
    int index = contests.FindIndex(c => c.ContestId == id);
    if (index < 0) return Results.NotFound();
    contest.ContestId = id;
    contests[index] = contest;
    return Results.Ok(contest);
});
app.MapPost("api/Contest/{id}", (int id, TeamInContest entry) =>
{
    if (!contests.Any(c => c.ContestId == entry.ContestId) || !teams.Any(t => t.TeamId == entry.TeamId)) return Results.NotFound();
    if (!teamsInContests.Any(e => e.ContestId == entry.ContestId && e.TeamId == entry.TeamId)) teamsInContests.Add(entry);
    return Results.Ok(teamsInContests.Where(e => e.ContestId == entry.ContestId));
});

app.Run("http://localhost:54462");
