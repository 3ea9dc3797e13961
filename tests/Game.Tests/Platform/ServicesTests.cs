using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using game.common.config;
using game.modules.performance;
using game.modules.phpcount;
using game.modules.vip;
using jalvonia.game.common.manager;
using NativeSdkStandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
using Xunit;

namespace Game.Tests.Platform
{
    /// <summary>
    /// The non-UI services: the start's analytics and performance settings (ShellRoot), and the PHP event log
    /// behind its SendPhpCount switch. The charge and web pay are tested on the running game (RechargeTests, WebPayTests).
    /// </summary>
    [Collection("Engine")]
    public class ServicesTests
    {
        [Fact]
        public void ShellStartReportsAppOpenAndAppliesTheSavedPerformanceSettings()
        {
            // A new folder per run, named by a GUID, gives the shell empty persistent and cache
            // paths; the finally block deletes it whole.
            string root = Path.Combine(Path.GetTempPath(), "services-" + Guid.NewGuid().ToString("N"));
            EngineHost.Reset();
            EngineHost.SetPaths(root, Path.Combine(root, "StreamingAssets"), Path.Combine(root, "persistent"), Path.Combine(root, "cache"));
            EngineHost.RegisterScene("logo", () => { });
            NativeSdk.Register();
            NativeSdk.Calls.Clear();
            AppsFlyer.Sent.Clear();
            try
            {
                // First start: settings chosen from memory (the stand-in has 4096 MB) and saved.
                new GameObject("ShellRoot").AddComponent<ShellRoot>();
                // The checks below expect the start's reporting and settings work to be done after
                // five frames.
                EngineHost.RunFrames(5);
                Assert.Contains("trackRichEvent af_app_open {}", AppsFlyer.Sent);
                Assert.Contains("20 af_app_open", NativeSdk.Calls);
                // hasSettingPerformace (spelled as the code reads it) marks that a first choice
                // was made and stored; the second start relies on it to read the saved values
                // back.
                Assert.Equal(1, PlayerPrefs.GetInt("hasSettingPerformace", 0));
                Assert.Equal(30, PlayerPrefs.GetInt("doaFrameRate", 0));
                Assert.Equal(30, Application.targetFrameRate);
                Assert.Equal(0, QualitySettings.masterTextureLimit);
                Assert.Equal(DOAPerformance.EffectQualityType.high, DOAPerformance.Instance.EffectQuality);

                // The settings page saves high frame rate, low textures and anti-aliasing; the next start reads them back.
                PlayerPrefs.SetInt("doaFrameRate", (int)DOAPerformance.FrameRateType.high);
                PlayerPrefs.SetInt("doaTextureQuality", (int)DOAPerformance.TextureQualityType.low);
                PlayerPrefs.SetInt("doaAntiAlias", (int)DOAPerformance.AntiAliasType.open);
                // Save writes the three choices before the host is reset for the second start.
                PlayerPrefs.Save();
                // The second start repeats the set-up on the same root. It does not register the
                // SDK again or clear its logs, since only the settings are checked this time.
                EngineHost.Reset();
                EngineHost.SetPaths(root, Path.Combine(root, "StreamingAssets"), Path.Combine(root, "persistent"), Path.Combine(root, "cache"));
                EngineHost.RegisterScene("logo", () => { });
                new GameObject("ShellRoot").AddComponent<ShellRoot>();
                EngineHost.RunFrames(5);
                // High frame rate reads back as 60, low textures as a texture limit of 1 (half
                // resolution), and anti-aliasing on as 2 samples. Effect quality was not saved, so
                // it stays high.
                Assert.Equal(60, Application.targetFrameRate);
                Assert.Equal(1, QualitySettings.masterTextureLimit);
                Assert.Equal(2, QualitySettings.antiAliasing);
                Assert.Equal(DOAPerformance.EffectQualityType.high, DOAPerformance.Instance.EffectQuality);
            }
            finally
            {
                // The host is reset before the folder is deleted.
                EngineHost.Reset();
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void FpsOverlayCountsFramesOnlyWhenIsShowFpsIsOne()
        {
            EngineHost.Reset();
            string bin = AppContext.BaseDirectory, root = Path.Combine(Path.GetTempPath(), "services-" + Guid.NewGuid().ToString("N"));
            EngineHost.SetPaths(bin, Path.Combine(bin, "StreamingAssets"), Path.Combine(root, "persistent"), Path.Combine(root, "cache"));
            // The current frame delta is kept and replaced by a fixed 1/16 s, so the count does
            // not depend on the real clock.
            float frameDelta = EngineHost.FrameDelta;
            EngineHost.FrameDelta = 0.0625f;
            try
            {
                // The switch is set before each prefab instance is made, and each instance is
                // checked under the value in force when it was created.
                ConfigurationData.Instance.isShowFps = 1;
                GameObject shown = Object.Instantiate(Resources.Load<GameObject>("Assets/Prefabs/GUI/UIFpsPrefab.prefab"));
                // Frames of 1/16 s: each half-second window counts eight frames after the first, shown doubled.
                EngineHost.RunFrames(15);
                Transform text = shown.transform.Find("Text_fps");
                Assert.True(text.gameObject.activeSelf);
                // Counting the first frame with the eight after it gives nine frames in the
                // window: 9 × 2 = 18.
                Assert.Equal("18", text.GetComponent<UnityEngine.UI.Text>().text);

                ConfigurationData.Instance.isShowFps = 0;
                // With the switch at 0, a new instance keeps Text_fps inactive through the same
                // fifteen frames.
                GameObject hidden = Object.Instantiate(Resources.Load<GameObject>("Assets/Prefabs/GUI/UIFpsPrefab.prefab"));
                EngineHost.RunFrames(15);
                Assert.False(hidden.transform.Find("Text_fps").gameObject.activeSelf);
            }
            finally
            {
                // The switch is turned back on and the saved frame delta restored, whatever the
                // asserts did.
                ConfigurationData.Instance.isShowFps = 1;
                EngineHost.FrameDelta = frameDelta;
                EngineHost.Reset();
            }
        }

        [Fact]
        public void PhpRecordIsPostedOnlyWhenSendPhpCountIsOn()
        {
            // Port 0 lets the system choose a free loopback port; the URL below is built from it,
            // so the manager posts to this listener.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/logger/index.php";
            // Receive starts accepting before anything is posted; its task completes only after
            // one complete request has been read and answered.
            Task<string> received = Receive(listener);
            // _userInfo is non-public, so it is reached by reflection to install a user with a
            // known charid. The old user, server, URL and switch are kept for the finally block.
            FieldInfo userInfo = typeof(UserManager).GetField("_userInfo", BindingFlags.NonPublic | BindingFlags.Instance);
            string oldUrl = PhpCountManager.Instance.phpCountUrl;
            object oldUser = userInfo.GetValue(UserManager.Instance);
            MsgPb.Server oldServer = UserManager.Instance.CurServer;
            bool oldSend = ConfigurationData.Instance.SendPhpCount;
            EngineHost.Reset();
            try
            {
                // charid 42 is the value later searched for in the posted body.
                userInfo.SetValue(UserManager.Instance, new MsgPb.MainUserData { charid = 42, charname = "tester" });
                UserManager.Instance.CurServer = new MsgPb.Server { gamezone = 3 };
                PhpCountManager.Instance.phpCountUrl = url;

                ConfigurationData.Instance.SendPhpCount = false;
                PhpCountManager.Instance.Login();
                // Fifty frames, with 2 ms sleeps between them, give any posting time to reach the
                // socket; the task must still be waiting afterwards.
                for (int i = 0; i < 50 && !received.IsCompleted; i++) { EngineHost.RunFrame(); System.Threading.Thread.Sleep(2); }
                Assert.False(received.IsCompleted, "a record was sent with SendPhpCount off");

                ConfigurationData.Instance.SendPhpCount = true;
                PhpCountManager.Instance.Login();
                // Up to 500 frames are allowed; the loop stops as soon as the request has been
                // received.
                for (int i = 0; i < 500 && !received.IsCompleted; i++) { EngineHost.RunFrame(); System.Threading.Thread.Sleep(2); }
                Assert.True(received.IsCompleted, "no record was sent with SendPhpCount on");
                // The form body is URL-escaped; it is decoded first so the quotes and field names
                // can be matched.
                string body = WWW.UnEscapeURL(received.Result);
                Assert.Contains("POST /logger/index.php", body);
                Assert.Contains("count=", body);
                Assert.Contains("\"desc\":2", body);
                Assert.Contains("42", body);
            }
            finally
            {
                ConfigurationData.Instance.SendPhpCount = oldSend;
                PhpCountManager.Instance.phpCountUrl = oldUrl;
                userInfo.SetValue(UserManager.Instance, oldUser);
                UserManager.Instance.CurServer = oldServer;
                // Stopping the listener ends its accept if nothing ever connected.
                listener.Stop();
                EngineHost.Reset();
            }
        }

        // One HTTP request read whole (headers and form body), answered 200.
        static async Task<string> Receive(TcpListener listener)
        {
            // Only one client is accepted; the using block closes it after the reply.
            using (TcpClient client = await listener.AcceptTcpClientAsync())
            {
                NetworkStream stream = client.GetStream();
                var text = new StringBuilder();
                var buffer = new byte[8192];
                // -1 means the headers have not been parsed yet; after parsing it holds
                // Content-Length, or 0 if there is none.
                int length = -1;
                while (true)
                {
                    string all = text.ToString();
                    // The first blank line (CRLF CRLF) ends the headers; before it arrives,
                    // reading simply continues.
                    int head = all.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    if (head >= 0)
                    {
                        if (length < 0)
                        {
                            length = 0;
                            // The header name "Content-Length:" is 15 characters long, so
                            // Substring(15) is its value.
                            foreach (string line in all.Substring(0, head).Split("\r\n"))
                                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                                    length = int.Parse(line.Substring(15).Trim());
                        }
                        // The body size is the total UTF-8 bytes minus the header characters and
                        // the 4 separator bytes. For example, 100 header characters and 130 bytes
                        // in all leave 26 body bytes, which is enough when the length is 26.
                        if (Encoding.UTF8.GetByteCount(all) - head - 4 >= length) break;
                    }
                    int n = await stream.ReadAsync(buffer, 0, buffer.Length);
                    // A read of 0 means the client closed; whatever arrived is returned.
                    if (n == 0) break;
                    text.Append(Encoding.UTF8.GetString(buffer, 0, n));
                }
                // An empty 200 with Connection: close lets the client's request finish.
                byte[] ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                await stream.WriteAsync(ok, 0, ok.Length);
                return text.ToString();
            }
        }
    }
}
