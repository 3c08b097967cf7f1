// A stand-in for the online weather server Velratec's WeatherService talks to, which can't be had
// here. It listens on 127.0.0.1 only and answers from a data file it is given:
//   <weather>
//     <station key="Country/City" name="..." country="..." state="..." city="..." distance="metres" airport="true|false">
//       <observation time="yyyy-MM-ddTHH:mm:ss" temperature="degrees C" conditions="a WeatherConditions name" />
//     </station>
//   </weather>
// Requests: GET /stations?place=Country/City  -> <stations><station .../>...</stations>
//           GET /weather?station=NAME&time=yyyy-MM-ddTHH:mm:ss -> <weather> with the nearest <observation/>, if any
// Start: mono WeatherServer.exe DATAFILE [PORT]   (port 8470 if not given)
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace WeatherServer
{
	public class WeatherServer : IDisposable
	{
		public const int DefaultPort = 8470;

		XElement data;
		HttpListener listener = new HttpListener();

		public WeatherServer(string dataFile, int port)
		{
			data = XElement.Load(dataFile);
			listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
		}

		public static void Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: WeatherServer.exe DATAFILE [PORT]");
				Environment.Exit(2);
			}
			int port = args.Length > 1 ? int.Parse(args[1]) : DefaultPort;
			using (WeatherServer server = new WeatherServer(args[0], port))
			{
				server.Start();
				Console.WriteLine("Weather stand-in on http://127.0.0.1:{0}/ (Ctrl+C to stop)", port);
				Thread.Sleep(Timeout.Infinite);
			}
		}

		public void Start()
		{
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				XElement answer = Answer(context.Request.Url.AbsolutePath.Trim('/'), context.Request.QueryString);
				context.Response.StatusCode = answer != null ? 200 : 404;
				byte[] body = Encoding.UTF8.GetBytes(answer != null ? answer.ToString() : "");
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		XElement Answer(string path, System.Collections.Specialized.NameValueCollection query)
		{
			if (path == "stations")
			{
				string place = query["place"] ?? "";
				return new XElement("stations", data.Elements("station")
					.Where(s => string.Equals((string)s.Attribute("key"), place, StringComparison.OrdinalIgnoreCase))
					.Select(s => new XElement("station", s.Attributes().Where(a => a.Name != "key"))));
			}
			if (path == "weather")
			{
				DateTime time = XmlConvert.ToDateTime(query["time"], "yyyy-MM-ddTHH:mm:ss");
				XElement nearest = data.Elements("station")
					.Where(s => string.Equals((string)s.Attribute("name"), query["station"], StringComparison.OrdinalIgnoreCase))
					.SelectMany(s => s.Elements("observation"))
					.OrderBy(o => Math.Abs((XmlConvert.ToDateTime((string)o.Attribute("time"), "yyyy-MM-ddTHH:mm:ss") - time).Ticks))
					.FirstOrDefault();
				return new XElement("weather", nearest);
			}
			return null;
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
