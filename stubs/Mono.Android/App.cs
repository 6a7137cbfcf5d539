// Stand-in for the Android framework (Android.App), not Android itself: activities, the application and dialogs.
// What a phone's system does for them (the stack of activities, the UI thread, showing dialogs and toasts) is
// handed to Application.Phone, which the device program in stubs/Device plays.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
	}

	// what the phone's system does for the app
	public interface IPhone
	{
		void StartActivity(Intent intent);
		void Finish(Activity activity);
		void RunOnUiThread(Action action);
		void Show(Dialog dialog);
		void Dismiss(Dialog dialog);
		void Toast(string text);
	}

	public class Application : Context
	{
		public static IPhone Phone { get; set; }
	}

	public class Activity : Context
	{
		public Intent Intent { get; set; }

		public Application Application
		{
			get { return new Application(); }
		}

		public View ContentView { get; private set; }

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnResume()
		{
		}

		public virtual void OnWindowFocusChanged(bool hasFocus)
		{
		}

		public virtual bool OnCreateOptionsMenu(IMenu menu)
		{
			return false;
		}

		public virtual bool OnOptionsItemSelected(IMenuItem item)
		{
			return false;
		}

		// the system's way in to the steps of an activity's life
		public void PerformCreate(Bundle savedInstanceState)
		{
			OnCreate(savedInstanceState);
		}

		public void PerformResume()
		{
			OnResume();
		}

		public void SetContentView(int layoutResID)
		{
			Content.Res.Resources resources = Resources;
			ContentView = LayoutInflater.Inflate(this, resources, resources.Xml(layoutResID, "layout"));
		}

		public T FindViewById<T>(int id) where T : View
		{
			return ContentView.Views().FirstOrDefault(v => v.Id == id) as T;
		}

		public void Finish()
		{
			Application.Phone.Finish(this);
		}

		public void RunOnUiThread(Action action)
		{
			Application.Phone.RunOnUiThread(action);
		}
	}

	public class Dialog
	{
		public Dialog(Context context)
		{
			Context = context;
		}

		public Context Context { get; private set; }
		public string Title { get; private set; }
		public View ContentView { get; private set; }

		public void SetTitle(string title)
		{
			Title = title;
		}

		public void SetContentView(View view)
		{
			ContentView = view;
		}

		public void Show()
		{
			Application.Phone.Show(this);
		}

		public void Dismiss()
		{
			Application.Phone.Dismiss(this);
		}
	}

	public class AlertDialog : Dialog
	{
		AlertDialog(Context context) : base(context)
		{
		}

		// the alert's view and its buttons stand one under the other; a button dismisses it after its handler
		public class Builder
		{
			AlertDialog _dialog;
			LinearLayout _layout;

			public Builder(Context context)
			{
				_dialog = new AlertDialog(context);
				_layout = new LinearLayout(context);
			}

			public Builder SetTitle(string title)
			{
				_dialog.SetTitle(title);
				return this;
			}

			public Builder SetView(View view)
			{
				_layout.AddView(view);
				return this;
			}

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				return AddButton(text, handler);
			}

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				return AddButton(text, handler);
			}

			Builder AddButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				Button button = new Button(_dialog.Context);
				button.Text = text;
				button.Click += (sender, e) =>
				{
					handler(_dialog, new DialogClickEventArgs());
					_dialog.Dismiss();
				};
				_layout.AddView(button);
				return this;
			}

			public AlertDialog Show()
			{
				_dialog.SetContentView(_layout);
				_dialog.Show();
				return _dialog;
			}
		}
	}
}
