/*
 * Runs the download job against a local results server and checks what lands on disk. The static
 * constructor starts the server once, on the port from the configured ResultsUrl, with a known
 * session value. Each test then gets a fresh working directory. Fetch sends the iksm_session
 * cookie through WebClientEx, and the view model's GetDetailBattleDatas writes each battle to
 * ../resultData/.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using Xunit;

namespace resultDownloader.Tests
{
    /// <summary>
    /// The download job against the results-service stand-in. DownloadCommand's body shows WPF
    /// message boxes, which don't run here, so these walk its path with the same calls.
    /// </summary>
    public class DownloadTests
    {
        const string Session = "test-session";

        static readonly string Url = ConfigurationManager.AppSettings["ResultsUrl"];

        static readonly string Records = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "records");

        static DownloadTests()
        {
            // The port comes from the same ResultsUrl that Fetch requests, so the client and the
            // server agree.
            ResultServer.Program.Start(new Uri(Url).Port, Session);
        }

        public DownloadTests()
        {
            // The view model writes to ../resultData/ from the working directory.
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "app");
            Directory.CreateDirectory(work);
            Environment.CurrentDirectory = work;
            Directory.CreateDirectory("../resultData/");
        }

        static string Fetch(string session)
        {
            using (var wc = new WebClientEx())
            {
                wc.CookieContainer = new CookieContainer();
                // The server answers 403 unless this cookie's value equals the session it was
                // started with.
                wc.CookieContainer.Add(new Uri(Url), new Cookie("iksm_session", session));
                return wc.DownloadString(Url);
            }
        }

        static T Parse<T>(string json)
        {
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(ms);
            }
        }

        [Fact]
        public void SavesEveryBattleRecordUnchanged()
        {
            var vm = new MainWindowViewModel { Iksm = Session };
            ResultJson list = Parse<ResultJson>(Fetch(Session));

            // The server lists every .json file in records, so the two counts match only when that
            // folder holds nothing else.
            Assert.Equal(Directory.GetFiles(Records).Length, list.Results.Count);
            foreach (BattleResult battle in list.Results)
            {
                vm.GetDetailBattleDatas(battle.BattleNumber);

                string saved = File.ReadAllText("../resultData/" + battle.BattleNumber + ".json");
                Assert.Equal(File.ReadAllText(Path.Combine(Records, battle.BattleNumber + ".json")), saved);
                Assert.Equal(battle.BattleNumber, Parse<DetailsBattleData>(saved).BattleNumber);
            }
        }

        [Fact]
        public void WrongSessionIsRefusedAndSavesNothing()
        {
            const string session = "wrong-session";
            // WebClient turns the 403 into a WebException, whose Response still carries the
            // status.
            var refused = Assert.Throws<WebException>(() => Fetch(session));
            Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)refused.Response).StatusCode);

            new MainWindowViewModel { Iksm = session }.GetDetailBattleDatas("1201");
            // This holds only because the constructor made the folder new and empty.
            Assert.Empty(Directory.GetFiles("../resultData/"));
        }
    }
}
