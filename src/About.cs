/*
 * Shows the portrait, title-less about screen. It loads the About layout and wires an OK button
 * that closes the activity. It fills a text view with an HTML anchor built from the app_url string
 * resource, and makes the masthead image open a web page through an ACTION_VIEW intent.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;

namespace PracticeTree
{
	[Activity (Label = "Practice Tree", ScreenOrientation=ScreenOrientation.Portrait, Theme="@android:style/Theme.NoTitleBar")]			
	public class About : Activity
	{
		Button btnOK;
		TextView textView6;
		ImageView imageMasthead;
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			SetContentView(Resource.Layout.About);

            btnOK = FindViewById<Button>(Resource.Id.btnOK);
			if (btnOK != null) {
				btnOK.Click += new EventHandler(btnOK_Click);
			}
			
			textView6 = FindViewById<TextView>(Resource.Id.textView6);
			if (textView6 != null) {
				// The same resource string serves as both the href and the visible text, and
				// Html.FromHtml turns the markup into styled text.
				textView6.TextFormatted = Html.FromHtml("<a href='" + this.Resources.GetString(Resource.String.app_url) + "'>" + this.Resources.GetString(Resource.String.app_url) + "</a>");
			}
			
			imageMasthead = FindViewById<ImageView>(Resource.Id.imageMasthead);
			imageMasthead.Click += new EventHandler(imageMasthead_Click);
			
		}
		
		void imageMasthead_Click (object sender, EventArgs e)
		{
			Intent i = new Intent(Intent.ActionView);
			i.SetData(Android.Net.Uri.Parse("http://www.fenrenex.com"));
			StartActivity(i);
		}	
		
		void btnOK_Click (object sender, EventArgs e)
		{
			// Finishing returns the user to the activity that started this one.
			this.Finish();
		}
	}
}
