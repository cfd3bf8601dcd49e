using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Galvenia.Tests
{
    /// <summary>
    /// The program as it starts: the server stand-in on a free local port and the player stand-in
    /// running GameMgr, logged in and in the city. Jobs' tests drive it with the player's commands.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        public readonly string Root;
        public readonly string StatePath;
        public readonly GameServer.Server Server;
        public readonly Player.Host Host;
        private readonly string _persistent;

        /// <param name="statePath">the server's data file; by default stubs/GameServer/initial_state.json</param>
        /// <param name="enterCity">false for a login that is not answered with the city (maintenance, an error)</param>
        public GameSession(string account = "tester", string statePath = null, bool enterCity = true, [CallerFilePath] string file = "")
        {
            // A new start in the same process: the game's own reset between scenes (TurnScene)
            // clears what its managers hold beyond the engine's objects.
            EngineLoop.Reset();
            new GameObject("TurnScene").AddComponent<TurnScene>();
            EngineLoop.RunFrame();
            Root = Player.Host.FindCheckout(Path.GetDirectoryName(file));
            StatePath = statePath ?? Path.Combine(Root, "stubs", "GameServer", "initial_state.json");
            Server = new GameServer.Server(0, StatePath);
            Server.Output = s => { };
            Server.Start();
            _persistent = Path.Combine(Path.GetTempPath(), "galvenia-test-" + Guid.NewGuid().ToString("N"));
            Host = new Player.Host();
            Host.Output = s => { };
            Host.Start("127.0.0.1:" + Server.Port, account, Path.Combine(Root, "Assets"), _persistent);
            if (enterCity)
            {
                EnterCity();
            }
        }

        /// <summary>Runs frames until the client is in the city (the game's restart makes a new GameMgr).</summary>
        public void EnterCity()
        {
            for (int i = 0; i < 3000 && !Host.Game.m_isEnterGame; i++)
            {
                Host.Frame();
            }
            // The login's data requests are answered after the city shows; the client takes one packet a frame.
            Host.Frames(150);
        }

        /// <summary>Runs frames until the condition holds, at most the given number; whether it holds.</summary>
        public bool FramesUntil(Func<bool> condition, int most = 1500)
        {
            for (int i = 0; i < most && !condition(); i++)
            {
                Host.Frame();
            }
            return condition();
        }

        /// <summary>Clicks the object at the path as the player's click command does, then runs frames.</summary>
        public void Click(string path, int frames = 30)
        {
            Host.Command("click " + path);
            Host.Frames(frames);
        }

        public void Dispose()
        {
            // The server goes first, and the client meets its closed connections while its managers
            // still stand (their callbacks run on the sockets' threads).
            Server.Stop();
            Host.Frames(10);
            // The game's own log-out (it forgets the account's name), before the engine drops the scene.
            Host.Game.RestartGame();
            EngineLoop.Reset();
            Directory.Delete(_persistent, true);
        }
    }
}
