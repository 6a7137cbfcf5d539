// Replacement for the feedback server (http://www.strip-times.example/feedback/post.php), which can't be had here.
// On 127.0.0.1:5080 only, it takes the POST of /feedback/post.php, decodes the form, prints each message and appends it
// to feedback.txt in the folder it runs in, and answers 200. The device reaches it with http_proxy=http://127.0.0.1:5080.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

WebApplication app = WebApplication.Create(args);
app.MapPost("/feedback/post.php", (HttpRequest request) =>
{
	IFormCollection form = request.ReadFormAsync().Result;
	string message = "application=" + form["application"] + " name=" + form["name"] + " email=" + form["email"] + " msg=" + form["msg"];
	Console.WriteLine(message);
	File.AppendAllText("feedback.txt", message + Environment.NewLine);
	return "Thank you";
});
app.Run("http://127.0.0.1:5080");
