// Stand-in for the Arduino, the IR sender on the home network to which CodeRepository sends
// "http://{ip}/run?com:..&add:..&code:..&rep=..". It listens on the URL prefix it is given,
// prints each request's path and query, and answers 200 "OK". It sends no infra-red.
using System;
using System.Net;
using System.Text;

var listener = new HttpListener();
listener.Prefixes.Add(args[0]);
listener.Start();
Console.WriteLine("Arduino stand-in listening on " + string.Join(", ", listener.Prefixes));
while (true)
{
    var context = listener.GetContext();
    Console.WriteLine(context.Request.Url.PathAndQuery);
    var answer = Encoding.UTF8.GetBytes("OK");
    context.Response.StatusCode = 200;
    context.Response.OutputStream.Write(answer, 0, answer.Length);
    context.Response.Close();
}
