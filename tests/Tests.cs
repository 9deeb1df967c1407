/*
 * Checks the library list against folders registered in the stub application, and checks the page
 * loader against a local HttpListener that requires Basic authentication.
 */
using System;
using System.Net;
using System.Text;
using easypc;
using epcLibList;
using Xunit;

public class Tests
{
    [Fact]
    public void GetlibJoinsLastFolderNamesOfOneType()
    {
        // Registrations stay in a static dictionary across tests, so each test uses its own type
        // number; each path gives its last folder name, trailing backslash kept, joined by a
        // slash.
        ApplicationClass.Register(1, @"C:\Lib\Parts\", @"C:\Lib\Cells\");
        Assert.Equal(@"Parts\/Cells\", LibraryList.getlib(1));
        Assert.Equal("", LibraryList.getlib(2));
    }

    [Fact]
    public void GeterrorGivesErrorOfTypeWithNoLibraries()
    {
        // Registering no paths leaves the stub's first lookup with nothing to return, so it sets
        // the error text.
        ApplicationClass.Register(3);
        LibraryList.getlib(3);
        Assert.Equal("No libraries of type 3", LibraryList.geterror());
    }

    [Fact]
    public void LoadsPageWithBasicCredentialsAndUserAgent()
    {
        var listener = new HttpListener { AuthenticationSchemes = AuthenticationSchemes.Basic };
        listener.Prefixes.Add("http://127.0.0.1:48213/");
        listener.Start();
        // The callback serves one request, echoing name, password and user agent joined by colons,
        // so the expected text shows the version argument appended to LibraryLoaderV.
        listener.BeginGetContext(result =>
        {
            var context = listener.EndGetContext(result);
            var identity = (HttpListenerBasicIdentity)context.User.Identity;
            var body = Encoding.ASCII.GetBytes(identity.Name + ":" + identity.Password + ":" + context.Request.UserAgent);
            context.Response.Close(body, true);
        }, null);
        string page = WebPageLoader.LoadHttpPageWithBasicAuthentication("http://127.0.0.1:48213/", "user", "secret", "7");
        listener.Stop();
        Assert.Equal("user:secret:LibraryLoaderV7", page);
    }

    [Fact]
    public void NonHttpAddressThrows()
    {
        Assert.Throws<InvalidCastException>(() => WebPageLoader.LoadHttpPageWithBasicAuthentication("ftp://127.0.0.1/", "user", "secret", "7"));
    }
}
