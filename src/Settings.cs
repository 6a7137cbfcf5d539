/*
 * Lets the user edit the rollout value. OnCreate fills the rollout field from a
 * SettingsViewController, and OK writes the field's text back through the same controller and
 * closes the activity. Tapping the masthead image opens the site's home page in a browser.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using PracticeTree.ViewController;

namespace PracticeTree
{
	[Activity(
		Label = "Settings",
		Theme = "@android:style/Theme.NoTitleBar",
		ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]	
	public class Settings : Activity
	{	
		Button						 btnOK;
		SettingsViewController	 	_viewController;
		EditText					txtRollout;
		ImageView					imageMasthead;
		
        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
           

            SetContentView(Resource.Layout.Settings);
			
			// The controller is created before the field is filled because its constructor loads
			// the stored rollout from the database.
			_viewController = new SettingsViewController(this);
			
			txtRollout  = FindViewById<EditText>(Resource.Id.txtRollout);
			btnOK = FindViewById<Button>(Resource.Id.btnOK);
			
			if (null != txtRollout)
			{
				txtRollout.Text = _viewController.RolloutSetting;
			}
			
			if (null != btnOK)
			{
				btnOK.Click += btnOK_Click;
			}
			
			imageMasthead = FindViewById<ImageView> (Resource.Id.imageMasthead);
			
			if (null != imageMasthead)
			{
				imageMasthead.Click += imageMasthead_Click;
			}
        }
		
		private void imageMasthead_Click(object sender, EventArgs e)
        {
            Intent i = new Intent (global::Android.Content.Intent.ActionView);
			i.SetData(global::Android.Net.Uri.Parse ("http://www.fenrenex.com"));
			
			this.StartActivity (i);
        }
		 private void btnOK_Click(object sender, EventArgs e)
        {
            // The text is saved as typed, with no parsing, so any string is stored, including an
            // empty one. Finish then closes this screen.
            _viewController.RolloutSetting = txtRollout.Text;
			
			this.Finish();
        }
	}
}
