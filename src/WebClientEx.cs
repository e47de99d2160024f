using System;
using System.Net;

namespace resultDownloader
{
    /// <summary>
    /// A WebClient that hands its CookieContainer to each request, so the cookies in it are sent.
    /// </summary>
    class WebClientEx : WebClient
    {
        public CookieContainer CookieContainer { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            if (request is HttpWebRequest httpRequest)
            {
                httpRequest.CookieContainer = this.CookieContainer;
            }
            return request;
        }
    }
}
