/*
 * Turns a SQL script into the bytes of a SQLite database file. Build runs each statement that
 * Split cuts from the text inside one transaction on a uniquely named temporary file, then reads
 * the file back and deletes it. Split tracks single quotes, so a doubled quote inside a literal
 * toggles twice and stays quoted. Semicolons and double dashes inside literals therefore stay part
 * of the statement.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using SQLite;

// Makes the "DesignData" asset bytes: runs the readable SQL script into a fresh SQLite file.
public static class DesignDatabase
{
    public static byte[] Build(string sqlPath)
    {
        string dbPath = Path.Combine(Path.GetTempPath(), "DesignData_" + System.Guid.NewGuid().ToString("N") + ".db");
        try
        {
            using (SQLiteConnection db = new SQLiteConnection(dbPath))
            {
                db.RunInTransaction(() =>
                {
                    foreach (string statement in Split(File.ReadAllText(sqlPath)))
                        db.Execute(statement);
                });
            }
            // Read after the using block has closed the connection, so the file is complete.
            return File.ReadAllBytes(dbPath);
        }
        finally
        {
            File.Delete(dbPath);
        }
    }

    // Statements end at ';' outside quotes; "--" comment lines are skipped.
    static List<string> Split(string sql)
    {
        List<string> statements = new List<string>();
        StringBuilder current = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < sql.Length; ++i)
        {
            char c = sql[i];
            if (!quoted && c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
            {
                while (i < sql.Length && sql[i] != '\n') ++i;
                continue;
            }
            if (c == '\'') quoted = !quoted;
            if (!quoted && c == ';')
            {
                // Blank pieces, such as those from ';;' or trailing whitespace, are dropped.
                if (current.ToString().Trim().Length > 0) statements.Add(current.ToString().Trim());
                current.Clear();
                continue;
            }
            current.Append(c);
        }
        if (current.ToString().Trim().Length > 0) statements.Add(current.ToString().Trim());
        return statements;
    }
}
