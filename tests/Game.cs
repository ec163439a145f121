// The harness every test uses: a stand-in server on free ports, a fresh engine, the game's static
// state as at the first game, the scenes and the player's credentials as the start sets them, and the
// start's commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Host;
using StandIn;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    public readonly List<string> Log = new List<string>();
    readonly StandInServer server;
    readonly StringWriter serverLog = new StringWriter();
    readonly TextWriter serverLogWriter;

    // Every static field of the game's scripts (singletons, session, settings, static events) as it
    // was before the first game; each game starts from it.
    static readonly Dictionary<FieldInfo, object> statics = typeof(Splash).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<"))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
    static readonly string webAuthority = new Uri(ServiceURL.BaseURL).Authority;

    // replyFiles: names under tests/replies, merged; none = no server at all (nothing answers).
    public Game(string scene, params string[] replyFiles) : this(scene, null, replyFiles) { }

    // room: the table room a table scene joins (null: the start's default, see Program.SetTable).
    public Game(string scene, string room, string[] replyFiles)
    {
        SmartFoxConnection.Connection?.Disconnect();
        EngineHost.Reset();
        foreach (var s in statics)
            s.Key.SetValue(null, s.Value is ICollection c && !(s.Value is Array) ? Activator.CreateInstance(s.Value.GetType(), c) : s.Value is Array a ? a.Clone() : s.Value);
        Debug.LogSink = line => { lock (Log) Log.Add(line); };
        int tcp = FreePort(), http = FreePort();
        if (replyFiles.Length > 0)
        {
            server = new StandInServer(replyFiles.Select(f => Path.Combine(AppContext.BaseDirectory, "replies", f)), tcp, http);
            server.Log = serverLogWriter = TextWriter.Synchronized(serverLog);
            server.Start();
        }
        ServerData._ServerPort = tcp;
        foreach (var f in typeof(ServiceURL).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(string)))
            f.SetValue(null, ((string)f.GetValue(null))?.Replace(webAuthority, "127.0.0.1:" + http));
        Scenes.RegisterAll();
        Program.SetCredentials();
        Program.SetTable(scene, null, room);
        EngineHost.LoadScene(scene);
        EngineHost.Frame();
    }

    public string Do(string command) => Commands.Execute(command);
    public string Show() => Commands.Show();
    public bool Until(Func<bool> done, float seconds = 300) => EngineHost.RunUntil(done, seconds);
    public bool Logged(string part) { lock (Log) return Log.Any(l => l.Contains(part)); }
    // What the stand-in server received and sent ("<- user {request}", "-> user {reply}").
    public string ServerLog() { if (serverLogWriter == null) return ""; lock (serverLogWriter) return serverLog.ToString(); }

    public void Dispose()
    {
        SmartFoxConnection.Connection?.Disconnect();
        SmartFoxConnection.Connection = null;
        server?.Stop();
        EngineHost.Reset();
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}
