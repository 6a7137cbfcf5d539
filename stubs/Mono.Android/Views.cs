// Stand-in for the Android framework (Android.Views, Android.Widget), not Android itself: views and the layouts and
// menus inflated from the app's XML. Nothing is drawn: a view keeps its id, text and background for the device to show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Widget;
using Java.Lang;

namespace Android.Views
{
	public enum MotionEventActions
	{
		Down,
		Up
	}

	public class MotionEvent
	{
		public MotionEvent(MotionEventActions action)
		{
			Action = action;
		}

		public MotionEventActions Action { get; private set; }
	}

	public class View
	{
		public View(Context context)
		{
		}

		public int Id { get; set; }
		public int BackgroundResource { get; private set; }

		public event EventHandler Click;
		public event EventHandler<TouchEventArgs> Touch;
		/// <summary>
		/// LongClick is never raised in this stub, unlike Android, which raises it on a long press.
		/// </summary>
		public event EventHandler<LongClickEventArgs> LongClick;

		public void SetBackgroundResource(int resid)
		{
			BackgroundResource = resid;
		}

		/// <summary>
		/// Padding is dropped here; Android keeps it and lays the view out with it.
		/// </summary>
		public void SetPadding(int left, int top, int right, int bottom)
		{
		}

		// this view and all under it
		public virtual IEnumerable<View> Views()
		{
			yield return this;
		}

		// a touch goes to the Touch handlers; one that takes it keeps the click from happening
		public bool DispatchTouchEvent(MotionEvent e)
		{
			TouchEventArgs args = new TouchEventArgs(e);
			if (Touch != null)
			{
				Touch(this, args);
			}
			if (!args.Handled && e.Action == MotionEventActions.Up && Click != null)
			{
				Click(this, EventArgs.Empty);
			}
			return true;
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(MotionEvent e)
			{
				Event = e;
			}

			public MotionEvent Event { get; private set; }
			public bool Handled { get; set; }
		}

		public class LongClickEventArgs : EventArgs
		{
			public bool Handled { get; set; }
		}
	}

	public interface IMenuItem
	{
		int ItemId { get; }
	}

	public interface IMenu
	{
		IMenuItem Add(int itemId);
		IMenuItem FindItem(int id);
	}

	public class Menu : IMenu
	{
		List<IMenuItem> _items = new List<IMenuItem>();

		public IMenuItem Add(int itemId)
		{
			IMenuItem item = new MenuItem(itemId);
			_items.Add(item);
			return item;
		}

		public IMenuItem FindItem(int id)
		{
			return _items.FirstOrDefault(i => i.ItemId == id);
		}

		class MenuItem : IMenuItem
		{
			public MenuItem(int itemId)
			{
				ItemId = itemId;
			}

			public int ItemId { get; private set; }
		}
	}

	public class MenuInflater
	{
		Context _context;

		public MenuInflater(Context context)
		{
			_context = context;
		}

		public void Inflate(int menuRes, IMenu menu)
		{
			Resources resources = _context.Resources;
			foreach (XElement item in resources.Xml(menuRes, "menu").Elements("item"))
			{
				menu.Add(resources.Identifier((string)item.Attribute(LayoutInflater.Android + "id")));
			}
		}
	}

	// builds a layout's views from its XML: the widget named by each element, its id, text and background
	static class LayoutInflater
	{
		public static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";

		public static View Inflate(Context context, Resources resources, XElement element)
		{
			View view = (View)Activator.CreateInstance(Type.GetType("Android.Widget." + element.Name.LocalName), context);
			string id = (string)element.Attribute(Android + "id");
			string background = (string)element.Attribute(Android + "background");
			if (id != null)
			{
				view.Id = resources.Identifier(id);
			}
			if (background != null)
			{
				view.SetBackgroundResource(resources.Identifier(background));
			}
			if (view is TextView)
			{
				((TextView)view).Text = resources.Text((string)element.Attribute(Android + "text")) ?? "";
			}
			foreach (XElement child in element.Elements())
			{
				((LinearLayout)view).AddView(Inflate(context, resources, child));
			}
			return view;
		}
	}
}

namespace Android.Widget
{
	using Android.Views;

	public enum Orientation
	{
		Horizontal,
		Vertical
	}

	public enum ToastLength
	{
		Short,
		Long
	}

	public class TextView : View
	{
		public TextView(Context context) : base(context)
		{
			Text = "";
		}

		public string Text { get; set; }

		public ICharSequence TextFormatted
		{
			set { Text = value.ToString(); }
		}

		/// <summary>
		/// The width is ignored here, unlike Android, which sizes the view by it.
		/// </summary>
		public void SetWidth(int pixels)
		{
		}
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context)
		{
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context)
		{
		}
	}

	public class ImageView : View
	{
		public ImageView(Context context) : base(context)
		{
		}
	}

	public class LinearLayout : View
	{
		List<View> _children = new List<View>();

		public LinearLayout(Context context) : base(context)
		{
		}

		public Orientation Orientation { get; set; }

		public void AddView(View child)
		{
			_children.Add(child);
		}

		public override IEnumerable<View> Views()
		{
			return new[] { this }.Concat(_children.SelectMany(c => c.Views()));
		}
	}

	public class Toast
	{
		string _text;

		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			// The duration is ignored here; Android shows the toast for a short or long time by
			// it.
			return new Toast { _text = text };
		}

		public void Show()
		{
			Application.Phone.Toast(_text);
		}
	}
}
