/*
 * Checks the upload and deletefile actions against the files they leave under the site's Uploads
 * folder. Insert makes a bare row straight in the database to attach files to, and Stored lists
 * what is on disk. Each test compares the record's file columns and the folder before and after,
 * with and without credentials.
 */
namespace HydroMeteorology.Web.Tests
{
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using Dapper;
    using Newtonsoft.Json.Linq;
    using WaterResource.Data.Dto;
    using Xunit;

    public class FileTests
    {
        private static int Insert(string table)
        {
            using (var db = Site.Open())
            {
                // The table name goes into the SQL text and is also stored as the row's Code;
                // RETURNING hands back the new Id.
                return db.ExecuteScalar<int>($"INSERT INTO {table} (Code) VALUES ('{table}') RETURNING Id");
            }
        }

        private static string[] Stored(string folder)
        {
            var directory = Path.Combine(Site.Root, "Uploads", folder);
            // A folder that was never made gives an empty list rather than an exception.
            return Directory.Exists(directory) ? Directory.GetFiles(directory).Select(Path.GetFileName).OrderBy(f => f).ToArray() : new string[0];
        }

        /// <summary>
        /// The columns value names the record's file columns. One more file than there are columns
        /// is posted, the first under a sub/ path. The record must keep the first files by bare
        /// name, while the extra file is neither recorded nor stored. APIs that take FolderName get
        /// a folder of their own, and the others store under the API's name.
        /// </summary>
        [Theory]
        [InlineData("Station", true, "FileName1", "FileName2")]
        [InlineData("KTTVDoc", true, "FileName")]
        [InlineData("BDKHDoc", true, "FileName")]
        [InlineData("GreenhouseGas", false, "FileName")]
        [InlineData("LicenseKTTV", false, "FileName1", "FileName2", "FileName3")]
        public void UploadKeepsTheFirstPostedFilesAndDeleteFileRemovesThem(string api, bool namesFolder, params string[] columns)
        {
            var id = Insert(api);
            var folder = namesFolder ? Site.Unique() : api;
            var query = namesFolder ? "&FolderName=" + folder : "";
            var files = Enumerable.Range(0, columns.Length + 1).Select(i => Site.Unique() + ".txt").ToArray();

            Assert.Equal(HttpStatusCode.Unauthorized, Site.Send(HttpMethod.Post, $"{api}/upload?Id={id}{query}", null, null, files).StatusCode);
            Assert.True(Site.Post<bool>($"{api}/upload?Id={id}{query}", null, Site.Admin, files.Select((f, i) => i == 0 ? "sub/" + f : f).ToArray()));
            var record = Site.Get<JObject>($"{api}/getbyid?Id={id}");
            Assert.Equal(files.Take(columns.Length), columns.Select(c => (string)record[c]));
            Assert.Equal(columns.Length, Stored(folder).Intersect(files).Count());

            var names = string.Join("&", columns.Select((c, i) => $"{c}={files[i]}"));
            Assert.Equal(HttpStatusCode.Unauthorized, Site.Send(HttpMethod.Post, $"{api}/deletefile?{names}{query}").StatusCode);
            Assert.True(Site.Post<bool>($"{api}/deletefile?{names}{query}"));
            Assert.Empty(Stored(folder).Intersect(files));
            // A second delete finds the files gone and answers false.
            Assert.False(Site.Post<bool>($"{api}/deletefile?{names}{query}"));
        }

        [Fact]
        public void OzoneDeleteFileClearsTheRecordsFile()
        {
            var id = Insert("OzonInformation");
            var file = Site.Unique() + ".pdf";
            Assert.True(Site.Post<bool>($"OzonInformation/upload?Id={id}", null, Site.Admin, file));
            Assert.Equal(file, Site.Get<OzonInformationDto>($"OzonInformation/getbyid?Id={id}").FileName);
            Assert.Contains(file, Stored("OzonInformation"));

            Assert.Equal(HttpStatusCode.Unauthorized, Site.Send(HttpMethod.Post, $"OzonInformation/deletefile?Id={id}").StatusCode);
            // Here deletefile takes the record's Id rather than a file name, and must clear
            // FileName as well as remove the file.
            Assert.True(Site.Post<bool>($"OzonInformation/deletefile?Id={id}"));
            Assert.Null(Site.Get<OzonInformationDto>($"OzonInformation/getbyid?Id={id}").FileName);
            Assert.DoesNotContain(file, Stored("OzonInformation"));
            Assert.False(Site.Post<bool>($"OzonInformation/deletefile?Id={id}"));
        }

        /// <summary>
        /// A FolderName of .. would point at the site root itself. So deletefile must refuse and
        /// leave the file there, and upload must refuse too.
        /// </summary>
        [Fact]
        public void FilesStayWithinTheUploadsFolder()
        {
            var file = Site.Unique() + ".txt";
            File.WriteAllText(Path.Combine(Site.Root, file), file);
            Assert.False(Site.Post<bool>($"KTTVDoc/deletefile?FileName={file}&FolderName=.."));
            Assert.True(File.Exists(Path.Combine(Site.Root, file)));
            Assert.False(Site.Post<bool>($"KTTVDoc/upload?Id={Insert("KTTVDoc")}&FolderName=..", null, Site.Admin, file));
        }
    }
}
