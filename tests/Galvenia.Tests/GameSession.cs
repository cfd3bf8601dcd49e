using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// The program as it starts: the server stand-in on a free local port and the player stand-in
    /// running GameMgr, logged in and in the city. Tests drive it with the player's commands.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        /// <summary>The UI root that the screens' pages stand under.</summary>
        public const string Root = "MainUICamera/UIRoot/Root/";
        /// <summary>The warning dialog (a question, a refusal, an error) in front of the screens.</summary>
        public const string Warning = "MainUICamera/UIRoot/FrontRoot/UIShowTips/Confirm/Warning/";
        public readonly string Checkout;
        public readonly string StatePath;
        public readonly GameServer.Server Server;
        public readonly Player.Host Host;
        private readonly string _persistent;
        // The changed copy of the start data that the server reads; deleted at the end.
        private readonly string _changed;

        /// <param name="statePath">the server's data file, a name in stubs/GameServer or a full path; by default initial_state.json</param>
        /// <param name="enterCity">false for a login that is not answered with the city (maintenance, an error)</param>
        public GameSession(string account = "tester", string statePath = null, bool enterCity = true, [CallerFilePath] string file = "")
            : this(account, statePath, null, enterCity, file)
        {
        }

        /// <summary>A session whose server reads a copy of the start data (initial_state.json) with the change made; the copy is deleted at the end.</summary>
        public GameSession(string account, Action<JObject> change, bool enterCity = true, [CallerFilePath] string file = "")
            : this(account, null, change, enterCity, file)
        {
        }

        private GameSession(string account, string statePath, Action<JObject> change, bool enterCity, string file)
        {
            // A new start in the same process: the game's own reset between scenes (TurnScene)
            // clears what its managers hold beyond the engine's objects.
            EngineLoop.Reset();
            new GameObject("TurnScene").AddComponent<TurnScene>();
            EngineLoop.RunFrame();
            Checkout = Player.Host.FindCheckout(Path.GetDirectoryName(file));
            StatePath = Path.Combine(Checkout, "stubs", "GameServer", statePath ?? "initial_state.json");
            if (change != null)
            {
                JObject state = JObject.Parse(File.ReadAllText(StatePath));
                change(state);
                StatePath = _changed = Path.Combine(Path.GetTempPath(), "galvenia-state-" + Guid.NewGuid().ToString("N") + ".json");
                File.WriteAllText(StatePath, state.ToString());
            }
            Server = new GameServer.Server(0, StatePath);
            Server.Output = s => { };
            Server.Start();
            _persistent = Path.Combine(Path.GetTempPath(), "galvenia-test-" + Guid.NewGuid().ToString("N"));
            Host = new Player.Host();
            Host.Output = s => { };
            Host.Start("127.0.0.1:" + Server.Port, account, Path.Combine(Checkout, "Assets"), _persistent);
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

        /// <summary>The server's data, as its file holds it.</summary>
        public JObject State
        {
            get { return JObject.Parse(File.ReadAllText(StatePath)); }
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

        /// <summary>
        /// Clicks the object at the path as the player's click command does, then runs frames. A part that a
        /// server's answer brings is waited for, as a player waits for it to show.
        /// </summary>
        public void Click(string path, int frames = 30)
        {
            FramesUntil(() => Player.Host.FindPath(path) != null, 300);
            Host.Command("click " + path);
            Host.Frames(frames);
        }

        /// <summary>
        /// The text of the label at the path (a whole path, or one under MainUICamera/UIRoot/Root/); fails when
        /// nothing shows there. With hidden, the label may stand in a hidden part (a folded list) of the page
        /// that shows, the whole path's fourth part.
        /// </summary>
        public static string Text(string path, bool hidden = false)
        {
            string[] parts = (path.StartsWith("MainUICamera/") ? path : Root + path).Split(new[] { '/' }, 5);
            GameObject go = GameObject.Find(string.Join("/", parts, 0, hidden ? 4 : parts.Length));
            Transform t = go != null && hidden ? go.transform.Find(parts[4]) : go != null ? go.transform : null;
            Assert.True(t != null, "nothing shown at " + path);
            return t.GetComponent<UILabel>().text;
        }

        /// <summary>The texts of the labels at and under the path (as Text's path), hidden ones too; none when nothing shows there.</summary>
        public static string[] Texts(string path)
        {
            GameObject go = GameObject.Find(path.StartsWith("MainUICamera/") ? path : Root + path);
            return go != null ? Array.ConvertAll(go.GetComponentsInChildren<UILabel>(true), l => l.text) : new string[0];
        }

        /// <summary>The texts of the page's labels, hidden ones too; none when the page does not show.</summary>
        public static string[] Texts(EUIPage page)
        {
            UIData data = UIMgr.Instance.GetPage(page);
            return data != null && data.UIGo != null ? Array.ConvertAll(data.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text) : new string[0];
        }

        /// <summary>Whether the notice shows the text of the key.</summary>
        public static bool Notified(string key)
        {
            return NotifiedText(I18N.T(key));
        }

        /// <summary>Whether the notice shows the text.</summary>
        public static bool NotifiedText(string text)
        {
            return Array.IndexOf(Texts(EUIPage.UI_Notify), text) >= 0;
        }

        /// <summary>The lines that the game logs from now on (the requests it sends, its messages).</summary>
        public static List<string> CaptureLog()
        {
            var logged = new List<string>();
            Application.logMessageReceived += (text, stack, type) => { lock (logged) logged.Add(text); };
            return logged;
        }

        public void Dispose()
        {
            // The server goes first, and the client meets its closed connections while its managers
            // still stand (their callbacks run on the sockets' threads).
            Server.Stop();
            Host.Frames(10);
            // The game's own log-out (it forgets the account's name), before the engine drops the scene.
            Host.Game.RestartGame();
            // The chat's channel outlives the log-out (ChatSytemData is the process's); the next start opens on the kingdom's, as a new process does.
            ChatSytemData.Instance.chatType = ChatMessageType.Kingdom;
            // So do the back key's handlers of the pages that the engine drops unclosed: the next start
            // has none, as a new process has.
            typeof(EventSysteam).GetField("OnClickEscape", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            EngineLoop.Reset();
            Directory.Delete(_persistent, true);
            if (_changed != null)
            {
                File.Delete(_changed);
            }
        }
    }
}
