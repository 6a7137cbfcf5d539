// Stand-in for the phone (not a real one): the device program plays the Android system for the app. It starts the
// activities and keeps their stack, runs one UI thread, takes the commands of a person using the phone and prints
// the screen after each. The stand-in framework in stubs/Mono.Android hands it each request of the app.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;

namespace Device
{
	public class Phone : IPhone
	{
		BlockingCollection<Action> _queue = new BlockingCollection<Action>();
		Queue<Intent> _launches = new Queue<Intent>();
		List<Activity> _stack = new List<Activity>();
		List<Dialog> _dialogs = new List<Dialog>();
		StringBuilder _screen = new StringBuilder();
		ExceptionDispatchInfo _failure;
		Thread _ui;

		public Phone()
		{
			Application.Phone = this;
			// the tree's timer handlers sleep while a lane waits its turn: as on a phone, none waits for a free thread
			ThreadPool.SetMinThreads(16, 16);
			_ui = new Thread(Loop);
			_ui.IsBackground = true;
			_ui.Start();
		}

		public bool Ended
		{
			get { return _stack.Count == 0; }
		}

		Activity Top
		{
			get { return _stack[_stack.Count - 1]; }
		}

		// starts the activity marked MainLauncher = true, as the phone's launcher does; returns the first screen
		public string Start()
		{
			Type launcher = Assembly.Load("PracticeTree").GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			return Run(() => StartActivity(new Intent(null, launcher)));
		}

		// one command: tap ID-or-TEXT, type ID TEXT, menu ID, back or wait MS; returns what it printed
		public string Command(string line)
		{
			string[] words = line.Split(' ', 3);
			string rest = line.Length > words[0].Length ? line.Substring(words[0].Length + 1) : "";
			if (words[0] == "wait")
			{
				Thread.Sleep(int.Parse(rest));
			}
			return Run(() =>
			{
				_screen.Append("> ").AppendLine(line);
				switch (words[0])
				{
					case "tap":
						View view = Find(rest);
						if (view != null)
						{
							view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down));
							view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up));
						}
						break;
					case "type":
						TextView text = Find(words[1]) as TextView;
						if (text != null)
						{
							text.Text = words.Length > 2 ? words[2] : "";
						}
						break;
					case "menu":
						Menu menu = new Menu();
						Top.OnCreateOptionsMenu(menu);
						IMenuItem item = menu.FindItem(Top.Resources.GetIdentifier(rest, "id", null));
						if (item == null)
						{
							_screen.AppendLine("no such menu item");
						}
						else
						{
							Top.OnOptionsItemSelected(item);
						}
						break;
					case "back":
						Dialog dialog = Dialogs().LastOrDefault();
						if (dialog != null)
						{
							dialog.Dismiss();
						}
						else
						{
							Finish(Top);
						}
						break;
					case "wait":
						break;
					default:
						_screen.AppendLine("unknown command");
						break;
				}
			});
		}

		// runs it on the UI thread, then what it started, then prints the screen
		string Run(Action action)
		{
			ManualResetEventSlim done = new ManualResetEventSlim();
			_queue.Add(action);
			_queue.Add(() =>
			{
				if (!Ended)
				{
					Print();
				}
				done.Set();
			});
			done.Wait();
			if (_failure != null)
			{
				_failure.Throw();
			}
			string screen = _screen.ToString();
			_screen.Clear();
			return screen;
		}

		void Loop()
		{
			foreach (Action action in _queue.GetConsumingEnumerable())
			{
				try
				{
					action();
					while (_launches.Count > 0)
					{
						Launch(_launches.Dequeue());
					}
				}
				catch (Exception e)
				{
					_failure = _failure ?? ExceptionDispatchInfo.Capture(e);
				}
			}
		}

		void Launch(Intent intent)
		{
			Activity below = Ended ? null : Top;
			Activity activity = (Activity)Activator.CreateInstance(intent.Component);
			activity.Intent = intent;
			_stack.Add(activity);
			if (below != null && below.GetType().GetCustomAttribute<ActivityAttribute>().NoHistory)
			{
				_stack.Remove(below);
			}
			activity.PerformCreate(null);
			Resume(activity);
		}

		void Resume(Activity activity)
		{
			activity.PerformResume();
			activity.OnWindowFocusChanged(true);
		}

		IEnumerable<Dialog> Dialogs()
		{
			return _dialogs.Where(d => d.Context == Top);
		}

		// a view by its id name, else by its text; an open dialog first
		View Find(string key)
		{
			int id = Top.Resources.GetIdentifier(key, "id", null);
			IEnumerable<View> views = Dialogs().Reverse().SelectMany(d => d.ContentView.Views());
			View view = views.Concat(Top.ContentView.Views()).FirstOrDefault(v => (id != 0 && v.Id == id) || (v as TextView)?.Text == key);
			if (view == null)
			{
				_screen.AppendLine("no such view: " + key);
			}
			return view;
		}

		void Print()
		{
			Resources resources = Top.Resources;
			_screen.AppendLine("== " + Top.GetType().Name + " ==");
			foreach (View view in Top.ContentView.Views().Where(v => v.Id != 0))
			{
				_screen.AppendLine(resources.GetResourceEntryName(view.Id) + " " + Describe(view, resources));
			}
			foreach (Dialog dialog in Dialogs())
			{
				_screen.AppendLine("dialog \"" + dialog.Title + "\"");
				foreach (View view in dialog.ContentView.Views().Where(v => !(v is LinearLayout)))
				{
					_screen.AppendLine("  " + Describe(view, resources));
				}
			}
		}

		static string Describe(View view, Resources resources)
		{
			string text = view.GetType().Name;
			if (view is TextView)
			{
				text += " \"" + ((TextView)view).Text + "\"";
			}
			if (view.BackgroundResource != 0)
			{
				text += " [" + resources.GetResourceEntryName(view.BackgroundResource) + "]";
			}
			return text;
		}

		public void StartActivity(Intent intent)
		{
			if (intent.Component != null)
			{
				_launches.Enqueue(intent);
			}
			else if (intent.Action == Intent.ActionView)
			{
				_screen.AppendLine("open: " + intent.Data);
			}
		}

		public void Finish(Activity activity)
		{
			bool top = activity == Top;
			_stack.Remove(activity);
			if (top && !Ended)
			{
				Resume(Top);
			}
		}

		public void RunOnUiThread(Action action)
		{
			if (Thread.CurrentThread == _ui)
			{
				action();
			}
			else
			{
				_queue.Add(action);
			}
		}

		public void Show(Dialog dialog)
		{
			_dialogs.Add(dialog);
		}

		public void Dismiss(Dialog dialog)
		{
			_dialogs.Remove(dialog);
		}

		public void Toast(string text)
		{
			_screen.AppendLine("toast: " + text);
		}
	}
}
