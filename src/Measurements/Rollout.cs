/*
 * Holds the rollout value as a string. It starts at "0.290", and the constructor then replaces it
 * with the pref_val of the default-rollout row in the preferences table. Setting Current updates
 * that row first and then the in-memory field, so later reads return the new value without
 * querying again.
 */
using System;
using Android.Graphics;
using PracticeTree.Repository;
using Android.Database;
using Android.Database.Sqlite;
using Android.Content;

namespace PracticeTree.Measurements
{
	public class Rollout
	{	
		LocalRepository _preferencesDb;
		string			_rollout = "0.290";
		
		public string Current
		{
			get
			{
				return _rollout;
			}
			set
			{
				SaveRollout(value);
			}
		}
		
		public Rollout(Context parent)
		{
			_preferencesDb = new LocalRepository(parent);

			ICursor results = this.RetrieveRollout();
			
			// Column 1 is pref_val in the SELECT. If several rows match, the last one read wins;
			// if none match, the default stays.
			while (results.MoveToNext())
			{
				_rollout = results.GetString(1);
			}
			
			results.Close();
		}
		
		private void SaveRollout(string rollout)
		{
			// write to db
			
			SQLiteDatabase db = _preferencesDb.ReadableDatabase;
			
			db.ExecSQL("UPDATE fenrenex_preferences SET pref_val = ? WHERE pref_key = 'default-rollout'", new Java.Lang.Object[] { rollout });
			
			// write to obj
			
			_rollout = rollout;
			
		}
		
		private ICursor RetrieveRollout()
		{
			SQLiteDatabase db = _preferencesDb.ReadableDatabase;
			
			ICursor cursor = db.RawQuery("SELECT pref_key, pref_val FROM fenrenex_preferences WHERE pref_key = 'default-rollout'", null);
			
			return cursor;
		}
	}
}
