/*
 * Checks the app's code rules without the service: which scanned texts yield a code, and how
 * ScannedTans stores, deduplicates, re-statuses and deletes captured codes. The constructor gives
 * each test a fresh temporary HOME with a Documents folder. xUnit builds a new instance for every
 * test, so no test sees another's stored codes.
 */
using System;
using System.IO;
using System.Linq;
using PrisaRel.Models;
using Xunit;

namespace PrisaRel.Tests
{
    public class RulesTests
    {
        public RulesTests()
        {
            var home = Directory.CreateTempSubdirectory("prisarel").FullName;
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", home);
        }

        /// <summary>
        /// Lower case is upper-cased, a URL yields the 14 characters after "tan=", and 13
        /// characters give null.
        /// </summary>
        [Theory]
        [InlineData("abcd1234efgh56", "ABCD1234EFGH56")]
        [InlineData("https://zenratia.example/c?tan=K9L8M7N6P5Q4R3", "K9L8M7N6P5Q4R3")]
        [InlineData("ABCD1234EFGH5", null)]
        public void CodeIsFourteenLettersOrDigitsBareOrAfterTan(string text, string code)
        {
            var tan = Tan.IsTan(text);
            Assert.Equal(code, tan == null ? null : tan.Id);
        }

        [Fact]
        public void CapturedCodesKeepTheirStatusAndComeBackNewestFirst()
        {
            var tans = new ScannedTans();
            Assert.True(tans.Add("OLDER000000001", DateTime.Now.AddMinutes(-1)));
            Assert.True(tans.Add("NEWER000000002", DateTime.Now));
            // A code already in the list is refused.
            Assert.False(tans.Add("NEWER000000002", DateTime.Now));

            var older = tans.TanList.Single(t => t.Id == "OLDER000000001");
            // REDEEMED_OTHER turns the code into an Error, and a later UNKNOWN leaves it an Error.
            tans.UpdateTanStatus(older, ZenratiaService.Models.Tan.TanStatus.REDEEMED_OTHER);
            Assert.Equal(Tan.TanTypes.Error, older.TanType);
            tans.UpdateTanStatus(older, ZenratiaService.Models.Tan.TanStatus.UNKNOWN);
            Assert.Equal(Tan.TanTypes.Error, older.TanType);
            // This marks the code as reported, which the stored list below shows as
            // TanTypes.Reported.
            tans.SetTanMailStatus(older);
            // A code no longer captured may be captured again.
            Assert.True(tans.Add("OLDER000000001", DateTime.Now.AddMinutes(1)));

            // A new ScannedTans reads back the stored codes, newest first: the re-added OLDER (+1
            // min), then NEWER (now), then the reported OLDER (−1 min).
            var stored = new ScannedTans().TanList;
            Assert.Equal(new[] { "OLDER000000001", "NEWER000000002", "OLDER000000001" }, stored.Select(t => t.Id));
            Assert.Equal(new[] { Tan.TanTypes.Scanned, Tan.TanTypes.Scanned, Tan.TanTypes.Reported }, stored.Select(t => t.TanType));

            // Deleting the Scanned type removes both scanned entries and keeps only the reported
            // one.
            tans.DeleteList(Tan.TanTypes.Scanned);
            Assert.Equal(Tan.TanTypes.Reported, new ScannedTans().TanList.Single().TanType);
        }
    }
}
