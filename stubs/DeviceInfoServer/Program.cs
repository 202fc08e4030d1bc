// Stand-in for the device-info server: prints the data field of each POST to /deviceinfo and answers 200.
using System;
using System.IO;
using System.Net;

string port = args.Length > 0 ? args[0] : "6545";
HttpListener listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
listener.Start();
Console.WriteLine("Listening on http://127.0.0.1:" + port + "/deviceinfo");
while (true)
{
	HttpListenerContext context = listener.GetContext();
	HttpListenerRequest request = context.Request;
	context.Response.StatusCode = 404;
	if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/deviceinfo")
	{
		foreach (string field in new StreamReader(request.InputStream).ReadToEnd().Split('&'))
			if (field.StartsWith("data="))
				Console.WriteLine(WebUtility.UrlDecode(field.Substring(5)));
		context.Response.StatusCode = 200;
	}
	context.Response.Close();
}
