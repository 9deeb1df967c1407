/*
 * Downloads a URL over TLS 1.2 using HTTP Basic credentials and returns the response body decoded
 * as UTF-8 text. The user agent carries the caller's version string.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace epcLibList
{
    public class WebPageLoader
    {
		public static string LoadHttpPageWithBasicAuthentication(string url, string username, string password, string LLver)
		{
		    Uri urlobj = new Uri(url);
		    ServicePointManager.Expect100Continue = true;
		    // These ServicePointManager settings are process-wide, so they also apply to every
		    // later request in the process.
		    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
		    WebRequest request = WebRequest.Create(urlobj);
		    HttpWebRequest requestwithuseragent = (HttpWebRequest)request;
		    requestwithuseragent.UserAgent = "LibraryLoaderV" + LLver;
		    NetworkCredential networkCredential = new NetworkCredential(username,password);
		    CredentialCache credentialCache = new CredentialCache();
		    // The cache entry matches only this URL prefix and the Basic scheme.
		    credentialCache.Add(urlobj,"Basic",networkCredential);
		    requestwithuseragent.PreAuthenticate = true;
		    requestwithuseragent.Credentials = credentialCache;
		    // GetResponse throws WebException for error status codes, so non-success replies reach
		    // the caller as exceptions rather than as content.
		    using (WebResponse response = request.GetResponse())
		    {
		        Stream stream = response.GetResponseStream() ;
		        StreamReader streamReader = new StreamReader(stream, System.Text.Encoding.UTF8);
		        string htmlContent = streamReader.ReadToEnd();
		        stream.Close();
		        response.Close();
		        return htmlContent;
		    }
		}

    }
}
