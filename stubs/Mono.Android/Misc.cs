// Stand-in for the Android framework, not Android itself: the smaller pieces the app names (Bundle, Uri, Html,
// Java.Lang, the Resource class's id manager) and the namespaces it imports without using.
using System.Net;
using System.Text.RegularExpressions;

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Net
{
	public class Uri
	{
		string _uriString;

		Uri(string uriString)
		{
			_uriString = uriString;
		}

		public static Uri Parse(string uriString)
		{
			return new Uri(uriString);
		}

		public override string ToString()
		{
			return _uriString;
		}
	}
}

namespace Android.Text
{
	public interface ISpanned : Java.Lang.ICharSequence
	{
	}

	public static class Html
	{
		// the text that the markup shows
		public static ISpanned FromHtml(string source)
		{
			return new Spanned(WebUtility.HtmlDecode(Regex.Replace(source, "<[^>]*>", "")));
		}

		class Spanned : Java.Lang.Object, ISpanned
		{
			public Spanned(string text) : base(text)
			{
			}
		}
	}
}

namespace Java.Lang
{
	public interface ICharSequence
	{
	}

	public class Object
	{
		string _value;

		protected Object(string value)
		{
			_value = value;
		}

		public static implicit operator Object(string value)
		{
			return new Object(value);
		}

		public override string ToString()
		{
			return _value;
		}
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}
}

namespace Android.Telephony { class Namespace { } }
namespace Android.Hardware { class Namespace { } }
namespace Android.Graphics { class Namespace { } }
namespace Android.Media { class Namespace { } }
namespace Android.Text.Method { class Namespace { } }
