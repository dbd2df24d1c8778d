using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The rules that the jobs rest on, beyond each job's own path.
public class Rules
{
    [Fact]
    public void RandomPlayPicksOnceMoreWhenThePickIsTheTrackJustPlayed()
    {
        Load("menu");
        MusicPlayer.Instance.musicPlayerMode = MusicPlayerMode.RandomPlay;
        MusicPlayer.Instance.playlist = new[] { new AudioClip("a", Time.deltaTime), new AudioClip("b", Time.deltaTime) };
        Host.Run(4);

        // One track a frame: a repeat needs both picks to hit the track just played, a quarter of
        // the time, where a pick that ignored it would repeat half of the time.
        string[] played = Printed("sound:");
        int repeats = Enumerable.Range(1, played.Length - 1).Count(i => played[i] == played[i - 1]);
        Assert.True(played.Length > 150 && played.Distinct().Count() == 2);
        Assert.InRange(repeats, 20, 75);
    }
}
