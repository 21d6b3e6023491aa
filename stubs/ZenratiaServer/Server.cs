// Working replacement of the zenratia member service (the real one can't be reached here): the
// six calls PrisaRel makes, HTTP basic auth, state in memory seeded from zenratia.json.
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace ZenratiaServer
{
    public class Member
    {
        public string Password { get; set; }
        public int MemberId { get; set; }
        public string Email { get; set; }
        public string Username { get; set; }
        public string Gender { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LanguageCode { get; set; }
        public Balance Balance { get; set; }
        public List<Transaction> Transactions { get; set; }
    }

    public class Balance
    {
        public int AvailableMiles { get; set; }
        public int PreliminaryMiles { get; set; }
        public int ExpiringMiles { get; set; }
        public DateTime ExpiryDate { get; set; }
    }

    public class Transaction
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public string PartnerAlias { get; set; }
        public string PromotionAlias { get; set; }
        public int ZenratiaAmount { get; set; }
        public string PostingType { get; set; }
    }

    public class Code
    {
        public string Tan { get; set; }
        public int Miles { get; set; }
        public string Partner { get; set; }
        public int RedeemedBy { get; set; }
    }

    public class State
    {
        public string MinimumVersion { get; set; }
        public List<Member> Members { get; set; }
        public List<Code> Codes { get; set; }
        public List<Dictionary<string, string>> Reports { get; } = new();
        public List<Dictionary<string, string>> Statistics { get; } = new();
    }

    public static class Server
    {
        const string Base = "/backend/api/member/v1/MEMBER/account";

        /// <summary>The service on the given URLs (--urls), seeded from --data or zenratia.json.</summary>
        public static WebApplication Build(string[] args, out State state)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.ClearProviders();
            builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
            var dataFile = builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "zenratia.json");
            var data = JsonSerializer.Deserialize<State>(File.ReadAllText(dataFile));
            state = data;
            var app = builder.Build();

            // The app joins "/account/..." to a base ending in "/": empty segments are dropped.
            app.Use((context, next) =>
            {
                context.Request.Path = Regex.Replace(context.Request.Path.Value ?? "", "/{2,}", "/");
                return next();
            });
            app.UseRouting();

            app.MapGet(Base + "/account", (HttpRequest request) => WithMember(data, request, m => Results.Json(new
            {
                m.MemberId, m.Email, m.Username, m.Gender, m.FirstName, m.LastName, m.LanguageCode
            })));
            app.MapGet(Base + "/balance", (HttpRequest request) => WithMember(data, request, m => Results.Json(m.Balance)));
            app.MapGet(Base + "/transactions", (HttpRequest request) => WithMember(data, request, m => Results.Json(m.Transactions)));
            app.MapPut(Base + "/redeemTan/{tan}", (HttpRequest request, string tan) => WithMember(data, request, m => Results.Json(Redeem(data, m, tan))));
            app.MapPost(Base + "/notifyRedeemedTan/{tan}", (HttpRequest request, string tan) => WithMember(data, request, m =>
            {
                var report = Form(request);
                report["tan"] = tan;
                report["member"] = m.Username;
                lock (data) data.Reports.Add(report);
                return Results.Ok();
            }));
            app.MapPost(Base + "/additionalInformation", (HttpRequest request) => WithMember(data, request, m =>
            {
                var statistic = Form(request);
                lock (data) data.Statistics.Add(statistic);
                Version version, minimum;
                var outdated = Version.TryParse(statistic.GetValueOrDefault("version"), out version)
                               && Version.TryParse(data.MinimumVersion, out minimum) && version < minimum;
                return Results.Json(new
                {
                    Message = outdated ? string.Format("Bitte aktualisieren Sie die App auf Version {0}.", data.MinimumVersion) : ""
                });
            }));
            return app;
        }

        static void Main(string[] args)
        {
            State state;
            Build(args, out state).Run();
        }

        /// <summary>Unknown user or wrong password: 401.</summary>
        static IResult WithMember(State data, HttpRequest request, Func<Member, IResult> action)
        {
            var header = request.Headers.Authorization.ToString();
            if (header.StartsWith("Basic "))
            {
                var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(':', 2);
                var member = data.Members.FirstOrDefault(m => pair.Length == 2 && m.Username == pair[0] && m.Password == pair[1]);
                if (member != null)
                    lock (data) return action(member);
            }
            return Results.Unauthorized();
        }

        static Dictionary<string, string> Form(HttpRequest request)
        {
            return request.HasFormContentType ? request.Form.ToDictionary(f => f.Key, f => f.Value.ToString()) : new Dictionary<string, string>();
        }

        /// <summary>A redeemed code becomes a pending (YELLOW) booking of its miles.</summary>
        static string Redeem(State data, Member member, string tan)
        {
            var code = data.Codes.FirstOrDefault(c => string.Equals(c.Tan, tan, StringComparison.OrdinalIgnoreCase));
            if (code == null)
                return "NOT_FOUND";
            if (code.RedeemedBy != 0)
                return code.RedeemedBy == member.MemberId ? "REDEEMED_SELF" : "REDEEMED_OTHER";
            code.RedeemedBy = member.MemberId;
            member.Balance.PreliminaryMiles += code.Miles;
            member.Transactions.Add(new Transaction
            {
                Id = data.Members.SelectMany(m => m.Transactions).Select(t => t.Id).DefaultIfEmpty().Max() + 1,
                Date = DateTime.Today,
                PartnerAlias = code.Partner,
                PromotionAlias = "Code " + code.Tan,
                ZenratiaAmount = code.Miles,
                PostingType = "YELLOW"
            });
            return "SUCCESS";
        }
    }
}
