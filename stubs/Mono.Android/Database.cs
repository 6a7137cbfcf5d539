// Stand-in for the Android framework (Android.Database, Android.Database.Sqlite), not Android itself: SQLite databases
// under ANDROID_DATA/databases, through the Microsoft.Data.Sqlite package.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Android.Content;
using Microsoft.Data.Sqlite;

namespace Android.Database
{
	public interface ICursor
	{
		bool MoveToNext();
		string GetString(int columnIndex);
		void Close();
	}
}

namespace Android.Database.Sqlite
{
	// opens the database once; OnCreate on a new one, OnUpgrade when its version differs
	public abstract class SQLiteOpenHelper
	{
		string _name;
		int _version;
		SQLiteDatabase _db;

		protected SQLiteOpenHelper(Context context, string name, object factory, int version)
		{
			_name = name;
			_version = version;
		}

		public SQLiteDatabase ReadableDatabase
		{
			get { return WritableDatabase; }
		}

		public SQLiteDatabase WritableDatabase
		{
			get
			{
				if (_db == null)
				{
					_db = new SQLiteDatabase(Path.Combine(Context.DataPath("databases"), _name));
					ICursor cursor = _db.RawQuery("PRAGMA user_version", null);
					cursor.MoveToNext();
					int version = int.Parse(cursor.GetString(0));
					if (version == 0)
					{
						OnCreate(_db);
					}
					else if (version != _version)
					{
						// Any other version goes to OnUpgrade, even a lower one, which Android
						// sends to OnDowngrade. Android also runs these steps inside a
						// transaction.
						OnUpgrade(_db, version, _version);
					}
					_db.ExecSQL("PRAGMA user_version = " + _version);
				}
				return _db;
			}
		}

		public abstract void OnCreate(SQLiteDatabase db);

		public abstract void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion);
	}

	public class SQLiteDatabase
	{
		SqliteConnection _connection;

		internal SQLiteDatabase(string path)
		{
			_connection = new SqliteConnection("Data Source=" + path);
			_connection.Open();
		}

		public void ExecSQL(string sql)
		{
			ExecSQL(sql, null);
		}

		public void ExecSQL(string sql, Java.Lang.Object[] bindArgs)
		{
			Command(sql, bindArgs).ExecuteNonQuery();
		}

		// the rows are read at once
		public ICursor RawQuery(string sql, string[] selectionArgs)
		{
			List<string[]> rows = new List<string[]>();
			using (SqliteDataReader reader = Command(sql, selectionArgs).ExecuteReader())
			{
				while (reader.Read())
				{
					string[] row = new string[reader.FieldCount];
					for (int i = 0; i < row.Length; i++)
					{
						row[i] = reader.IsDBNull(i) ? null : reader.GetString(i);
					}
					rows.Add(row);
				}
			}
			return new Cursor(rows);
		}

		// Android binds the arguments to the ?s in turn; here they become ?1, ?2 ...
		SqliteCommand Command(string sql, object[] args)
		{
			SqliteCommand command = _connection.CreateCommand();
			int n = 0;
			command.CommandText = Regex.Replace(sql, @"\?", m => "?" + ++n);
			for (int i = 0; args != null && i < args.Length; i++)
			{
				// Every argument is bound as its ToString text, while Android's ExecSQL binds
				// numbers as numbers.
				command.Parameters.AddWithValue("?" + (i + 1), args[i].ToString());
			}
			return command;
		}

		class Cursor : ICursor
		{
			List<string[]> _rows;
			int _position = -1;

			public Cursor(List<string[]> rows)
			{
				_rows = rows;
			}

			public bool MoveToNext()
			{
				return ++_position < _rows.Count;
			}

			public string GetString(int columnIndex)
			{
				return _rows[_position][columnIndex];
			}

			/// <summary>
			/// Close does nothing here, since the rows are already in memory.
			/// </summary>
			public void Close()
			{
			}
		}
	}
}
