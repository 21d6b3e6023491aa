/*
 * Declares a service contract in which every operation except SetCredentials returns void and
 * passes its outcome to a callback whose parameters are a result value and an Exception.
 */
using System;
using System.Collections.Generic;
using PrisaRel.ZenratiaService.Models;

namespace PrisaRel.ZenratiaService
{
    public interface IService
    {
        void SetCredentials(string myUsername, string myPassword);
        void GetAccount(Action<Account, Exception> callback);
        /// <summary>
        /// Unlike the overload above, this one takes the username and password with each call.
        /// </summary>
        void GetAccount(Action<Account, Exception> callback, string myUsername, string myPassword);
        void GetBalance(Action<Balance, Exception> callback);
        void GetTransactions(Action<List<Transaction>, Exception> callback);
        void RedeemTan(Action<Tan, Exception> callback, string tan);
        void ContactTan(Action<string, Exception> callback, string tan, string message);
        void SendStatistic(Action<string, Exception> callback, string version, string modelNumber, string model, string screenResolution, string dpi);
    }
}
