/*
 * Downloads battle JSON in two steps: DownloadCommand fetches the result list from the ResultsUrl
 * setting with Iksm sent as the iksm_session cookie, parses it into ResultJson, and calls
 * GetDetailBattleDatas for each battle number. GetDetailBattleDatas fetches that battle's JSON and
 * saves it unparsed under ../resultData. Requests run one after another, and a message box reports
 * the result.
 */
using Prism.Commands;
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows;

namespace resultDownloader
{
    class MainWindowViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DelegateCommand DownloadCommand { get; private set; }

        /// <summary>
        /// Sent as the iksm_session cookie value and read afresh on every request; setting it
        /// raises no PropertyChanged.
        /// </summary>
        public string Iksm { get; set; }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public MainWindowViewModel()
        {
            this.DownloadCommand = new DelegateCommand(() =>
            {

                // フォルダ作る
                string folderPath = "../resultData/";
                // Relative to the process's current directory, not the program's folder;
                // GetDetailBattleDatas writes to this same path.
                if (!Directory.Exists(folderPath))
                {
                    var di = new DirectoryInfo(folderPath);
                    di.Create();
                }


                string url = ConfigurationManager.AppSettings["ResultsUrl"];

                using (var wc = new WebClientEx())
                {
                    try
                    {
                        wc.CookieContainer = new CookieContainer();
                        var cookie = new Cookie("iksm_session", this.Iksm);
                        // Adding through the Uri scopes the cookie to that URL. A missing
                        // ResultsUrl setting gives a null url, so this throws and the catch shows
                        // the failure message.
                        wc.CookieContainer.Add(new Uri(url), cookie);

                        string json = wc.DownloadString(url);

                        //文字列をbyte型配列に変換
                        Byte[] data_Byte = Encoding.UTF8.GetBytes(json);

                        DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(ResultJson));
                        using (MemoryStream ms = new MemoryStream(data_Byte))
                        {
                            //DataContractJsonSerializerを利用してオブジェクトを構築
                            ResultJson parsedResultJson = (ResultJson)serializer.ReadObject(ms);

                            // A response without a results key leaves Results null, so Count
                            // throws and the failure message is shown. Each detail download
                            // catches its own errors, so one failed battle does not stop the loop.
                            for (int i = 0; i < parsedResultJson.Results.Count; i++)
                            {
                                this.GetDetailBattleDatas(parsedResultJson.Results[i].BattleNumber);
                            }

                        }



                        MessageBox.Show("ダウンロードに成功しました！");
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("ダウンロードに失敗しました。");
                        return;
                    }
                }
            });
        }

        public void GetDetailBattleDatas(string battleNumber)
        {
            // For example, battle number 1234 requests ResultsUrl followed by /1234 and is saved
            // as ../resultData/1234.json.
            string url = ConfigurationManager.AppSettings["ResultsUrl"] + "/" + battleNumber;

            using (var wc = new WebClientEx())
            {
                wc.CookieContainer = new CookieContainer();
                var cookie = new Cookie("iksm_session", this.Iksm);
                wc.CookieContainer.Add(new Uri(url), cookie);
                try
                {
                    string json = wc.DownloadString(url);

                    // append is false, so downloading the same battle again overwrites its file.
                    using (StreamWriter sw = new StreamWriter("../resultData/" + battleNumber + ".json", false, Encoding.UTF8))
                    {
                        sw.Write(json);
                    }
                }
                catch (Exception)
                {
                    return;
                }

            }
        }
    }
}
