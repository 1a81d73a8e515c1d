namespace WaterResource.Data
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Web;
    using Dapper;
    using Npgsql;
    using WaterResource.Data.Dto;

    /// <summary>
    /// What every service repeats: a table named after its DTO, whose columns are the DTO's simple
    /// properties, read in pages and written or deleted by its key.
    /// </summary>
    public class Repository<T> where T : class
    {
        protected readonly string Table;
        protected readonly string[] Keys;
        protected string[] KeywordColumns = { "Code", "Name" };
        private readonly PropertyInfo[] _columns;

        public Repository(string table = null, params string[] keys)
        {
            Table = table ?? typeof(T).Name.Substring(0, typeof(T).Name.Length - 3);
            Keys = keys.Length > 0 ? keys : new[] { "Id" };
            _columns = typeof(T).GetProperties().Where(p => IsColumn(Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType)).ToArray();
        }

        public static IDbConnection Open()
        {
            return new NpgsqlConnection(ConfigurationManager.ConnectionStrings["WaterResource"].ConnectionString);
        }

        /// <summary>Milliseconds since 1970-01-01 UTC, as JavaScript counts time.</summary>
        protected static DateTime FromJavaScriptTime(double time)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time);
        }

        public T GetById(object Id)
        {
            return Find(new { Id });
        }

        public string Save(T dto)
        {
            return Store(dto) == null ? "FAIL" : "OK";
        }

        public string Delete(T dto)
        {
            return Remove(dto) == null ? "FAIL" : "OK";
        }

        /// <summary>
        /// One page of the rows that match <paramref name="filters"/>: Keyword matches the
        /// KeywordColumns, a column of type int matches unless it is 0, a string unless it is empty,
        /// a bool always; other filters only serve <paramref name="where"/>.
        /// </summary>
        protected PageResponseDto<T> GetPage(object filters, int pageIndex, int pageSize, string where = "TRUE", string order = "Id")
        {
            var conditions = new List<string> { where };
            foreach (var filter in filters.GetType().GetProperties())
            {
                var name = filter.Name;
                if (name == "Keyword")
                {
                    conditions.Add("(coalesce(@Keyword, '') = '' OR " + string.Join(" OR ", KeywordColumns.Select(c => c + " ILIKE '%' || @Keyword || '%'")) + ")");
                }
                else if (_columns.Any(c => c.Name == name) && !where.Contains("@" + name))
                {
                    conditions.Add(filter.PropertyType == typeof(bool) ? $"{name} = @{name}"
                        : filter.PropertyType == typeof(int) ? $"(@{name} = 0 OR {name} = @{name})"
                        : $"(coalesce(@{name}, '') = '' OR {name} = @{name})");
                }
            }
            var sql = $"FROM {Table} WHERE {string.Join(" AND ", conditions)}";
            var param = new DynamicParameters(filters);
            param.Add("Take", pageSize > 0 ? pageSize : (int?)null);
            param.Add("Skip", pageSize > 0 ? (Math.Max(pageIndex, 1) - 1) * pageSize : 0);
            using (var db = Open())
            {
                return new PageResponseDto<T>
                {
                    TotalCount = db.ExecuteScalar<int>("SELECT count(*) " + sql, param),
                    Items = db.Query<T>($"SELECT * {sql} ORDER BY {order} LIMIT @Take OFFSET @Skip", param).ToList()
                };
            }
        }

        protected T Find(object key)
        {
            using (var db = Open())
            {
                return db.QueryFirstOrDefault<T>($"SELECT * FROM {Table} WHERE {KeyCondition()}", key);
            }
        }

        /// <summary>
        /// Inserts the row when its Id is 0 or empty (a new string Id is a Guid), else updates it;
        /// answers the row as written, or null when none was.
        /// </summary>
        protected T Store(T dto)
        {
            var id = typeof(T).GetProperty("Id");
            var value = id?.GetValue(dto);
            if (value != null && !value.Equals(0) && !value.Equals(""))
            {
                return Write($"UPDATE {Table} SET {string.Join(", ", _columns.Select(c => $"{c.Name} = @{c.Name}"))} WHERE Id = @Id RETURNING *", dto);
            }
            if (id?.PropertyType == typeof(string))
            {
                id.SetValue(dto, Guid.NewGuid().ToString());
            }
            return Insert(dto);
        }

        protected T Insert(T dto)
        {
            var columns = _columns.Where(c => c.Name != "Id" || c.PropertyType != typeof(int)).Select(c => c.Name).ToList();
            return Write($"INSERT INTO {Table} ({string.Join(", ", columns)}) VALUES (@{string.Join(", @", columns)}) ON CONFLICT DO NOTHING RETURNING *", dto);
        }

        protected T Remove(T dto)
        {
            return Write($"DELETE FROM {Table} WHERE {KeyCondition()} RETURNING *", dto);
        }

        /// <summary>
        /// Stores the first posted files under ~/Uploads/<paramref name="folder"/> and keeps their
        /// names in <paramref name="columns"/> of row <paramref name="id"/>, one file a column.
        /// </summary>
        protected bool Attach(int id, string folder, params string[] columns)
        {
            var files = HttpContext.Current.Request.Files;
            var directory = HttpContext.Current.Server.MapPath("~/Uploads/" + folder);
            if (!InUploads(directory))
            {
                return false;
            }
            Directory.CreateDirectory(directory);
            var param = new DynamicParameters(new { Id = id });
            for (var i = 0; i < columns.Length; i++)
            {
                string name = null;
                if (i < files.Count)
                {
                    name = Path.GetFileName(files[i].FileName);
                    files[i].SaveAs(Path.Combine(directory, name));
                }
                param.Add(columns[i], name);
            }
            using (var db = Open())
            {
                return db.Execute($"UPDATE {Table} SET {string.Join(", ", columns.Select(c => $"{c} = coalesce(@{c}, {c})"))} WHERE Id = @Id", param) > 0;
            }
        }

        /// <summary>Deletes the named files from ~/Uploads/<paramref name="folder"/>; false when one is missing or the folder leads out of ~/Uploads.</summary>
        protected static bool DeleteFiles(string folder, params string[] names)
        {
            var deleted = true;
            foreach (var name in names.Where(n => !string.IsNullOrEmpty(n)))
            {
                var path = HttpContext.Current.Server.MapPath($"~/Uploads/{folder}/{Path.GetFileName(name)}");
                if (!InUploads(path))
                {
                    return false;
                }
                deleted &= File.Exists(path);
                File.Delete(path);
            }
            return deleted;
        }

        /// <summary>Whether <paramref name="path"/> stays under ~/Uploads, whatever folder a request names.</summary>
        private static bool InUploads(string path)
        {
            var uploads = Path.GetFullPath(HttpContext.Current.Server.MapPath("~/Uploads") + Path.DirectorySeparatorChar);
            return Path.GetFullPath(path + Path.DirectorySeparatorChar).StartsWith(uploads);
        }

        private T Write(string sql, T dto)
        {
            using (var db = Open())
            {
                return db.QueryFirstOrDefault<T>(sql, dto);
            }
        }

        private string KeyCondition()
        {
            return string.Join(" AND ", Keys.Select(k => $"{k} = @{k}"));
        }

        private static bool IsColumn(Type type)
        {
            return type.IsPrimitive || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal);
        }
    }
}
