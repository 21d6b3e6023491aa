/*
 * Starts the in-memory service replacement once per test run on a loopback port and points the app
 * at it through an environment variable. It then gives each test a Phone over its own data folder,
 * optionally already logged in. Server is lazy, so the service starts on the first use of State,
 * Start or LoggedIn. Tests run one at a time because they share this service state and the process
 * environment.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using PrisaRel.Device;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrisaRel.Tests
{
    /// <summary>
    /// The app as the shell starts it: the service replacement on a free loopback port, a fresh
    /// data folder, LoaderActivity first.
    /// </summary>
    static class App
    {
        /// <summary>
        /// Port 0 makes the OS choose a free port, so server.Urls is read only after StartAsync has
        /// bound it.
        /// </summary>
        static readonly Lazy<ZenratiaServer.State> Server = new Lazy<ZenratiaServer.State>(() =>
        {
            ZenratiaServer.State state;
            var server = ZenratiaServer.Server.Build(new[] { "--urls", "http://127.0.0.1:0" }, out state);
            server.StartAsync().Wait();
            Environment.SetEnvironmentVariable("ZENRATIA_SERVICE_URL", server.Urls.First() + "/backend/api/member/v1/MEMBER/");
            return state;
        });

        public static ZenratiaServer.State State { get { return Server.Value; } }

        public static Phone Start(string dataFolder = null)
        {
            // Reading Server.Value starts the service and sets ZENRATIA_SERVICE_URL before the
            // Phone is built.
            var state = Server.Value;
            dataFolder = dataFolder ?? Directory.CreateTempSubdirectory("prisarel").FullName;
            return new Phone(typeof(LoaderActivity).Assembly, dataFolder);
        }

        /// <summary>Logs in on the Login screen; Main opens.</summary>
        public static Phone LoggedIn(string user = "anna", string password = "geheim")
        {
            var phone = Start();
            phone.Run("type Login_EnterLoginMain " + user);
            phone.Run("type Login_EnterLoginPassword " + password);
            Assert.Contains("== MainActivity", phone.Run("click Login_EnterLoginButton"));
            return phone;
        }

        public static string Documents(string file)
        {
            // HOME is read on every call, so the path follows whatever HOME the current test has
            // set.
            return Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Documents", file);
        }
    }
}
