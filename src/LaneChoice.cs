/*
 * Shows the lane picker screen. Each lane button starts MainActivity with the chosen lane number
 * and the text of both dial-in fields as intent extras. The instructions link and the masthead
 * image open web pages through ActionView intents, so whichever app handles web links shows them.
 * After wiring the views, OnCreate hands the activity to AppRater twice: once through the static
 * app_launched call and once through an instance's MarketingAlerts.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Telephony;
using Android.Hardware;
using Android.Graphics;
using Android.Media;
using Java.Lang;
using Android.Text;
using Android.Database.Sqlite;
using Android.Database;
using PracticeTree.Repository;

namespace PracticeTree
{
	[Activity(
		Label = "Practice Tree",
		Theme = "@android:style/Theme.NoTitleBar",
		ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class LaneChoice : Activity
	{
		private Button btnLane1;
		private Button btnLane2;
		private TextView txtInstructions;
		private TextView txtDialin1;
		private TextView txtDialin2;
		private ImageView imgMasthead;
		
		protected override void OnCreate (Bundle bundle)
        {
			
            base.OnCreate (bundle);
			
			SetContentView(Resource.Layout.LaneChoice);
			
			btnLane1 	   = FindViewById<Button>(Resource.Id.btnLane1);
			btnLane2 	   = FindViewById<Button>(Resource.Id.btnLane2);
			txtInstructions= FindViewById<TextView>(Resource.Id.txtInstructions);
			txtDialin1	   = FindViewById<TextView>(Resource.Id.txtDialin1);
			txtDialin2	   = FindViewById<TextView>(Resource.Id.txtDialin2);
			imgMasthead	   = FindViewById<ImageView> (Resource.Id.imgMasthead);
			
			// FindViewById returns null when the layout has no view with that id, so each view is
			// checked before its handler is attached.
			if (null != imgMasthead)
			{
				imgMasthead.Click += imgMasthead_Click;
			}
			
			if (null != btnLane1)
			{
				btnLane1.Click += btnLane1_Click;
			}
		
			if (null != btnLane2)
			{
				btnLane2.Click += btnLane2_Click;
			}
			
			// Html.FromHtml turns the anchor markup into styled text, so the view shows only the
			// word Instructions; the Click handler on the next line opens the page.
			txtInstructions.TextFormatted = Html.FromHtml("<a style='color: #fff;' href='http://www.fenrenex.com/practice-tree/four-wide.php'>Instructions</a>");
			txtInstructions.Click += txtInstructions_Click;
			
			//
			// app rating prompts/ads
			//			
			
			AppRater.app_launched(this);
			
			AppRater myappRater = new AppRater(this);
			myappRater.MarketingAlerts();
		}
		
		/// <summary>
		/// Sends lane 1 together with both dial-in texts exactly as typed, which may be empty
		/// strings. The lane 2 handler uses the same extra keys, so MainActivity reads them the
		/// same way for either lane.
		/// </summary>
		private void btnLane1_Click(object sender, EventArgs e)
        {
            Intent i = null;
			
			i = new Intent(this, typeof (MainActivity));
			i.PutExtra("lane", 1);
			i.PutExtra("dialin1", txtDialin1.Text);
			i.PutExtra("dialin2", txtDialin2.Text);
			
			this.StartActivity (i);
			
        }
		
		/// <summary>
		/// Matches the lane 1 handler except that the lane extra is 2.
		/// </summary>
		private void btnLane2_Click (object sender, EventArgs e)
		{
			Intent i = null;
			
			i = new Intent(this, typeof (MainActivity));
			i.PutExtra("lane", 2);
			i.PutExtra("dialin1", txtDialin1.Text);
			i.PutExtra("dialin2", txtDialin2.Text);
			
			this.StartActivity (i);
		}
		
		/// <summary>
		/// Starts MainActivity with lane 3. Unlike the first two handlers, it puts no dial-in
		/// extras on the intent.
		/// </summary>
		private void btnLane3_Click(object sender, EventArgs e)
        {
            Intent i = null;
			
			i = new Intent(this, typeof (MainActivity));
			i.PutExtra("lane", 3);
			
			this.StartActivity (i);
			
        }
		
		private void btnLane4_Click (object sender, EventArgs e)
		{
			Intent i = null;
			
			i = new Intent(this, typeof (MainActivity));
			i.PutExtra("lane", 4);
			
			this.StartActivity (i);
		}
		
		 /// <summary>
		 /// Opens the same page the instructions anchor points at, through a view intent.
		 /// </summary>
		 void txtInstructions_Click (object sender, EventArgs e)
		{
			Intent i = new Intent (global::Android.Content.Intent.ActionView);
			i.SetData(global::Android.Net.Uri.Parse ("http://www.fenrenex.com/practice-tree/four-wide.php"));
			
			this.StartActivity (i);
		}
		
		/// <summary>
		/// Opens the site's home page in whichever app handles web links.
		/// </summary>
		void imgMasthead_Click (object sender, EventArgs e)
		{
			Intent i = new Intent (global::Android.Content.Intent.ActionView);
			i.SetData(global::Android.Net.Uri.Parse ("http://www.fenrenex.com"));
			
			this.StartActivity (i);
		}
	}
}
