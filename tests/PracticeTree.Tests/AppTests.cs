// Practice Tree used as a person would, from the start command, through the device program's phone.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using Device;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PracticeTree.Tests
{
	/// <summary>
	/// The tests share process-wide state: the ANDROID_DATA variable, WebRequest.DefaultWebProxy
	/// and Application.Phone, which each new Phone points at itself. That is why test
	/// parallelization is turned off for the assembly, and why a test's later phones replace its
	/// earlier ones.
	/// </summary>
	public class AppTests
	{
		// a fresh install: a new ANDROID_DATA folder
		static string Install()
		{
			// A new Guid in "N" format gives each test its own data folder, so settings and launch
			// counts stored by earlier tests stay out of sight; the folder itself is not created
			// here.
			string data = Path.Combine(Path.GetTempPath(), "practicetree-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("ANDROID_DATA", data);
			return data;
		}

		// a start of the program, on to the tree from the given lane button
		static Phone Tree(string lane, string dialin1, string dialin2)
		{
			// Start's first screen is dropped; each Command returns only after its action, any
			// activities it started and the print have run on the UI thread, so the three steps
			// happen in order.
			Phone phone = new Phone();
			phone.Start();
			// An empty dial-in still works: "type txtDialin1 " split into at most three words
			// gives a third, empty word, and the field is set to "".
			phone.Command("type txtDialin1 " + dialin1);
			phone.Command("type txtDialin2 " + dialin2);
			phone.Command("tap " + lane);
			return phone;
		}

		// prestage and stage: both trees start
		static void Stage(Phone phone)
		{
			// The same button is tapped twice, and each Command finishes before the next is
			// queued.
			phone.Command("tap presStageGo");
			phone.Command("tap presStageGo");
		}

		// stage, wait until the user's lane is green, launch: the screen then
		static string Launch(Phone phone)
		{
			Stage(phone);
			// Command sleeps on the calling thread before queuing its print, so the tree's
			// thread-pool timers run meanwhile and the returned screen shows how far they got.
			phone.Command("wait 3500");
			return phone.Command("tap presStageGo");
		}

		static string Text(string screen, string id)
		{
			// This matches Print's line form "id TypeName \"text\"": for "lblReaction TextView
			// \"0.123\"" group 1 is "0.123". If there is no match, Value is "", so the asserts
			// compare against an empty string.
			return Regex.Match(screen, id + " \\w+ \"([^\"]*)\"").Groups[1].Value;
		}

		[Fact]
		public void StartShowsLaneChoiceAndLeavesSplashOffTheStack()
		{
			Install();
			Phone phone = new Phone();
			string screen = phone.Start();
			// Print writes the header first, so StartsWith also proves that nothing, such as a
			// toast, was printed before it.
			Assert.StartsWith("== LaneChoice ==", screen);
			Assert.Equal("Instructions", Text(screen, "txtInstructions"));
			// With no dialog open, back finishes the top activity. Launch dropped the splash when
			// the next activity started, so the stack empties and Ended becomes true.
			phone.Command("back");
			Assert.True(phone.Ended);
		}

		[Fact]
		public void LaneChoiceHandsOnTheLaneAndDialIns()
		{
			Install();
			Phone phone = Tree("btnLane2", "11.00", "13.00");
			Stage(phone);
			// Two seconds after staging, the asserts below tell apart the lane that has an amber
			// lit from the lane still waiting.
			string screen = phone.Command("wait 2000");
			Assert.Equal("Opp", Text(screen, "txtLane1"));
			Assert.Equal("You", Text(screen, "txtLane2"));
			// the lane with the smaller dial-in waits the difference
			Assert.Matches("y\\d_l2 TextView \"\" \\[yellow_on\\]", screen);
			Assert.DoesNotMatch("y\\d_l1 TextView \"\" \\[yellow_on\\]", screen);

			// dial-ins left empty: the tree runs both lanes together
			phone = Tree("btnLane1", "", "");
			Stage(phone);
			screen = phone.Command("wait 2000");
			Assert.Matches("y\\d_l1 TextView \"\" \\[yellow_on\\]", screen);
			Assert.Matches("y\\d_l2 TextView \"\" \\[yellow_on\\]", screen);
		}

		[Fact]
		public void ARunShowsTheReactionTimeAndTheAverageThenResets()
		{
			Install();
			Phone phone = Tree("btnLane1", "11.50", "12.00");
			string screen = Launch(phone);
			double first = double.Parse(Text(screen, "lblReaction"));
			Assert.InRange(first, 0, 2);
			// After one run the average is that run itself, so both fields show the same text.
			Assert.Equal(Text(screen, "lblReaction"), Text(screen, "txtAvg"));
			Assert.Contains("g1 TextView \"\" [green_on]", screen);

			screen = phone.Command("tap btnReset");
			Assert.Equal("Prestage", Text(screen, "presStageGo"));
			// Every lit bulb prints a background entry ending in "_on", so its absence means all
			// bulbs are off.
			Assert.DoesNotContain("_on]", screen);

			// a reset while the lanes wait for their first amber stops both trees
			Stage(phone);
			phone.Command("wait 900");
			phone.Command("tap btnReset");
			// Waiting 3000 ms after the reset leaves the stopped timers time to fire if they were
			// still running.
			Assert.DoesNotContain("_on]", phone.Command("wait 3000"));

			screen = Launch(phone);
			double second = double.Parse(Text(screen, "lblReaction"));
			// The fields carry three decimals, so the average is allowed 0.001 either way. For
			// example, runs of 0.412 and 0.388 give an expected 0.400, accepted from 0.399 to
			// 0.401.
			Assert.InRange(double.Parse(Text(screen, "txtAvg")), (first + second) / 2 - 0.001, (first + second) / 2 + 0.001);
		}

		[Fact]
		public void ALaunchBeforeTheThirdAmberLightsTheRedBulb()
		{
			Install();
			Phone phone = Tree("btnLane1", "11.50", "12.00");
			Stage(phone);
			// Tapping again straight after staging, with no wait, is the early press.
			string screen = phone.Command("tap presStageGo");
			Assert.Contains("r1 TextView \"\" [red_on]", screen);
			Assert.Equal("-0.500", Text(screen, "lblReaction"));
			Assert.Equal("NA", Text(screen, "txtAvg"));

			// pressed while the lane waits for its first amber: its tree stays stopped
			phone.Command("tap presStageGo");
			Stage(phone);
			phone.Command("wait 900");
			phone.Command("tap presStageGo");
			screen = phone.Command("wait 3000");
			Assert.Contains("r1 TextView \"\" [red_on]", screen);
			Assert.DoesNotContain("g1 TextView \"\" [green_on]", screen);

			// a reset after a tree that was not launched: the next early press is still early
			phone.Command("tap btnReset");
			Stage(phone);
			// The tree runs on past green without a launch before the reset.
			phone.Command("wait 3500");
			phone.Command("tap btnReset");
			Stage(phone);
			Assert.Equal("-0.500", Text(phone.Command("tap presStageGo"), "lblReaction"));
		}

		[Fact]
		public void TheRolloutStoredInSettingsIsReadOnANewStartAndUsed()
		{
			Install();
			Phone phone = Tree("btnLane1", "11.50", "12.00");
			// The menu command builds a menu, finds menu_settings by its id name and selects it.
			// Loop starts the queued Settings activity before the print, so this screen already
			// shows Settings and its stored rollout.
			Assert.Equal("0.290", Text(phone.Command("menu menu_settings"), "txtRollout"));
			phone.Command("type txtRollout 5.000");
			Assert.StartsWith("> tap btnOK\n== MainActivity ==", phone.Command("tap btnOK"));

			// A new Phone on the same data folder reads back what Settings stored.
			phone = Tree("btnLane1", "11.50", "12.00");
			Assert.Equal("5.000", Text(phone.Command("menu menu_settings"), "txtRollout"));
			phone.Command("back");
			// With 5.000 stored, the expected reaction range moves up from 0–2 to 4.5–7.
			Assert.InRange(double.Parse(Text(Launch(phone), "lblReaction")), 4.5, 7);

			// a rollout left empty counts as none
			phone = Tree("btnLane1", "11.50", "12.00");
			phone.Command("menu menu_settings");
			// As with the dial-ins, the trailing space leaves an empty third word, so the field
			// becomes "".
			phone.Command("type txtRollout ");
			phone.Command("tap btnOK");
			Assert.InRange(double.Parse(Text(Launch(phone), "lblReaction")), 0, 1.5);
		}

		[Fact]
		public void FeedbackPostsTheFormAndCloses()
		{
			Install();
			// offline first: the form stays open with what was typed
			TcpListener server = Listen();
			// Listen has already pointed the proxy at this port, and stopping the listener makes
			// the send fail to connect.
			server.Stop();
			Phone phone = Tree("btnLane1", "11.50", "12.00");
			phone.Command("menu menu_feedback");
			phone.Command("type feedback_txtEmail jo@example.com");
			phone.Command("type feedback_txtMessage a & b = c, 100%");
			phone.Command("tap feedback_btnOk");
			string screen = phone.Command("wait 1000");
			Assert.Contains("toast: Sorry, your feedback could not be sent", screen);
			Assert.Contains("== Feedback ==", screen);

			server = Listen();
			// A minimal HTTP server reads header lines up to the blank one. Substring(15) skips
			// "Content-Length:", and int.Parse accepts the leading space, so " 42" gives 42. It
			// answers 100 Continue if asked, reads the body, replies 200 and decodes the
			// URL-encoded form.
			Task<NameValueCollection> post = Task.Run(() =>
			{
				using (TcpClient client = server.AcceptTcpClient())
				{
					StreamReader reader = new StreamReader(client.GetStream());
					StreamWriter writer = new StreamWriter(client.GetStream());
					int length = 0;
					for (string line = reader.ReadLine(); line != ""; line = reader.ReadLine())
					{
						if (line.StartsWith("Content-Length:"))
						{
							length = int.Parse(line.Substring(15));
						}
						if (line == "Expect: 100-continue")
						{
							writer.Write("HTTP/1.1 100 Continue\r\n\r\n");
							writer.Flush();
						}
					}
					char[] body = new char[length];
					// A URL-encoded body is plain ASCII, so reading Content-Length characters
					// takes exactly its bytes.
					reader.ReadBlock(body, 0, length);
					writer.Write("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
					writer.Flush();
					return HttpUtility.ParseQueryString(new string(body));
				}
			});
			phone.Command("tap feedback_btnOk");
			// Result blocks until the request has arrived; the wait after it gives the app time to
			// show its toast and close the form.
			NameValueCollection form = post.Result;
			screen = phone.Command("wait 500");
			Assert.Contains("toast: Thank you! Your time is appreciated\n", screen);
			Assert.Contains("== MainActivity ==", screen);
			Assert.Equal("PracticeTree", form["application"]);
			Assert.Equal("", form["name"]);
			Assert.Equal("jo@example.com", form["email"]);
			// The &, = and % characters prove that the values went through form encoding and back
			// intact.
			Assert.Equal("a & b = c, 100%", form["msg"]);
			server.Stop();
		}

		[Fact]
		public void FeedbackCancelClosesAndSendsNothing()
		{
			Install();
			TcpListener server = Listen();
			Phone phone = Tree("btnLane1", "11.50", "12.00");
			phone.Command("menu menu_feedback");
			phone.Command("type feedback_txtMessage hello");
			Assert.Contains("== MainActivity ==", phone.Command("tap feedback_btnCancel"));
			// Pending is false only if no connection is waiting, so the cancel sent nothing.
			Assert.False(server.Pending());
			server.Stop();
		}

		// the test's own listener on loopback takes the feedback server's place, through the proxy setting
		static TcpListener Listen()
		{
			// Port 0 lets the system choose a free port, which LocalEndpoint gives back once the
			// listener has started.
			TcpListener server = new TcpListener(IPAddress.Loopback, 0);
			server.Start();
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
			return server;
		}

		[Fact]
		public void TheThirdLaunchShowsDidYouKnow()
		{
			Install();
			// Each Phone starts the app again on the same data folder, so the launch count grows
			// from one start to the next.
			Assert.DoesNotContain("dialog", new Phone().Start());
			Assert.DoesNotContain("dialog", new Phone().Start());
			Phone phone = new Phone();
			Assert.Contains("dialog \"Did You Know?\"", phone.Start());
			// No view has the id name Download, so Find falls back to the button's text. The
			// button runs its handler and then dismisses the dialog.
			string screen = phone.Command("tap Download");
			Assert.Contains("open: market://details?id=com.fenrenex.fourwidepracticetree", screen);
			Assert.DoesNotContain("dialog", screen);
		}

		[Fact]
		public void TheRatingPromptShowsAfterThreeDaysUntilNoThanks()
		{
			string prefs = Path.Combine(Install(), "shared_prefs");
			Directory.CreateDirectory(prefs);
			foreach (int days in new[] { 1, 4 })
			{
				// The file is rewritten on each pass with three launches and a first launch one or
				// four days ago, stored as DateTime ticks.
				File.WriteAllText(Path.Combine(prefs, "apprater.xml"), "<map><long name=\"launch_count\" value=\"3\" />"
					+ "<long name=\"date_firstlaunch\" value=\"" + DateTime.Now.AddDays(-days).Ticks + "\" /></map>");
				Assert.Equal(days > 3, new Phone().Start().Contains("dialog \"Rate Practice Tree\""));
			}
			Phone phone = new Phone();
			Assert.Contains("dialog \"Rate Practice Tree\"", phone.Start());
			// The button is found by its text; after it, the next start below shows no prompt.
			Assert.DoesNotContain("dialog \"Rate", phone.Command("tap No, thanks"));
			Assert.DoesNotContain("dialog \"Rate", new Phone().Start());
		}

		[Fact]
		public void TheMenuOpensAboutSettingsAndFeedback()
		{
			Install();
			Phone phone = Tree("btnLane1", "11.50", "12.00");
			string screen = phone.Command("menu menu_about");
			Assert.Contains("== About ==", screen);
			Assert.Equal("http://www.fenrenex.com", Text(screen, "textView6"));
			// Tapping OK in About finishes it, and MainActivity comes back on top.
			Assert.Contains("== MainActivity ==", phone.Command("tap btnOK"));
			Assert.Contains("== Settings ==", phone.Command("menu menu_settings"));
			Assert.Contains("== MainActivity ==", phone.Command("back"));
			Assert.Contains("== Feedback ==", phone.Command("menu menu_feedback"));
			Assert.Contains("== MainActivity ==", phone.Command("back"));
		}

		[Fact]
		public void TheLinksOpenTheirAddresses()
		{
			Install();
			Phone phone = new Phone();
			phone.Start();
			// A trailing "\n" proves that the opened address ends there, not that it only begins
			// the same way.
			Assert.Contains("open: http://www.fenrenex.com\n", phone.Command("tap imgMasthead"));
			Assert.Contains("open: http://www.fenrenex.com/practice-tree/four-wide.php", phone.Command("tap txtInstructions"));
			phone = Tree("btnLane1", "11.50", "12.00");
			Assert.Contains("open: http://www.strip-times.example\n", phone.Command("tap imageMasthead"));
			Assert.Contains("open: http://www.strip-times.example/articles/android/practice-tree.php", phone.Command("tap lblClickhere"));
			Assert.Contains("open: http://twitter.com/example-account", phone.Command("tap imgTwitter"));
			Assert.Contains("open: http://www.facebook.com/example-page", phone.Command("tap imgFacebook"));
			Assert.Contains("open: http://www.youtube.com/user/example-channel", phone.Command("tap imgYoutube"));
			phone.Command("menu menu_about");
			Assert.Contains("open: http://www.fenrenex.com\n", phone.Command("tap imageMasthead"));
			phone.Command("back");
			phone.Command("menu menu_settings");
			Assert.Contains("open: http://www.fenrenex.com\n", phone.Command("tap imageMasthead"));
			phone.Command("back");
			phone.Command("menu menu_feedback");
			Assert.Contains("open: http://www.strip-times.example\n", phone.Command("tap imageMasthead"));
		}
	}
}
