/*
 * Launch entry point that shows the splash theme while it starts LaneChoice.
 */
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

namespace PracticeTree
{
	/// <summary>
	/// NoHistory keeps this activity off the back stack, so pressing back from LaneChoice does not
	/// return to the splash.
	/// </summary>
	[Activity(
		Label = "Practice Tree",
		MainLauncher = true,
		Icon = "@drawable/dtdbl",
	    Theme="@style/Theme.Splash",
		NoHistory = true,
		ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]

	public class Splash : Activity
	{
		 protected override void OnCreate (Bundle bundle)
        {
			
            base.OnCreate (bundle);
			
			// No layout is set here, so only the theme's window background shows before LaneChoice
			// appears.
			StartActivity(typeof(LaneChoice)); 
		}
	}
}
