/*
 * Drives the site's catalogue APIs end to end through the Site helper. Each test makes its rows
 * unique with Site.Unique and saves them through save actions or straight into the database. It
 * then reads them back through list, getbyid and getsingle actions, checking paging, filters,
 * ordering and the refusal of writes sent without credentials. Result folds save and delete
 * answers into OK or FAIL. The KTTV test reads notifications from the trace.
 */
namespace HydroMeteorology.Web.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;
    using Dapper;
    using Newtonsoft.Json.Linq;
    using WaterResource.Data.Dto;
    using Xunit;

    public class CatalogueTests
    {
        /// <summary>"OK" for "OK" or a saved DTO, "FAIL" for "FAIL" or null.</summary>
        private static string Result(JToken answer)
        {
            // Any other token, such as null, a number or a boolean, counts as FAIL. Any string is
            // returned as it stands, so an unexpected message shows up in the failed assertion.
            return answer.Type == JTokenType.String ? (string)answer : answer.Type == JTokenType.Object ? "OK" : "FAIL";
        }

        private static double JavaScriptTime(int year)
        {
            // Gives milliseconds from the Unix epoch to 1 January of the year, as JavaScript
            // counts them. For example, 2020 is 18262 days later, which gives 1577836800000.
            return (new DateTime(year, 1, 1) - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        [Fact]
        public void EveryApiControllerAnswersItsTest()
        {
            // Collects the route of each public HelloWorld method on an ApiController subclass.
            // GetMethod throws if a type overloads HelloWorld, and Single throws unless the method
            // carries exactly one Route attribute.
            var routes = typeof(WebApiConfig).Assembly.GetTypes().Select(t => t.GetMethod("HelloWorld"))
                .Where(m => m != null && typeof(ApiController).IsAssignableFrom(m.DeclaringType))
                .Select(m => m.GetCustomAttributes(typeof(RouteAttribute), false).Cast<RouteAttribute>().Single().Template).ToList();
            // Adding or removing a controller that has HelloWorld changes this count.
            Assert.Equal(22, routes.Count);
            // Substring(4) drops the first four characters of each template before Site.Get sees
            // it, so every template must begin with a prefix of that length.
            Assert.All(routes, route => Assert.Equal("Hello World!", Site.Get<string>(route.Substring(4))));
        }

        /// <summary>
        /// Runs the same save, page, update and delete round for each catalogue API. The filters
        /// value carries the other parameters its list action takes, with values meant to keep both
        /// saved rows in the list.
        /// </summary>
        [Theory]
        [InlineData("Province", "")]
        [InlineData("District", "&CityId=0&CityCode=")]
        [InlineData("Commune", "&DistrictId=0&CityCode=&DistrictCode=")]
        [InlineData("Basin", "&Status=true&isDetail=true")]
        [InlineData("Department", "")]
        [InlineData("StationType", "&Status=true")]
        [InlineData("TypeOfConstruction", "&ParentId=0&Status=true")]
        [InlineData("Construction", "&TypeOfConstructionId=0&LicenseId=0&ProvinceId=0&DistrictId=0&CommuneId=0&BasinId=0&StartDate=0&Status=true&LicensingAuthorities=0&DamType=")]
        [InlineData("Station", "&DistrictId=0&CommuneId=0&StationTypeId=0&Status=true&StartDate=0&EndDate=0")]
        [InlineData("KTTVDoc", "")]
        [InlineData("BDKHDoc", "&TypeId=0&Status=true")]
        [InlineData("GreenhouseGas", "&Status=true")]
        [InlineData("OzonInformation", "&Status=true")]
        [InlineData("LicenseKTTV", "&Status=true")]
        [InlineData("Dashboard", "")]
        public void SavesPagesFindsUpdatesAndDeletes(string api, string filters)
        {
            var code = Site.Unique();
            Assert.Equal("OK", Result(Site.Post<JToken>(api + "/save", new { Code = code + "1", Name = "Trạm " + code, Status = true })));
            Assert.Equal("OK", Result(Site.Post<JToken>(api + "/save", new { Code = code + "2", Name = "Trạm " + code, Status = true })));

            // The keyword is lowered, so the match must ignore case. Page 2 of size 1 must hold
            // code2 while TotalCount still counts both rows, which shows that pages count from 1.
            var page = Site.Get<JObject>($"{api}/list?Keyword=trạm {code.ToLower()}&PageIndex=2&PageSize=1{filters}");
            Assert.Equal(2, (int)page["TotalCount"]);
            var id = (int)page["Items"].Single()["Id"];
            Assert.Equal(code + "2", (string)page["Items"][0]["Code"]);

            Assert.Equal("OK", Result(Site.Post<JToken>(api + "/save", new { Id = id, Code = code + "2", Name = "Mới", Status = true })));
            Assert.Equal("Mới", (string)Site.Get<JToken>($"{api}/getbyid?Id={id}")["Name"]);
            // An Id that no row has makes save answer FAIL.
            Assert.Equal("FAIL", Result(Site.Post<JToken>(api + "/save", new { Id = int.MaxValue, Code = code })));
            // Site.Send carries no credentials here, so both writes must get 401, while the same
            // calls through Site.Post succeed. The row is still there for the delete that follows.
            Assert.Equal(HttpStatusCode.Unauthorized, Site.Send(HttpMethod.Post, api + "/save", new { Id = id, Code = code }).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, Site.Send(HttpMethod.Post, api + "/delete", new { Id = id }).StatusCode);

            Assert.Equal("OK", Result(Site.Post<JToken>(api + "/delete", new { Id = id })));
            Assert.Equal(JTokenType.Null, Site.Get<JToken>($"{api}/getbyid?Id={id}").Type);
            Assert.Equal("FAIL", Result(Site.Post<JToken>(api + "/delete", new { Id = id })));
        }

        /// <summary>
        /// District D sits under the new province and E under ProvinceId 0, so filtering by the
        /// province's Code or by its Id must give D alone. Commune C sits under D and X under
        /// DistrictId 0, so listing communes by codes gives C for D and nothing for E.
        /// </summary>
        [Fact]
        public void DistrictsAndCommunesFilterByTheCodesOfTheirProvinceAndDistrict()
        {
            var code = Site.Unique();
            Site.Post<string>("Province/save", new ProvinceDto { Code = code, Name = code });
            // Each list call here pairs PageIndex 1 with PageSize 0 and expects every matching row
            // back.
            var province = Site.Get<PageResponseDto<ProvinceDto>>($"Province/list?Keyword={code}&PageIndex=1&PageSize=0").Items.Single();
            Site.Post<string>("District/save", new DistrictDto { Code = code + "D", Name = code, ProvinceId = province.Id });
            Site.Post<string>("District/save", new DistrictDto { Code = code + "E", Name = code, ProvinceId = 0 });

            var districts = Site.Get<PageResponseDto<DistrictDto>>($"District/list?CityId=0&CityCode={code}&Keyword=&PageIndex=1&PageSize=0");
            Assert.Equal(code + "D", districts.Items.Single().Code);
            Assert.Equal(code + "D", Site.Get<PageResponseDto<DistrictDto>>($"District/list?CityId={province.Id}&CityCode=&Keyword=&PageIndex=1&PageSize=0").Items.Single().Code);

            Site.Post<string>("Commune/save", new CommuneDto { Code = code + "C", Name = code, DistrictId = districts.Items[0].Id });
            Site.Post<string>("Commune/save", new CommuneDto { Code = code + "X", Name = code, DistrictId = 0 });
            Assert.Equal(code + "C", Site.Get<PageResponseDto<CommuneDto>>($"Commune/list?DistrictId=0&CityCode={code}&DistrictCode={code}D&Keyword={code}&PageIndex=1&PageSize=0").Items.Single().Code);
            Assert.Empty(Site.Get<PageResponseDto<CommuneDto>>($"Commune/list?DistrictId=0&CityCode={code}&DistrictCode={code}E&Keyword={code}&PageIndex=1&PageSize=0").Items);
        }

        /// <summary>
        /// The same active basin is listed three ways. Without detail its Description comes back
        /// null, with detail the Description is kept, and asking for inactive basins leaves the
        /// basin out.
        /// </summary>
        [Fact]
        public void BasinsLeaveTheirDescriptionOutUnlessDetailed()
        {
            var code = Site.Unique();
            Site.Post<string>("Basin/save", new BasinDto { Code = code, Name = code, Description = "Lưu vực sông Đà", Status = true });
            Assert.Null(Site.Get<PageResponseDto<BasinDto>>($"Basin/list?Status=true&Keyword={code}&isDetail=false&PageIndex=1&PageSize=0").Items.Single().Description);
            Assert.Equal("Lưu vực sông Đà", Site.Get<PageResponseDto<BasinDto>>($"Basin/list?Status=true&Keyword={code}&isDetail=true&PageIndex=1&PageSize=0").Items.Single().Description);
            Assert.Empty(Site.Get<PageResponseDto<BasinDto>>($"Basin/list?Status=false&Keyword={code}&isDetail=true&PageIndex=1&PageSize=0").Items);
        }

        /// <summary>
        /// Two constructions of a new type differ in start year, dam type and IssueState.
        /// StartDate=2015 keeps only the first, which starts on 1 June 2015, and StartDate=0 with
        /// DamType=B keeps only the second. getsingle with IssueState 1 lists only the first, while
        /// 0 lists both.
        /// </summary>
        [Fact]
        public void ConstructionsFilterByYearAndDamTypeAndComeWithTheirTypeByIssueState()
        {
            var code = Site.Unique();
            Site.Post<string>("TypeOfConstruction/save", new TypeOfConstructionDto { Code = code, Name = code, Status = true });
            var type = Site.Get<PageResponseDto<TypeOfConstructionDto>>($"TypeOfConstruction/list?ParentId=0&Status=true&Keyword={code}&PageIndex=1&PageSize=0").Items.Single();
            var first = Site.Post<ConstructionDto>("Construction/save", new ConstructionDto { Code = code + "1", TypeOfConstructionId = type.Id, StartDate = new DateTime(2015, 6, 1), DamType = "A", IssueState = 1, Status = true });
            Site.Post<ConstructionDto>("Construction/save", new ConstructionDto { Code = code + "2", TypeOfConstructionId = type.Id, StartDate = new DateTime(2018, 6, 1), DamType = "B", IssueState = 2, Status = true });

            var list = $"Construction/list?TypeOfConstructionId={type.Id}&LicenseId=0&ProvinceId=0&DistrictId=0&CommuneId=0&BasinId=0&Status=true&LicensingAuthorities=0&Keyword=&PageIndex=1&PageSize=0";
            Assert.Equal(code + "1", Site.Get<PageResponseDto<ConstructionDto>>(list + "&StartDate=2015&DamType=").Items.Single().Code);
            Assert.Equal(code + "2", Site.Get<PageResponseDto<ConstructionDto>>(list + "&StartDate=0&DamType=B").Items.Single().Code);

            Assert.Equal(new[] { first.Id }, Site.Get<TypeOfConstructionDto>($"TypeOfConstruction/getsingle?Id={type.Id}&IssueState=1").Constructions.Select(c => c.Id));
            Assert.Equal(2, Site.Get<TypeOfConstructionDto>($"TypeOfConstruction/getsingle?Id={type.Id}&IssueState=0").Constructions.Count);
        }

        /// <summary>
        /// Station types come from year % 4 + 1, so 2010 gives 3, 2015 gives 4 and 2020 gives 1.
        /// Years 2012 to 2018 therefore keep 2015 alone, and types 1 and 4 keep 2015 then 2020 in
        /// that order. On the homepage, type 3 keeps 2010 alone because the other type-3 station is
        /// inactive.
        /// </summary>
        [Fact]
        public void StationsFilterByYearsAndTypes()
        {
            var code = Site.Unique();
            foreach (var year in new[] { 2010, 2015, 2020 })
            {
                Site.Post<StationDto>("Station/save", new StationDto { Code = code + year, Name = code, StationTypeId = year % 4 + 1, StartDate = new DateTime(year, 3, 1), Status = true });
            }
            Site.Post<StationDto>("Station/save", new StationDto { Code = code + "Off", Name = code, StationTypeId = 3, Status = false });

            var filters = $"DistrictId=0&CommuneId=0&Status=true&Keyword={code}&PageIndex=1&PageSize=0";
            Assert.Equal(code + 2015, Site.Get<PageResponseDto<StationDto>>($"Station/list?StationTypeId=0&StartDate=2012&EndDate=2018&{filters}").Items.Single().Code);
            Assert.Equal(new[] { code + 2015, code + 2020 }, Site.Get<PageResponseDto<StationDto>>($"Station/listwithmultitype?StationTypeIds=1,4&StartDate=0&EndDate=0&{filters}").Items.Select(s => s.Code));
            Assert.Equal(code + 2010, Site.Get<PageResponseDto<StationDto>>($"StationsForHomepage/list?StationTypeId=3&Status=true&Keyword={code}&PageIndex=1&PageSize=0").Items.Single().Code);
        }

        [Fact]
        public void KttvDocumentsFilterByIssueDateAndNotifyUnlessOfType24Or25()
        {
            var code = Site.Unique();
            var trace = new StringWriter();
            Trace.Listeners.Add(new TextWriterTraceListener(trace));
            Site.Post<KTTVDocDto>("KTTVDoc/save", new KTTVDocDto { Code = code, Name = code, TypeId = 24, IssueDate = new DateTime(2020, 3, 1), Status = true });
            Site.Post<string>("KTTVDoc/delete", new KTTVDocDto { Id = int.MaxValue, TypeId = 25 });
            Assert.Equal("", trace.ToString());
            Site.Post<KTTVDocDto>("KTTVDoc/save", new KTTVDocDto { Code = code, Name = code, TypeId = 1, AgencyIssued = "TTDB", IssueDate = new DateTime(2021, 3, 1), Status = true });
            Assert.Contains("NotificationHub.sendNotification(True)", trace.ToString());

            // TuNgay and DenNgay take JavaScript milliseconds. From 1 January 2021 keeps the 2021
            // document, which is type 1, and up to that day keeps the 2020 one, which is type 24.
            Assert.Equal(1, Site.Get<PageResponseDto<KTTVDocDto>>($"KTTVDoc/list?Keyword={code}&TuNgay={JavaScriptTime(2021)}").Items.Single().TypeId);
            Assert.Equal(24, Site.Get<PageResponseDto<KTTVDocDto>>($"KTTVDoc/list?Keyword={code}&DenNgay={JavaScriptTime(2021)}").Items.Single().TypeId);
            Assert.Equal(1, Site.Get<PageResponseDto<KTTVDocDto>>($"KTTVDoc/list?Keyword={code}&AgencyIssued=TTDB").Items.Single().TypeId);
        }

        [Fact]
        public void StationAndStorageDataComeInTimeOrderWithinTheirTimes()
        {
            var code = Site.Unique();
            using (var db = Site.Open())
            {
                foreach (var time in new[] { new DateTime(2020, 5, 2), new DateTime(2020, 5, 1), new DateTime(2021, 1, 1) })
                {
                    // These rows go in without a column list, so the values must follow the
                    // tables' column order of code, time and value. Value is the day of the month,
                    // giving 2 for 2 May, 1 for 1 May and 1 for 1 January 2021.
                    db.Execute("INSERT INTO StationData VALUES (@code, @time, @value); INSERT INTO StoragePreData VALUES (@code, @time, @value)", new { code, time, value = time.Day });
                }
            }
            // Ending one millisecond before 2021 leaves out 1 January 2021. The rows come back in
            // time order, 1 May then 2 May, although 2 May was inserted first.
            Assert.Equal(new[] { 1.0, 2.0 }, Site.Get<PageResponseDto<StationDataDto>>($"StationData/list?StationCode={code}&StartTime={JavaScriptTime(2020)}&EndTime={JavaScriptTime(2021) - 1}").Items.Select(d => d.Value));
            Assert.Equal(new[] { 1.0, 2.0 }, Site.Get<PageResponseDto<StationDataDto>>($"StationDataGetByYear/list?StationCode={code}&Year=2020").Items.Select(d => d.Value));
            // BETWEEN keeps both dates, so all three rows count. Page 2 of size 2 in time order
            // holds only the third row, 1 January 2021.
            var storage = Site.Get<PageResponseDto<StoragePreDataDto>>($"StoragePreData/getall?ConstructionCode={code}&StartDate=2020-01-01&EndDate=2021-01-01&PageIndex=2&PageSize=2");
            Assert.Equal(3, storage.TotalCount);
            Assert.Equal(new DateTime(2021, 1, 1), storage.Items.Single().Time);
        }
    }
}
