/*
 * Unpacks a SQLite database from bytes into a file and serves typed queries on it through one
 * shared loader. Init writes the bytes to name.db under the persistent data folder, or under the
 * temp folder when that path is empty, and opens the file read-only, with the password as key when
 * one is given. A repeat call first closes the old connection and empties every matching static
 * DBCTable dictionary in the assembly. Every query method uses that one connection, so Init must
 * run before any of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SQLite;
using UnityEngine;

namespace DesignTable.Attribute { }
namespace DesignTable.BaseType { }

namespace DesignTable.Loader
{
    public static class SimpleJson { }

    public class DesignTableLoader
    {
        static DesignTableLoader instance;
        /// <summary>
        /// Created on first access, which may be the first Init call; Init then stores the
        /// connection on this instance.
        /// </summary>
        public static DesignTableLoader Instance { get { return instance ?? (instance = new DesignTableLoader()); } }

        SQLiteConnection connection;

        // 에셋의 바이트를 파일로 풀어 읽기 전용으로 연다. 다시 부르면 DB 를 바꾼다.
        public static void Init(string name, byte[] bytes, string password)
        {
            string folder = string.IsNullOrEmpty(Application.persistentDataPath) ? Path.GetTempPath() : Application.persistentDataPath;
            Directory.CreateDirectory(folder);
            if (null != Instance.connection)
            {
                Instance.connection.Close();
                Instance.connection = null;
                // 각 테이블이 GetById 로 모아 둔 행도 버린다.
                foreach (Type type in typeof(DesignTableLoader).Assembly.GetTypes())
                {
                    // Only a static non-public field named DBCTable is matched, and its value must
                    // be an IDictionary or the cast throws.
                    FieldInfo cache = type.GetField("DBCTable", BindingFlags.Static | BindingFlags.NonPublic);
                    if (null != cache)
                        ((IDictionary)cache.GetValue(null)).Clear();
                }
            }
            string path = Path.Combine(folder, name + ".db");
            // Replaces any file already at this path; the old connection is closed before this,
            // which matters when the same name is loaded again.
            File.WriteAllBytes(path, bytes);
            // The true argument stores DateTime columns as ticks in sqlite-net.
            Instance.connection = new SQLiteConnection(string.IsNullOrEmpty(password)
                ? new SQLiteConnectionString(path, SQLiteOpenFlags.ReadOnly, true)
                : new SQLiteConnectionString(path, SQLiteOpenFlags.ReadOnly, true, password));
        }

        public T GetById<T>(object id) where T : new()
        {
            // Looks the row up by primary key; null for a class type when no row has that key.
            return connection.Find<T>(id);
        }

        public T First<T>(Expression<Func<T, bool>> predicate) where T : new()
        {
            // Null for a class type when no row matches.
            return connection.Table<T>().Where(predicate).FirstOrDefault();
        }

        public List<T> Select<T>() where T : new()
        {
            return connection.Table<T>().ToList();
        }

        public List<T> Select<T>(Expression<Func<T, bool>> predicate) where T : new()
        {
            return connection.Table<T>().Where(predicate).ToList();
        }

        public long Count<T>() where T : new()
        {
            return connection.Table<T>().Count();
        }

        public long Count<T>(Expression<Func<T, bool>> predicate) where T : new()
        {
            return connection.Table<T>().Count(predicate);
        }
    }
}
