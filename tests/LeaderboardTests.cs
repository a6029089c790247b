/*
 * Drives the leaderboard panel end to end against a local score server. It finds a free loopback
 * port, starts ScoreServer there and points SCORES_URL at it, then clicks between boards and
 * checks the mode, points, position and table rows. After the server is stopped, a further click
 * must log an error and keep the saved player_id.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class LeaderboardTests
{
    [Fact]
    public void ThePanelRegistersThePlayerSendsTheBestScoreAndShowsTheTable()
    {
        // Port 0 lets the system pick a free port. The listener stops at once so that ScoreServer
        // can bind that same port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        ScoreServer server = new ScoreServer(url);
        using Play play = new Play(("nickname", "Ann"), ("best_score_arcade", 7));
        // This is set after the Play constructor, which points SCORES_URL at its own default, so
        // this is the value the opened scene reads.
        Environment.SetEnvironmentVariable("SCORES_URL", url);
        play.Open("Main Menu");
        Assert.False(Play.Shown("BoardMode"));

        play.Run("click Leaderboard", "wait 0.1");
        Assert.Equal(("ARCADE", "7", "1"), (Play.Text("BoardMode"), Play.Text("MyPoints"), Play.Text("Position")));
        Assert.Equal(1, PlayerPrefs.GetInt("player_id"));
        Assert.Equal(("1", "Ann", "7"), (Play.Text("Row1Pos"), Play.Text("Row1Nick"), Play.Text("Row1Points")));
        Assert.Equal(("-", "-", "-"), (Play.Text("Row2Pos"), Play.Text("Row2Nick"), Play.Text("Row10Points")));

        play.Run("click NextBoard", "wait 0.1");
        Assert.Equal(("HELLGATE", "0"), (Play.Text("BoardMode"), Play.Text("MyPoints")));
        Assert.Equal(("Ann", "0"), (Play.Text("Row1Nick"), Play.Text("Row1Points")));
        play.Run("click NextBoard", "wait 0.1");
        Assert.Equal("ARCADE", Play.Text("BoardMode"));
        play.Run("click PreviousBoard", "wait 0.1");
        Assert.Equal("HELLGATE", Play.Text("BoardMode"));
        Assert.DoesNotContain("error", play.Log);

        server.Stop();
        play.Run("click PreviousBoard", "wait 0.1");
        Assert.Equal("ARCADE", Play.Text("BoardMode"));
        Assert.Contains("There was an error getting the high score", play.Log);
        Assert.Equal(1, PlayerPrefs.GetInt("player_id"));
    }
}
