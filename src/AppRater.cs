/*
 * Decides when to ask the user to rate the app and when to show a cross-promotion alert. The
 * static path starts in app_launched: it counts launches and stores the first-launch time in the
 * "apprater" shared preferences. Once both thresholds are passed it builds a three-button dialog,
 * and the button handlers share the static dialog, editor and context fields. The instance path
 * starts in MarketingAlerts: it bumps a counter kept in a SQLite preferences table through
 * LocalRepository and shows an alert on exact counts. Each call overwrites the static fields, so
 * the handlers act on the most recently shown dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Widget;
using Android.Database.Sqlite;
using Android.Database;
using PracticeTree.Repository;

namespace PracticeTree
{

	public class AppRater
	{
	
		private static string APP_TITLE = "Practice Tree";// App Name
		private static string APP_PNAME = "com.fenrenex";// Package Name
		
		/// <summary>
		/// The prompt needs both conditions: at least four launches and at least three days since
		/// the first launch.
		/// </summary>
		private static int DAYS_UNTIL_PROMPT = 3;
		private static int LAUNCHES_UNTIL_PROMPT = 4;
		/// <summary>
		/// Kept in a static field so b3_Click can still write the opt-out after app_launched has
		/// returned.
		/// </summary>
		private static ISharedPreferencesEditor editor = null;
		private static Dialog dialog = null;
		private static Context _context = null;
		private LocalRepository _trackDB;
		
		public AppRater(Context mContext)
		{
			_context = mContext;
			
			_trackDB = new LocalRepository(_context);
		}
		
		public static void app_launched(Context mContext) {
			_context = mContext;

			ISharedPreferences prefs = _context.GetSharedPreferences("apprater", FileCreationMode.Private);
			// Once the user opts out, launches are neither counted nor prompted again.
			if (prefs.GetBoolean("dontshowagain", false)) { return ; }
			
			editor = prefs.Edit();
			
			// Increment launch counter
			long launch_count = prefs.GetLong("launch_count", 0) + 1;
			editor.PutLong("launch_count", launch_count);

			// Get date of first launch
			long date_firstLaunch = prefs.GetLong("date_firstlaunch", 0);
			// Zero means no first-launch time was stored yet, so the current time in ticks is
			// saved.
			if (date_firstLaunch == 0) {			    
				DateTime now = System.DateTime.Now;
				date_firstLaunch = (now.Ticks);
				
				editor.PutLong("date_firstlaunch", date_firstLaunch);
			}
	
			// Wait at least n days before opening
			if (launch_count >= LAUNCHES_UNTIL_PROMPT) {
				// Three days is 3 × 864,000,000,000 = 2,592,000,000,000 ticks after the first
				// launch.
				if (System.DateTime.Now.Ticks >= (date_firstLaunch + (DAYS_UNTIL_PROMPT * TimeSpan.TicksPerDay))) {
					ShowRateDialog(mContext, editor);
				}
			}
			
			// The dialog does not block, so the counts are saved whatever the user picks. "Remind
			// me later" only dismisses, so the prompt returns on every later qualifying launch.
			editor.Commit();
		}

		public static void ShowRateDialog(Context mContext, ISharedPreferencesEditor editor)
	    {
			dialog = new Dialog(mContext);
			dialog.SetTitle("Rate " + APP_TITLE);
			
			// Create view for dialog
			LinearLayout ll = new LinearLayout(mContext);
			ll.Orientation = Orientation.Vertical;
			
			TextView tv = new TextView(mContext);
			tv.Text = "If you enjoy using " + APP_TITLE + ", please take a moment to rate it. Thanks for your support!";
			tv.SetWidth(240);
			tv.SetPadding(4, 0, 4, 10);
			ll.AddView(tv);
			
			// Rate Button
			Button b1 = new Button(mContext);
			b1.Text = "Rate " + APP_TITLE;
			b1.Click += new EventHandler(b1_Click);                    
        	ll.AddView(b1);
			
			// Remind Me Later Button
			Button b2 = new Button(mContext);
			b2.Text = "Remind me later";
			b2.Click += new EventHandler(b2_Click);
			ll.AddView(b2);
			
			// Done Button
			Button b3 = new Button(mContext);
			b3.Text = "No, thanks";
			b3.Click += new EventHandler(b3_Click);
			ll.AddView(b3);

			dialog.SetContentView(ll);
			dialog.Show();
		}


		
		#region Handlers
		
		public static void b3_Click(object sender, EventArgs e)
		{
			if (editor != null)
			{
				// This needs its own Commit because the one in app_launched has already run.
				editor.PutBoolean("dontshowagain", true); editor.Commit();
			}
			
			dialog.Dismiss();
			
		}

		public static void b2_Click(object sender, EventArgs e)
		{
			dialog.Dismiss();
		}

		public static void b1_Click(object sender, EventArgs e)
		{
			Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + APP_PNAME));
			// Uses the context stored by the most recent constructor or app_launched call.
			_context.StartActivity(intent);
			dialog.Dismiss();
		}
		
		public void MarketingAlerts()
		{
			int launchCount = IncrementAppCounter();
			
			// Exact matches, so the alert appears on those two counts only and never in between.
			if (launchCount == 3 || launchCount == 18)
			{
				AlertDialog.Builder alert = new AlertDialog.Builder(_context);
				alert.SetTitle("Did You Know?");

				TextView tv = new TextView(_context);
				tv.Text = "Did you know we have a Four Wide Practice Tree App?  Click Download to Get Started!";
								
				alert.SetView(tv);
				
				alert.SetPositiveButton("Download",                                                       
                                        (sender, args) => {
                                                Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=com.fenrenex.fourwidepracticetree"));
                                                _context.StartActivity(intent);
                                        });

				alert.SetNegativeButton("No thanks",
					(sender, args) => {
                                        });	
				
				alert.Show(); //display the dialog
			}
		}
		
		private int IncrementAppCounter()
		{
			// Try to get the setting if it exists
			int appCounter = 0;
			SQLiteDatabase myDB = _trackDB.ReadableDatabase;
			ICursor cursor = null;
			
			try 
			{
				// If the table is missing the query throws, and the catch creates the table from
				// PREF_CREATE.
				cursor = myDB.RawQuery("SELECT pref_val FROM fenrenex_preferences WHERE pref_key = 'app_counter'",  null);
				
				while (cursor.MoveToNext())
				{
					// If several rows match, the last one read wins.
					appCounter = System.Convert.ToInt32(cursor.GetString(0));
				}
			} 
			catch (Exception) 
			{
				myDB.ExecSQL(LocalRepository.PREF_CREATE);
			}
			
			// On the first call no row exists: a row holding '1' is inserted, the count becomes 1,
			// the UPDATE rewrites '1' and 1 is returned. The next call reads 1 and returns 2.
			if (appCounter == 0)
			{
				myDB.ExecSQL("INSERT INTO fenrenex_preferences (pref_key, pref_val, date_added) VALUES ('app_counter', '1', '2012-06-29')");
			}
			
			appCounter++;
			
			myDB.ExecSQL("UPDATE fenrenex_preferences SET pref_val = '" + appCounter.ToString() + "' WHERE pref_key = 'app_counter'");
			
			// The cursor stays null when RawQuery threw, so it is closed only if it was opened.
			if (cursor != null)
			{
				cursor.Close();
			}
			
			return appCounter;
		}
		
		#endregion
	}
}
