/*
 * Loads the over scene with fixed round statistics, then polls the Parse server's GameData class
 * for an object with this round's score and checks its fields.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// Needs the Parse server of stubs/parse-server.sh.
public class UploadTests : Game {
    [Fact]
    public async Task GameOverSavesTheRoundsStatisticsAsAGameDataObject() {
        // A random multiple of 100, from 100000 to 99999900, makes the query match only this run's
        // object.
        int score = 100 * new System.Random().Next(1000, 1000000);
        DigitDisplay.score = score;
        DigitDisplay.shootTimes = 4;
        DigitDisplay.hitedTimes = 3;
        Application.LoadLevel("over");
        Run("", "");

        HttpClient parse = new HttpClient();
        parse.DefaultRequestHeaders.Add("X-Parse-Application-Id", "saucers");
        string query = "http://localhost:1337/parse/classes/GameData?where=" + Uri.EscapeDataString("{\"score\":" + score + "}");
        JsonElement saved = default;
        // Up to 50 polls 100 ms apart, about five seconds, stopping at the first non-empty result.
        for (int i = 0; i < 50 && saved.ValueKind == JsonValueKind.Undefined; i++) {
            await Task.Delay(100);
            foreach (JsonElement found in JsonDocument.Parse(await parse.GetStringAsync(query)).RootElement.GetProperty("results").EnumerateArray()) saved = found;
        }
        string[] fields = { "resolution", "UFOSize", "MissileSpeed", "shootTimes", "hittedTimes", "hitRate" };
        // 3 hits out of 4 shots gives the 75.00 hit rate.
        Assert.Equal("800*600 0.4 100 4 3 75.00", string.Join(" ", fields.Select(f => saved.GetProperty(f).ToString())));
    }
}
