/*
 * Opens the app's SQLite database through SQLiteOpenHelper at schema version 1. On first open it
 * creates a preferences table and a reactions table. OnCreate seeds one default-rollout preference
 * row, which Rollout later reads and updates in place. OnUpgrade drops both tables and recreates
 * them, which loses any stored values.
 */
using Android.Graphics;
using Android.Database.Sqlite;
using Android.Database;
using Android.Content;

namespace PracticeTree.Repository
{
	public class LocalRepository : SQLiteOpenHelper
	{	
		/// <summary>
		/// Raising this number makes the helper call OnUpgrade on existing databases, which wipes
		/// the saved rollout.
		/// </summary>
		private const int DATABASE_VERSION = 1;
		private const string DATABASE_NAME = "fenrenex.db";
	
		public const string PREF_TABLE="fenrenex_preferences";
		public const string REACTS_TABLE="fenrenex_reactions";
		
		public const string PREF_CREATE = "CREATE TABLE  IF NOT EXISTS \"main\".fenrenex_preferences (\"pref_key\" CHAR(150) NOT NULL , \"pref_val\" TEXT, \"date_added\" DATETIME NOT NULL , \"pref_ref\" INTEGER PRIMARY KEY  AUTOINCREMENT  NOT NULL  UNIQUE )";
			
		
		private const string REACTS_CREATE = "CREATE TABLE  IF NOT EXISTS \"main\".fenrenex_reactions (\"reaction\" CHAR(8) NOT NULL , \"date_added\" DATETIME NOT NULL , \"react_ref\" INTEGER PRIMARY KEY  AUTOINCREMENT  NOT NULL  UNIQUE )";      
                      
		private Context _context;
		public LocalRepository (Context context) : base(context, DATABASE_NAME, null, DATABASE_VERSION)
	    {
			_context = context;
			
			// Reading WritableDatabase forces the database to open now, so OnCreate or OnUpgrade
			// runs here rather than on the first query.
			SQLiteDatabase datastore = this.WritableDatabase;
	    }
		
		//
		// when creating a fresh instance of the db (install at first-time)
		//
		
		public override void OnCreate(SQLiteDatabase db)
	    {
	      
			 db.ExecSQL(PREF_CREATE);
			 
			 db.ExecSQL(REACTS_CREATE);
			 
			 // Seeds the single default-rollout row. Rollout saves with an UPDATE, which only
			 // changes existing rows, so without this insert a saved rollout would never be
			 // stored.
			 db.ExecSQL("INSERT INTO fenrenex_preferences (pref_val, pref_key, date_added) VALUES ('0.290', 'default-rollout', '2011-01-01 01:01:01')");
			 
	    }
		
		//
		// when upgrading an existing instance of the db (version change)
		//
		 
	    public override void OnUpgrade(SQLiteDatabase db,int oldVersion, int newVersion)
	    {
			 db.ExecSQL("DROP TABLE IF EXISTS fenrenex_preferences");
			 
			 db.ExecSQL("DROP TABLE IF EXISTS fenrenex_reactions");
      
	    		OnCreate(db);
	    }
		
	}
}
