/*
 * Sends user feedback to a web endpoint, runs in a portrait screen with no title bar. OnCreate
 * wires the OK, Cancel and masthead handlers. OK builds a form-encoded body from the three text
 * boxes, then posts it on a thread-pool thread so the UI thread never blocks on the network. The
 * result comes back through RunOnUiThread as a toast. Success also closes the screen, and a
 * network failure leaves the form open. Cancel closes the screen without sending.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;

namespace PracticeTree
{
	[Activity (Label = "Practice Tree", Theme="@android:style/Theme.NoTitleBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class Feedback : Activity{
		private Button btnOK;
		private Button btnCancel;
		private EditText txtName;
		private EditText txtEmail;
		private EditText txtMsg;
		private ImageView imageMasthead;
		
		/// <summary>
		/// Each handler is attached only when its view exists in the Feedback layout, so a control
		/// missing from the layout stays inert instead of throwing here.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
		
			SetContentView(Resource.Layout.Feedback);	
						
			//////alot controls
			btnOK = FindViewById<Button>(Resource.Id.feedback_btnOk);
			btnCancel = FindViewById<Button>(Resource.Id.feedback_btnCancel);
			
			txtName = FindViewById<EditText>(Resource.Id.feedback_txtName);
			txtEmail = FindViewById<EditText>(Resource.Id.feedback_txtEmail);
			txtMsg = FindViewById<EditText>(Resource.Id.feedback_txtMessage);

			imageMasthead = FindViewById<ImageView>(Resource.Id.imageMasthead);
			
			//alot events
			if (btnOK != null) {
				btnOK.Click+= new EventHandler(btnOK_Click);
			}
			
			if(btnCancel != null) {
				btnCancel.Click+= new EventHandler(btnCancel_Click);
			}
			
			if(imageMasthead != null){
				imageMasthead.Click += new EventHandler(imageMasthead_Click);
			}
		}
		
		/// <summary>
		/// Hands the site address to whatever app can view it through an ACTION_VIEW intent.
		/// </summary>
		void imageMasthead_Click(object sender, EventArgs e){
			var uri = Android.Net.Uri.Parse ("http://www.strip-times.example");
			var intent = new Intent (Intent.ActionView, uri);
			StartActivity (intent);
		}
		
		void btnCancel_Click(object sender, EventArgs e){
			Finish();
		}
		
		void btnOK_Click(object sender, EventArgs e){
			
			// Each value is percent-encoded, so user text containing "&" or "=" cannot start a new
			// field; for example a name of "A&B" becomes "name=A%26B". A null Text becomes an
			// empty value.
			string s = "application=PracticeTree&name="+System.Uri.EscapeDataString(txtName.Text ?? "")+
				"&email="+System.Uri.EscapeDataString(txtEmail.Text ?? "")+"&msg="+System.Uri.EscapeDataString(txtMsg.Text ?? "");
			//the network is used off the UI thread
			ThreadPool.QueueUserWorkItem(o => {
				try{
					WebRequest req = WebRequest.Create("http://www.strip-times.example/feedback/post.php");
					
					req.Method = "POST";
					byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);				
					req.ContentType = "application/x-www-form-urlencoded";
					
					Stream stream = req.GetRequestStream();
					stream.Write(bytes, 0, bytes.Length);
					stream.Close();
					// The response is requested only to complete the exchange. Its body is never
					// read, and an error status surfaces as a WebException.
					req.GetResponse();
					// Toasts and Finish must run on the UI thread, and this lambda runs on a pool
					// thread.
					RunOnUiThread(()=>{
						Toast.MakeText(Application, "Thank you! Your time is appreciated", ToastLength.Long).Show();
						Finish();
					});
				}catch(WebException){
					RunOnUiThread(()=>{
						Toast.MakeText(Application, "Sorry, your feedback could not be sent. Please try again later", ToastLength.Long).Show();
					});
				}
			});
		}		
	}
}
