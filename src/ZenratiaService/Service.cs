/*
 * Client for a member-account REST backend built on RestSharp. Each call sets the process-wide
 * certificate validation callback, creates a new RestClient with HTTP Basic credentials, and
 * appends a path to ServiceBaseUrl. It then runs the request asynchronously and reports to the
 * caller through a result-and-exception callback. Credentials come from the constructor or
 * SetCredentials and are read each time a request is built, except in the GetAccount overload that
 * takes its own. Handlers that check the status turn a non-OK response into a null result with no
 * exception, and an exception thrown while handling a response produces a null result with that
 * exception.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using RestSharp;
using RestSharp.Authenticators;
using PrisaRel.ZenratiaService.Models;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace PrisaRel.ZenratiaService
{
    public class Service : IService
    {
        /// <summary>
        /// Read once at type initialisation from ZENRATIA_SERVICE_URL, falling back to the built-in
        /// default. Paths are appended by plain string formatting with no separator handling.
        /// </summary>
        private static readonly string ServiceBaseUrl = System.Environment.GetEnvironmentVariable("ZENRATIA_SERVICE_URL") ?? "https://service.example/backend/api/member/v1/MEMBER/";
        /// <summary>
        /// Sent as the "site" parameter by ContactTan and SendStatistic.
        /// </summary>
        private const string ContactDomain = "DOW";

        private string _username;
        private string _password;

        /// <summary>
        /// The parameterless form leaves both credentials null until SetCredentials is called.
        /// </summary>
        public Service()
        {
            SetCredentials(null, null);
        }

        public Service(string myUsername, string myPassword)
        {
            SetCredentials(myUsername, myPassword);
        }

        public void SetCredentials(string myUsername, string myPassword)
        {
            this._username = myUsername;
            this._password = myPassword;
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reported no SSL policy errors, so
        /// the standard chain and name checks still decide.
        /// </summary>
        public static bool Validator(System.Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        public void GetAccount(Action<Account, Exception> callback)
        {
            // ServicePointManager is static, so this assignment applies to every HTTP connection
            // in the process, not just this request.
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            var client = new RestClient();
            client.Authenticator = new HttpBasicAuthenticator(_username, _password);

            var request = new RestRequest(String.Format("{0}{1}", ServiceBaseUrl, "/account/account"));

            client.ExecuteAsync<Account>(request, response =>
            {
                try
                {
                    // A non-OK status yields (null, null), so callers must treat a null result
                    // without an exception as a failed request.
                    callback(response.StatusCode == System.Net.HttpStatusCode.OK ? response.Data : null, null);
                }
                catch (Exception ex)
                {
                    // The try also wraps the caller's callback, so if that callback throws, it is
                    // invoked a second time, now with (null, ex).
                    callback(null, ex);
                }
            });
        }

        /// <summary>
        /// Uses the given credentials for this one request without changing the stored ones.
        /// </summary>
        public void GetAccount(Action<Account, Exception> callback, String myUsername, String myPassword)
        {
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            var client = new RestClient();
            client.Authenticator = new HttpBasicAuthenticator(myUsername, myPassword);

            var request = new RestRequest(String.Format("{0}{1}", ServiceBaseUrl, "/account/account"));

            client.ExecuteAsync<Account>(request, response =>
            {
                try
                {
                    callback(response.StatusCode == System.Net.HttpStatusCode.OK ? response.Data : null, null);
                }
                catch (Exception ex)
                {
                    callback(null, ex);
                }
            });
        }

        public void GetBalance(Action<Balance, Exception> callback)
        {
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            var client = new RestClient();
            client.Authenticator = new HttpBasicAuthenticator(_username, _password);

            var request = new RestRequest(String.Format("{0}{1}", ServiceBaseUrl, "/account/balance"));

            client.ExecuteAsync<Balance>(request, response =>
            {
                try
                {
                    callback(response.StatusCode == System.Net.HttpStatusCode.OK ? response.Data : null, null);
                }
                catch (Exception ex)
                {
                    callback(null, ex);
                }
            });
        }

        /// <summary>
        /// The body is deserialised as a list of Transaction, with the same OK-or-null rule as
        /// GetAccount.
        /// </summary>
        public void GetTransactions(Action<List<Transaction>, Exception> callback)
        {
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            var client = new RestClient();
            client.Authenticator = new HttpBasicAuthenticator(_username, _password);

            var request = new RestRequest(String.Format("{0}{1}", ServiceBaseUrl, "/account/transactions"));

            client.ExecuteAsync<List<Transaction>>(request, response =>
            {
                try
                {
                    callback(response.StatusCode == System.Net.HttpStatusCode.OK ? response.Data : null, null);
                }
                catch (Exception ex)
                {
                    callback(null, ex);
                }
            });
        }

        /// <summary>
        /// Redeems a valid TAN
        /// </summary>
        public void RedeemTan(Action<Tan, Exception> callback, string tan)
        {
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            var client = new RestClient();
            client.Authenticator = new HttpBasicAuthenticator(_username, _password);

            var request = new RestRequest(String.Format("{0}{1}", ServiceBaseUrl, "/account/redeemTan/{tan}"), Method.PUT);
            // Fills the {tan} placeholder in the path with the given value.
            request.AddUrlSegment("tan", tan);

            client.ExecuteAsync(request, response =>
            {
                try
                {
                    // The status code is not checked here. The body is expected to be an enum name
                    // wrapped in one character on each side, which is stripped before parsing as
                    // Tan.TanStatus. A body shorter than two characters, or a name that is not a
                    // member, throws and is reported as (null, ex).
                    var status = (Tan.TanStatus) Enum.Parse(typeof (Tan.TanStatus), response.Content.Substring(1, response.Content.Length - 2));
                    callback(new Tan
                                 {
                                     Id = tan,
                                     Status =  status
                                 }, null);
                }
                catch (Exception ex)
                {
                    callback(null, ex);
                }
            });
        }

        /// <summary>
        /// Send a message if a valid tan isn't working
        /// </summary>
        public void ContactTan(Action<string, Exception> callback, string tan, string message)
        {
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            var client = new RestClient();
            client.Authenticator = new HttpBasicAuthenticator(_username, _password);

            var request = new RestRequest(String.Format("{0}{1}", ServiceBaseUrl, "/account/notifyRedeemedTan/{tan}"), Method.POST);
            request.AddUrlSegment("tan", tan);
            // For a POST, RestSharp sends these plain parameters as form fields in the request
            // body.
            request.AddParameter("comment", message);
            request.AddParameter("site", ContactDomain);

            client.ExecuteAsync(request, response =>
            {
                try
                {
                    // Success is reported as the string "OK", the name of HttpStatusCode.OK, and
                    // the response body is ignored.
                    callback(response.StatusCode == System.Net.HttpStatusCode.OK ? HttpStatusCode.OK.ToString() : null, null);
                }
                catch (Exception ex)
                {
                    callback(null, ex);
                }
            });
        }

        /// <summary>
        /// Send additional statistics Informations
        /// </summary>
        public void SendStatistic(Action<string, Exception> callback, string version, string modelNumber, string model,
                                  string screenResolution, string dpi)
        {
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            var client = new RestClient();
            client.Authenticator = new HttpBasicAuthenticator(_username, _password);

            // Forces the response content type to JSON before deserialisation, so StatResult is
            // parsed as JSON whatever content type the server declares.
            var request = new RestRequest(String.Format("{0}{1}", ServiceBaseUrl, "/account/additionalInformation"), Method.POST)
            {
                OnBeforeDeserialization = resp => { resp.ContentType = "application/json"; }
            };

            // The OS release and the manufacturer come from the device's Build constants rather
            // than from the caller.
            var operationSystem = Build.VERSION.Release;
            var vendorId = Build.Manufacturer;

            request.AddParameter("version", version);
            request.AddParameter("site", ContactDomain);
            request.AddParameter("modelNumber", model + " " + modelNumber);
            request.AddParameter("model", modelNumber);
            request.AddParameter("screenResolution", screenResolution);
            request.AddParameter("operationSystem", String.Format("Android {0}", operationSystem));
            request.AddParameter("vendorId", vendorId);
            request.AddParameter("dpi", dpi);

            client.ExecuteAsync<StatResult>(request, response =>
            {
                try
                {
                    // Reads Message from the deserialised StatResult. If Data is null, that access
                    // throws and the catch reports it as (null, ex).
                    callback(response.StatusCode == System.Net.HttpStatusCode.OK ? response.Data.Message : null, null);
                }
                catch (Exception ex)
                {
                    callback(null, ex);
                }
            });
        }
    }
}
