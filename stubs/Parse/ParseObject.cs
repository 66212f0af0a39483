// Stand-in for the Parse SDK's ParseObject (no Parse package is served on NuGet): SaveAsync POSTs
// the fields as JSON to <PARSE_SERVER_URL>/classes/<className> on the real Parse server that
// stubs/parse-server.sh starts.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse;

public class ParseObject {
    static readonly HttpClient client = new HttpClient();
    readonly string className;
    readonly Dictionary<string, object> fields = new Dictionary<string, object>();

    public ParseObject(string className) {
        this.className = className;
    }

    public object this[string key] {
        set { fields[key] = value; }
    }

    public async Task SaveAsync() {
        string server = Environment.GetEnvironmentVariable("PARSE_SERVER_URL") ?? "http://localhost:1337/parse";
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, server + "/classes/" + className);
        request.Headers.Add("X-Parse-Application-Id", Environment.GetEnvironmentVariable("PARSE_APPLICATION_ID") ?? "saucers");
        request.Content = new StringContent(JsonSerializer.Serialize(fields), Encoding.UTF8, "application/json");
        (await client.SendAsync(request)).EnsureSuccessStatusCode();
    }
}
